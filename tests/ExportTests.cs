/*
 * Exercises the text, Ant Movie Catalog, HTML and print exports, mostly through their dialogs run
 * by DialogDriver and partly by calling exporters or TemplateUtils directly. Each test instance
 * makes its own folder under the fixture's base directory, so output files of different tests do
 * not collide. StoreMovies inserts three movies through the service and reads them back, so tests
 * use the server's copies with their ids and pictures. Settings that a dialog takes from
 * configuration, such as the field list, are saved through ConfigurationWrapper before the dialog
 * opens.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Export;
using MPMovieCatalog.Export.Forms;
using MPMovieCatalog.Forms;
using MPMovieCatalog.Util;
using Xunit;

namespace MPMovieCatalog.Tests
{
  [Collection("server")]
  public class ExportTests
  {
    private readonly ServerFixture m_fixture;
    private readonly string m_folder;

    public ExportTests(ServerFixture fixture)
    {
      m_fixture = fixture;
      // A GUID makes the folder name unique for each instance, so files with shared names such as
      // movies.txt do not meet.
      m_folder = Path.Combine(fixture.BaseDir, "export-" + System.Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(m_folder);
    }

    /// <summary>Three stored movies, the first with a picture; returned as the server has them.</summary>
    private ArrayList StoreMovies()
    {
      ArrayList ids = new ArrayList();
      // The first title holds a slash, which the AMC export is expected to split into translated
      // and original title.
      foreach (string title in new string[] { "Amelie/Le fabuleux destin", "Brazil", "Casablanca" })
      {
        MovieInfo movie = new MovieInfo();
        movie.Title = title;
        // Year is "19" followed by the count so far, giving 190, 191 and 192; the directors are
        // numbered 0, 1 and 2 the same way. Only the first movie gets a picture.
        movie.Year = "19" + ids.Count;
        movie.IMDBRating = "8,1";
        movie.Director = "Director " + ids.Count;
        // The description holds a line break, so each export's newline handling shows in its
        // output.
        movie.Description = "First line\nsecond line";
        if (ids.Count == 0) movie.Picture = ServerFixture.PictureBase64(Color.Green);
        ids.Add(m_fixture.Service.InsertMovieInfo(movie));
      }
      return m_fixture.Service.FindMovieInfoByIds(ids);
    }

    /// <summary>Types a name of no encoding into the box as a user does, where it takes typing.</summary>
    private static void TypeEncoding(Form dialog)
    {
      // Mono's combo box keeps its edit field, which the list style has not, in this field
      TextBox edit = (TextBox)typeof(ComboBox).GetField("textbox_ctrl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Sta.Get<ComboBox>(dialog, "encodingComboBox"));
      // A null value means the combo box has no edit field, as with the drop-down list style, so
      // nothing can be typed.
      if (edit == null) return;
      // OnKeyPress is protected, so each character is sent through Sta.Call to mimic typing. The
      // tests still expect an export to be written afterwards.
      foreach (char typed in "no such encoding") Sta.Call(edit, "OnKeyPress", new KeyPressEventArgs(typed));
    }

    private static void Export(Exporter exporter)
    {
      // Runs the exporter's work on the STA thread and waits for it, with a ProgressWorker built
      // from the same exporter, so the files exist when Export returns.
      Sta.Run(() => exporter.DoWork(new ProgressWorker(exporter)));
    }

    [Fact]
    public void TextExportWritesTheChosenFieldsOfTheSelectedMovies()
    {
      ArrayList movies = StoreMovies();
      string file = Path.Combine(m_folder, "movies.txt");
      ConfigurationWrapper config = new ConfigurationWrapper();
      // The dialog is expected to take its field list from the saved configuration, so the output
      // holds Title and then Description.
      config.TextExportSection.Fields = new ArrayList(new Field[] { Fields.Title, Fields.Description });
      config.SaveConfiguration();

      DialogDriver.Run(() =>
      {
        using (TextExportForm form = new TextExportForm())
        {
          // GetRange(1, 2) gives Brazil and Casablanca and leaves Amelie out.
          form.SelectedMovies = movies.GetRange(1, 2);
          form.ShowDialog();
        }
      }, dialog =>
      {
        if (!(dialog is TextExportForm)) return;
        Sta.Get<TextBox>(dialog, "fileTextBox").Text = file;
        Sta.Get<RadioButton>(dialog, "selectedMoviesRadioButton").Checked = true;
        Sta.Get<RadioButton>(dialog, "commaRadioButton").Checked = true;
        Sta.Get<RadioButton>(dialog, "doubleQuoteRadioButton").Checked = true;
        Sta.Get<RadioButton>(dialog, "replaceNewLineRadioButton").Checked = true;
        Sta.Get<CheckBox>(dialog, "fieldNamesCheckBox").Checked = true;
        TypeEncoding(dialog);
        DialogDriver.Press(dialog, "Export");
      });

      // With commas, double quotes and replaced new lines, the line break is written as a
      // backslash followed by n, and the header line requested by fieldNamesCheckBox comes first.
      Assert.Equal(new string[] {
        "\"Title\",\"Description\"",
        "\"Brazil\",\"First line\\nsecond line\"",
        "\"Casablanca\",\"First line\\nsecond line\"" }, File.ReadAllLines(file));
    }

    [Fact]
    public void SelectedMoviesWithNoneSelectedExportNothing()
    {
      StoreMovies();
      string file = Path.Combine(m_folder, "none.txt");
      List<string> messages = new List<string>();

      DialogDriver.Run(() =>
      {
        using (TextExportForm form = new TextExportForm())
        {
          // With nothing selected, the export is expected to show an Information box and leave an
          // empty file, since no header was asked for.
          form.SelectedMovies = new ArrayList();
          form.ShowDialog();
        }
      }, dialog =>
      {
        if (dialog is TextExportForm)
        {
          Sta.Get<TextBox>(dialog, "fileTextBox").Text = file;
          Sta.Get<RadioButton>(dialog, "selectedMoviesRadioButton").Checked = true;
          Sta.Get<CheckBox>(dialog, "fieldNamesCheckBox").Checked = false;
          DialogDriver.Press(dialog, "Export");
        }
        else if (DialogDriver.IsMessageBox(dialog))
        {
          messages.Add(dialog.Text);
        }
      });

      Assert.Equal(new string[] { "Information" }, messages);
      Assert.Equal("", File.ReadAllText(file));
    }

    [Fact]
    public void TextExporterKeepsLineBreaksWhenAskedAndUsesTheEncoding()
    {
      ArrayList movies = StoreMovies();
      string file = Path.Combine(m_folder, "movies.txt");
      // As the asserted output shows, this call writes UTF-16 with semicolons, no quotes and no
      // header, keeps the raw line break, and writes IsWatched as False.
      Export(new TextExporter(movies.GetRange(1, 1), file, "utf-16", false, ";", "", "",
        new ArrayList(new Field[] { Fields.Year, Fields.Description, Fields.IsWatched })));

      Assert.Equal("191;First line\nsecond line;False" + System.Environment.NewLine, File.ReadAllText(file, Encoding.Unicode));
      // 0xFF is the first byte of the little-endian UTF-16 byte order mark that Encoding.Unicode
      // writes.
      Assert.Equal(0xFF, File.ReadAllBytes(file)[0]);
    }

    [Fact]
    public void AntMovieCatalogExportSplitsTitlesAndWritesPictures()
    {
      ArrayList movies = StoreMovies();
      string file = Path.Combine(m_folder, "catalog.xml");
      // The file exists beforehand, so the export asks before overwriting it; the Confirm branch
      // answers Yes.
      File.WriteAllText(file, "old");

      DialogDriver.Run(() =>
      {
        using (AMCExportForm form = new AMCExportForm())
        {
          form.SelectedMovies = movies;
          form.ShowDialog();
        }
      }, dialog =>
      {
        if (dialog is AMCExportForm)
        {
          Sta.Get<TextBox>(dialog, "fileTextBox").Text = file;
          Sta.Get<RadioButton>(dialog, "selectedMoviesRadioButton").Checked = true;
          TypeEncoding(dialog);
          DialogDriver.Press(dialog, "Export");
        }
        else if (dialog.Text == "Confirm")
        {
          DialogDriver.Press(dialog, "Yes");
        }
      });

      XmlDocument xml = new XmlDocument();
      xml.Load(file);
      // Movies are numbered from 1 in export order. The slash title is split, the rating is
      // written with a dot, and the line break is replaced by a bar.
      XmlElement first = (XmlElement)xml.SelectSingleNode("/AntMovieCatalog/Catalog/Contents/Movie[@Number='1']");
      Assert.Equal("Amelie", first.GetAttribute("TranslatedTitle"));
      Assert.Equal("Le fabuleux destin", first.GetAttribute("OriginalTitle"));
      Assert.Equal("Amelie (Le fabuleux destin)", first.GetAttribute("FormattedTitle"));
      Assert.Equal("8.1", first.GetAttribute("Rating"));
      Assert.Equal("First line|second line", first.GetAttribute("Description"));
      // The Picture attribute is a path relative to the catalog's folder.
      Assert.True(File.Exists(Path.Combine(m_folder, first.GetAttribute("Picture"))));
      Assert.Equal("Brazil", ((XmlElement)xml.SelectSingleNode("//Movie[@Number='2']")).GetAttribute("FormattedTitle"));
      Assert.Equal(3, xml.SelectNodes("//Movie").Count);
    }

    /// <summary>The HTML export dialog's custom layout for the selected movies into the test folder.</summary>
    private void ExportHtml(ArrayList movies, string indexFileName, System.Action<Form> layout)
    {
      // Every call picks the customized index and clears openIndexPageCheckBox so no browser
      // opens. The layout callback then sets the list kind before Export is pressed.
      DialogDriver.Run(() =>
      {
        using (HTMLExportForm form = new HTMLExportForm())
        {
          form.SelectedMovies = movies;
          form.ShowDialog();
        }
      }, dialog =>
      {
        if (!(dialog is HTMLExportForm)) return;
        Sta.Get<TextBox>(dialog, "folderTextBox").Text = m_folder;
        Sta.Get<TextBox>(dialog, "indexFileNameTextBox").Text = indexFileName;
        Sta.Get<RadioButton>(dialog, "selectedMoviesRadioButton").Checked = true;
        Sta.Get<RadioButton>(dialog, "customizeIndexTemplateRadioButton").Checked = true;
        Sta.Get<CheckBox>(dialog, "openIndexPageCheckBox").Checked = false;
        layout(dialog);
        DialogDriver.Press(dialog, "Export");
      });
    }

    [Fact]
    public void HtmlExportWritesPagedIndexLinkedToDetails()
    {
      ArrayList movies = StoreMovies();

      ExportHtml(movies, "index.html", dialog =>
      {
        Sta.Get<RadioButton>(dialog, "pagedListRadioButton").Checked = true;
        // Two items per page over three movies puts Amelie and Brazil on index.html and Casablanca
        // on index1.html.
        Sta.Get<NumericUpDown>(dialog, "itemsPerPageUpDown").Value = 2;
        Sta.Get<RadioButton>(dialog, "customListLayoutRadioButton").Checked = true;
        Sta.Get<CheckBox>(dialog, "createDetailsCheckBox").Checked = true;
      });

      long first = ((MovieInfo)movies[0]).Id;
      long last = ((MovieInfo)movies[2]).Id;
      string index = File.ReadAllText(Path.Combine(m_folder, "index.html"));
      Assert.Contains("href=\"details/" + first + ".html\"", index);
      Assert.Contains("href=\"index1.html\"", index);
      Assert.Contains("Brazil", index);
      Assert.DoesNotContain("Casablanca", index);
      Assert.Contains("Casablanca", File.ReadAllText(Path.Combine(m_folder, "index1.html")));
      // Detail pages sit in the details subfolder, so they link back with ../index1.html and link
      // on to the next movie's page. Pictures get a full image plus a thumbnail whose name ends in
      // t.
      Assert.Contains("href=\"../index1.html\"", File.ReadAllText(Path.Combine(m_folder, "details", last + ".html")));
      Assert.Contains("href=\"" + last + ".html\"", File.ReadAllText(Path.Combine(m_folder, "details", first + ".html")));
      Assert.True(File.Exists(Path.Combine(m_folder, "images", first + ".jpg")));
      Assert.True(File.Exists(Path.Combine(m_folder, "images", first + "t.jpg")));
    }

    [Fact]
    public void HtmlExportSingleListOfThumbnails()
    {
      ArrayList movies = StoreMovies();

      ExportHtml(movies, "all.html", dialog =>
      {
        Sta.Get<RadioButton>(dialog, "singleListRadioButton").Checked = true;
        Sta.Get<RadioButton>(dialog, "customThumbLayoutRadioButton").Checked = true;
        // Two columns over three movies give two table rows. Only the first movie has a picture,
        // so the first img is its thumbnail.
        Sta.Get<NumericUpDown>(dialog, "columnsUpDown").Value = 2;
        Sta.Get<CheckBox>(dialog, "showDescriptionCheckBox").Checked = true;
        Sta.Get<CheckBox>(dialog, "createDetailsCheckBox").Checked = false;
      });

      XmlDocument index = new XmlDocument();
      // The page is loaded with XmlDocument, so the export must write well-formed markup.
      index.Load(Path.Combine(m_folder, "all.html"));
      Assert.Equal(2, index.SelectNodes("//table/tr").Count);
      Assert.Equal(3, index.SelectNodes("//td[@class='thumb']").Count);
      Assert.Equal("images/" + ((MovieInfo)movies[0]).Id + "t.jpg", ((XmlElement)index.SelectSingleNode("//img")).GetAttribute("src"));
      Assert.Null(index.SelectSingleNode("//a[starts-with(@href, 'details/')]"));
      Assert.Contains("First line", index.OuterXml);
    }

    [Fact]
    public void ExportsWarnOnAnEmptyFileOrFolderName()
    {
      List<string> warnings = new List<string>();
      // Each form has either a file box or a folder box. Whichever one the form has is emptied,
      // and GetField returns null for the other, which is skipped.
      foreach (System.Func<Form> create in new System.Func<Form>[] { () => new TextExportForm(), () => new HTMLExportForm(), () => new AMCExportForm() })
      {
        Form export = null;
        DialogDriver.Run(() =>
        {
          using (export = create()) export.ShowDialog();
        }, dialog =>
        {
          if (dialog == export)
          {
            foreach (string name in new string[] { "fileTextBox", "folderTextBox" })
            {
              System.Reflection.FieldInfo box = dialog.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
              if (box != null) ((TextBox)box.GetValue(dialog)).Text = "";
            }
            DialogDriver.Press(dialog, "Export");
            // Export with an empty name must leave the dialog open after its Warning box, which
            // DialogDriver answers with its first button; Cancel then closes the dialog.
            Assert.True(dialog.Visible);
            DialogDriver.Press(dialog, "Cancel");
          }
          else if (DialogDriver.IsMessageBox(dialog))
          {
            warnings.Add(dialog.Text);
          }
        });
      }
      Assert.Equal(new string[] { "Warning", "Warning", "Warning" }, warnings);
    }

    [Fact]
    public void HtmlExportByFirstLetterWithTemplatesNamesPagesByLetter()
    {
      ArrayList movies = StoreMovies();
      // Named templates are looked up by type, and HtmlExporter uses them in place of a custom
      // layout.
      Template index = TemplateUtils.FindTemplateByTypeAndName(TemplateType.ExportIndex, "exportindex_item_aqua2");
      Template details = TemplateUtils.FindTemplateByTypeAndName(TemplateType.ExportDetails, "exportdetails_item_aqua2");

      // With the alphabetical list and movies.htm as the index name, pages are expected as .html
      // files, one per starting letter: movies.html for A, movies1.html for B and movies2.html for
      // C. The template's stylesheet is copied beside them.
      Export(new HtmlExporter(movies, HtmlListType.Alphabetical, 0, m_folder, "movies.htm", true, "My movies", index, details, 100, null));

      string firstPage = File.ReadAllText(Path.Combine(m_folder, "movies.html"));
      Assert.Contains("My movies", firstPage);
      Assert.Contains("Amelie", firstPage);
      Assert.Contains("href=\"movies1.html\">B</a>", firstPage);
      Assert.Contains("Casablanca", File.ReadAllText(Path.Combine(m_folder, "movies2.html")));
      Assert.True(File.Exists(Path.Combine(m_folder, "exportindex_item_aqua2.css")));
      string brazil = File.ReadAllText(Path.Combine(m_folder, "details", ((MovieInfo)movies[1]).Id + ".html"));
      Assert.Contains("href=\"../movies1.html\"", brazil);
    }

    [Fact]
    public void PrintBuildsReportsFromTheCustomLayoutAndTheTemplates()
    {
      ArrayList movies = StoreMovies();
      ConfigurationWrapper config = new ConfigurationWrapper();
      // The custom print layout is expected to take its fields from the saved configuration.
      config.PrintSection.Fields = new ArrayList(new Field[] { Fields.Title, Fields.Year });
      config.SaveConfiguration();

      // both ways through the dialog; Mono's browser keeps no text, so the pages are checked below
      DialogDriver.Run(() =>
      {
        using (PrintForm form = new PrintForm())
        {
          form.SelectedMovies = movies.GetRange(0, 2);
          form.ShowDialog();
        }
      }, dialog =>
      {
        if (!(dialog is PrintForm)) return;
        // the font size shows on Mono
        Assert.Equal(HorizontalAlignment.Left, Sta.Get<NumericUpDown>(dialog, "fontSizeUpDown").TextAlign);
        Sta.Get<RadioButton>(dialog, "selectedMoviesRadioButton").Checked = true;
        // no font chosen, as when the saved one is not installed
        Sta.Get<ComboBox>(dialog, "fontComboBox").SelectedIndex = -1;
        // Preview is pressed twice, once with the custom layout and once with a template. The
        // first template offered is expected to be print_list_aqua2.
        DialogDriver.Press(dialog, "Preview...");
        Sta.Get<RadioButton>(dialog, "selectTemplateRadioButton").Checked = true;
        Assert.Equal("print_list_aqua2", ((Template)Sta.Get<ComboBox>(dialog, "templateComboBox").SelectedItem).Name);
        DialogDriver.Press(dialog, "Preview...");
        dialog.Close();
      });

      Dictionary<string, string> style = new Dictionary<string, string>();
      style.Add("FONTNAME", "Arial");
      Dictionary<string, string> layout = new Dictionary<string, string>();
      // A custom layout is built by hand here: the CSS template gets the font name, then the XSL
      // template gets that style plus the Year field's header and value fragments.
      layout.Add("PRINTSTYLE", TemplateUtils.PrepareTemplate("print_template.css", style));
      layout.Add("HEADERDATA", Fields.Year.TemplateHeader);
      layout.Add("BODYDATA", Fields.Year.TemplateValue);
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters.Add("reportTitle", "My report");
      parameters.Add("thumbnails", true);
      parameters.Add("shading", true);
      // The layout is applied to all three movies with the report title, thumbnail and shading
      // parameters. The first movie's thumbnail is expected to use its PictureFileName.
      string custom = TemplateUtils.TransformMovies(movies, new Template(TemplateUtils.PrepareTemplate("print_template.xsl", layout)), true, false, parameters);
      Assert.Contains("<h1>My report</h1>", custom);
      Assert.Contains("font-family: Arial;", custom);
      Assert.Contains("<th>Year</th>", custom);
      Assert.Contains("<td>191</td>", custom);
      Assert.Contains("<tr class=\"shaded\">", custom);
      Assert.Contains("<img class=\"thumb\" src=\"" + ((MovieInfo)movies[0]).PictureFileName + "\"", custom);

      // Templates can also be found by type and name. Brazil alone prints its year, 191, and
      // Director 1.
      string list = TemplateUtils.TransformMovies(movies.GetRange(1, 1), TemplateType.Print, "print_list_aqua2", true, true, null);
      Assert.Contains("Brazil (191)", list);
      Assert.Contains("Director: Director 1", list);
    }
  }
}
