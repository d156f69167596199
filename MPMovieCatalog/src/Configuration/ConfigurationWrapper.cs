/*
 * Gives typed access to the application's configuration sections and fills in defaults for any
 * section that is missing. Each getter looks up its section by key. If the section is absent, the
 * getter builds one with default values and adds it to the open configuration, so later reads on
 * the same wrapper return that same object. SaveConfiguration writes it to disk. Each wrapper
 * opens its own copy of the configuration. A change made through one instance is only seen by
 * another instance created after the first one has saved.
 */
using System.Collections;
using System.Configuration;
using System.Text;
using MPMovieCatalog.Configuration.Sections;
using MPMovieCatalog.Export;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Configuration
{
  /// <summary>
  /// Wrapper around MPMovieCatalog configuration sections.
  /// </summary>
  public class ConfigurationWrapper
  {
    /// <summary>
    /// Opened once per wrapper instance; every section getter reads and adds sections on this
    /// object.
    /// </summary>
    System.Configuration.Configuration m_configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

    /// <summary>
    /// Notnull value.
    /// </summary>
    public ConnectionSection ConnectionSection
    {
      get
      {
        // Defaults are applied only when the whole section is missing; an existing section keeps
        // whatever values it holds.
        ConnectionSection section = (ConnectionSection)m_configuration.Sections["connection"];
        if (section == null )
        {
          section = new ConnectionSection();
          section.Host = "localhost";
          section.Port = 8080;
          // Adding the section means the defaults are written on the next SaveConfiguration even
          // if nothing else changes.
          m_configuration.Sections.Add("connection", section);
        }
        return section;
      }
    }

    public ScriptSection ScriptSection
    {
      get
      {
        ScriptSection section = (ScriptSection)m_configuration.Sections["scripts"];
        if (section == null)
        {
          section = new ScriptSection();
          // Starts with an empty script list, so callers get an empty ArrayList instead of null.
          section.Scripts = new ArrayList();
          m_configuration.Sections.Add("scripts", section);
        }
        return section;
      }
    }

    /// <summary>
    /// Notnull value.
    /// </summary>
    public GUISection GUISection
    {
      get
      {
        GUISection section = (GUISection)m_configuration.Sections["interface"];
        if (section == null)
        {
          section = new GUISection();
          section.Template = "view_item_details_aqua2";
          m_configuration.Sections.Add("interface", section);
        }

        // Runs for existing sections too, so the interface always has at least one column: the
        // Title field paired with 0.
        if (section.Columns.Count == 0)
        {
          ArrayList fields = new ArrayList();
          fields.Add(new Column(Fields.Title, 0));
          section.Columns = fields;
        }

        return section;
      }
    }

    /// <summary>
    /// Notnull value.
    /// </summary>
    public PrintSection PrintSection
    {
      get
      {
        PrintSection section = (PrintSection)m_configuration.Sections["print"];
        if (section == null)
        {
          section = new PrintSection();
          section.FontName = "Arial";
          section.FontSize = 8;
          section.FontColor = "Black";

          ArrayList fields = new ArrayList();
          fields.Add(Fields.Title);
          fields.Add(Fields.Director);
          fields.Add(Fields.Year);
          fields.Add(Fields.Genres);
          // The same four default fields (Title, Director, Year and Genres) are used by the print,
          // text export and HTML export sections.
          section.Fields = fields;

          m_configuration.Sections.Add("print", section);
        }

        return section;
      }
    }

    /// <summary>
    /// Notnull value.
    /// </summary>
    public TextExportSection TextExportSection
    {
      get
      {
        TextExportSection section = (TextExportSection)m_configuration.Sections["textExport"];
        if (section == null)
        {
          section = new TextExportSection();
          // The web name of the system's default encoding, which export dialogs compare with
          // EncodingInfo.Name to preselect an encoding.
          section.Encoding = Encoding.Default.WebName;
          section.Movies = 1;
          section.Delimiter = 0;
          section.Qualifier = 0;
          section.LineBreaks = 0;

          ArrayList fields = new ArrayList();
          fields.Add(Fields.Title);
          fields.Add(Fields.Director);
          fields.Add(Fields.Year);
          fields.Add(Fields.Genres);
          section.Fields = fields;

          m_configuration.Sections.Add("textExport", section);
        }

        return section;
      }
    }
    /// <summary>
    /// Notnull value.
    /// </summary>
    public AMCExportSection AMCExportSection
    {
      get
      {
        AMCExportSection section = (AMCExportSection)m_configuration.Sections["amcExport"];
        if (section == null)
        {
          section = new AMCExportSection();
          section.Encoding = Encoding.Default.WebName;
          // 1 is the index of the selected-movies radio button in the export dialog's button
          // group.
          section.Movies = 1;

          m_configuration.Sections.Add("amcExport", section);
        }

        return section;
      }
    }

    /// <summary>
    /// Notnull value.
    /// </summary>
    public HTMLExportSection HTMLExportSection
    {
      get
      {
        HTMLExportSection section = (HTMLExportSection)m_configuration.Sections["htmlExport"];
        if (section == null)
        {
          section = new HTMLExportSection();
          // Unlike the text and AMC exports, this section defaults Movies to 0.
          section.Movies = 0;
          section.ListType = (int)HtmlListType.Single;
          section.ItemsPerPage = 12;
          section.IndexFileName = "index.html";
          section.OverwriteFiles = true;
          section.OpenIndexPage = true;
          section.IndexTitle = "Movie Collection";
          section.IndexType = 1;
          section.FontName = "Arial";
          section.FontSize = 8;
          section.FontColor = "White";
          section.BackColor = "#046688";
          section.ThumbSize = 200;
          section.IncludeCreationDate = true;
          section.CustomLayoutType = 0;
          section.ShadingEnabled = true;
          section.ShowThumb = true;

          ArrayList fields = new ArrayList();
          fields.Add(Fields.Title);
          fields.Add(Fields.Director);
          fields.Add(Fields.Year);
          fields.Add(Fields.Genres);
          section.Fields = fields;

          section.ColumnsCount = 3;
          section.ThumbBackColor = "#777777";
          section.ShowDescription = false;
          section.IndexTemplate = "exportindex_item_aqua2";
          section.CreateDetails = true;
          section.DetailsTemplate = "exportdetails_item_aqua2";

          m_configuration.Sections.Add("htmlExport", section);
        }

        return section;
      }
    }

    public void SaveConfiguration()
    {
      // Saves the whole configuration, including every section that a getter added with its
      // defaults.
      m_configuration.Save();
    }
  }
}
