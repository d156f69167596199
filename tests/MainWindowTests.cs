/*
 * Exercises the main window against the shared server. It checks that the grid lists every catalog
 * movie, that the filter box narrows the rows and that cells of movies whose files are missing
 * turn red. It also switches language, template and columns through menus and the fields dialog,
 * checks that those choices are saved, and checks that the view template renders a movie as HTML.
 * Insert adds movies directly through the service so the window has known rows to show. The
 * language test restores language, template and columns in finally, because the configuration is
 * shared with the other classes of the collection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Forms;
using MPMovieCatalog.Util;
using Xunit;

namespace MPMovieCatalog.Tests
{
  [Collection("server")]
  public class MainWindowTests
  {
    private readonly ServerFixture m_fixture;

    public MainWindowTests(ServerFixture fixture)
    {
      m_fixture = fixture;
    }

    /// <summary>
    /// Adds a movie with one file and the few fields the grid shows, and returns the new id from
    /// the service.
    /// </summary>
    private long Insert(string title, ShareFile file)
    {
      MovieInfo movie = new MovieInfo();
      movie.Title = title;
      movie.IMDBRating = "6";
      movie.Director = "Someone";
      movie.AddFile(file);
      return m_fixture.Service.InsertMovieInfo(movie);
    }

    [Fact]
    public void MainWindowListsFiltersAndMarksMissingFiles()
    {
      // The "gone" folder is never created, so this file is missing; Xanadu points at Heat.mkv,
      // which the fixture did write, so its file exists.
      Insert("Zardoz", new ShareFile("Zardoz.avi", Path.Combine(m_fixture.BaseDir, "gone"), "unknown"));
      Insert("Xanadu", new ShareFile("Heat.mkv", m_fixture.ShareDir, "unknown"));
      // Other tests in the collection add movies too, so the expected count is taken from the
      // server after these inserts rather than fixed.
      int count = m_fixture.Service.FindMovieInfoByIds(null).Count;

      Sta.Run(() =>
      {
        using (ApplicationForm form = new ApplicationForm())
        {
          form.Show();
          Application.DoEvents();
          DataGridView grid = Sta.Get<DataGridView>(form, "movieGrid");
          Assert.Equal(count, grid.Rows.Count);
          Assert.Equal("Movies: " + count, Sta.Get<ToolStripStatusLabel>(form, "movieCountLabel").Text);
          Assert.Equal("&File", Sta.Get<ToolStripMenuItem>(form, "fileMenuItem").Text);

          ToolStripTextBox filter = Sta.Get<ToolStripTextBox>(form, "filterToolTextBox");
          Assert.Equal(100, filter.Width);
          filter.Text = "zardoz";
          // The filter ignores case: "zardoz" leaves only the Zardoz row.
          Assert.Equal(1, grid.Rows.Count);
          // The event arguments are built by hand for row 0, column 0; after filtering, row 0 is
          // the only remaining movie, so the handler formats that movie.
          DataGridViewCellFormattingEventArgs missing = new DataGridViewCellFormattingEventArgs(0, 0, "Zardoz", typeof(string), new DataGridViewCellStyle());
          Sta.Call(form, "movieGrid_CellFormatting", grid, missing);
          Assert.Equal(Color.Red, missing.CellStyle.BackColor);

          filter.Text = "Xanadu";
          DataGridViewCellFormattingEventArgs present = new DataGridViewCellFormattingEventArgs(0, 0, "Xanadu", typeof(string), new DataGridViewCellStyle());
          Sta.Call(form, "movieGrid_CellFormatting", grid, present);
          Assert.NotEqual(Color.Red, present.CellStyle.BackColor);

          filter.Text = "";
          Assert.Equal(count, grid.Rows.Count);

          // The changed width is expected to be saved when the form closes.
          grid.Columns[0].Width = 123;
          form.Close();
        }
      });

      // the columns and their widths are kept for the next start
      Column column = (Column)new ConfigurationWrapper().GUISection.Columns[0];
      Assert.Equal(Fields.Title, column.Field);
      Assert.Equal(123, column.Width);
    }

    /// <summary>
    /// Returns null when no item has that text, so a missing menu entry shows up as a
    /// NullReferenceException at the click.
    /// </summary>
    private static ToolStripMenuItem Item(ToolStripMenuItem menu, string text)
    {
      foreach (ToolStripMenuItem item in menu.DropDownItems) if (item.Text == text) return item;
      return null;
    }

    [Fact]
    public void LanguageTemplateAndColumnsAreSwitchedAndKept()
    {
      List<string> seen = new List<string>();
      try
      {
        Sta.Run(() =>
        {
          using (ApplicationForm form = new ApplicationForm())
          {
            form.Show();
            ToolStripMenuItem languages = Sta.Get<ToolStripMenuItem>(form, "languageMenuItem");
            Assert.True(Item(languages, "English").Checked);
            Item(languages, "Deutsch").PerformClick();
            seen.Add(Sta.Get<ToolStripMenuItem>(form, "fileMenuItem").Text);
            // Both menu texts are read right after the switch; the asserts expect "&Datei" for
            // File and "E&xit" for Exit.
            seen.Add(Sta.Get<ToolStripMenuItem>(form, "exitMenuItem").Text);

            // Picking this template is what makes TransformMovie later return "Test view of
            // Solaris".
            Item(Sta.Get<ToolStripMenuItem>(form, "templatesMenuItem"), "Test view").PerformClick();

            DialogDriver.Run(() => Sta.Call(form, "columnsButton_Click", null, System.EventArgs.Empty), dialog =>
            {
              if (!(dialog is FieldsForm)) return;
              FieldsForm fields = (FieldsForm)dialog;
              // The fields dialog starts from the single Title column set in finally.
              Assert.Equal(Fields.Title, Assert.Single(fields.SelectedFields));
              ListBox available = Sta.Get<ListBox>(dialog, "availableListBox");
              available.SelectedItem = Fields.Year;
              Sta.Get<Button>(dialog, "addButton").PerformClick();
              available.SelectedItem = Fields.IsWatched;
              Sta.Get<Button>(dialog, "addButton").PerformClick();
              // Year is added, then IsWatched, and Up moves IsWatched above Year, giving Title,
              // IsWatched, Year.
              Sta.Get<Button>(dialog, "upButton").PerformClick();
              DialogDriver.Press(dialog, "OK");
            });
            foreach (DataGridViewColumn column in Sta.Get<DataGridView>(form, "movieGrid").Columns) seen.Add(column.Name + " " + column.GetType().Name);
            form.Close();
          }
        });

        Assert.Equal("&Datei", seen[0]);
        Assert.Equal("E&xit", seen[1]);
        // The first two entries are the menu texts, so the columns start at index 2; IsWatched is
        // shown as a check-box column.
        Assert.Equal(new string[] { "Title DataGridViewTextBoxColumn", "IsWatched DataGridViewCheckBoxColumn", "Year DataGridViewTextBoxColumn" }, seen.GetRange(2, 3));
        ConfigurationWrapper config = new ConfigurationWrapper();
        Assert.Equal("Deutsch", config.GUISection.Language);
        Assert.Equal(3, config.GUISection.Columns.Count);
        MovieInfo movie = new MovieInfo();
        movie.Title = "Solaris";
        movie.IMDBRating = "8";
        Assert.Contains("Test view of Solaris", TemplateUtils.TransformMovie(movie, null));
      }
      finally
      {
        // Restores the language, template and single Title column the other tests expect, and
        // resets the language in ResourceUtils as well as in the saved configuration.
        ConfigurationWrapper config = new ConfigurationWrapper();
        config.GUISection.Language = "English";
        config.GUISection.Template = "view_item_details_aqua2";
        config.GUISection.Columns = new ArrayList(new Column[] { new Column(Fields.Title, 0) });
        config.SaveConfiguration();
        ResourceUtils.SetCurrentLanguage("English");
      }
    }

    [Fact]
    public void ViewTemplateShowsTheMovie()
    {
      MovieInfo movie = new MovieInfo();
      movie.Title = "Brazil";
      movie.Year = "1985";
      movie.IMDBRating = "8";
      movie.Director = "Terry Gilliam";
      Actor actor = new Actor();
      actor.Name = "Jonathan Pryce";
      movie.AddActor(actor);
      Genre genre = new Genre();
      genre.Name = "Satire";
      movie.AddGenre(genre);
      // A solid blue PNG from the fixture; the HTML is expected to reference it through
      // PictureFileName.
      movie.Picture = ServerFixture.PictureBase64(Color.Blue);

      string html = TemplateUtils.TransformMovie(movie, null);

      Assert.Contains("Brazil", html);
      Assert.Contains("<th>Director</th>", html);
      Assert.Contains("Terry Gilliam", html);
      Assert.Contains("Jonathan Pryce", html);
      Assert.Contains("Satire", html);
      Assert.Contains("src=\"" + movie.PictureFileName + "\"", html);
      Assert.Contains("<BASE href=", html);
    }
  }
}
