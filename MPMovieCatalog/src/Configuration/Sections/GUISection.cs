/*
 * Holds the interface language, template name and grid column layout as properties of a
 * configuration section. The column layout is kept as one string, parsed into Column objects on
 * every read and rebuilt from them on write, so each read returns a fresh list.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Text;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Configuration.Sections {
  public sealed class GUISection : PropertySection {
    [ConfigurationProperty("language")]
    private PropertyElement m_language {
      get { return (PropertyElement)this["language"]; }
      set { this["language"] = value; }
    }

    [ConfigurationProperty("template")]
    private PropertyElement m_template {
      get { return (PropertyElement)this["template"]; }
      set { this["template"] = value; }
    }
  
    [ConfigurationProperty("columns")]
    private PropertyElement m_columns {
      get { return (PropertyElement)this["columns"]; }
      set { this["columns"] = value; }
    }
    
    public string Language {
      get {
        return m_language.Value;
      }
      set {
        SetProperty("language", value);
      }
    }

    public string Template {
      get {
        return m_template.Value;
      }
      set {
        SetProperty("template", value);
      }
    }

    public ArrayList Columns {
      get {
        ArrayList columns = new ArrayList();

        // Parses "name:width" pairs split by ';', e.g. "Title:200;Year" yields Title at width 200
        // and Year at width 0; names that Fields.FindFieldByName does not find are dropped.
        if (!String.IsNullOrEmpty(m_columns.Value)) {
          foreach (string str in m_columns.Value.Split(';')) {
            string[] nameWidth = str.Split(':');
            
            if (nameWidth.Length > 0) {
              Field field = Fields.FindFieldByName(nameWidth[0]);

              if (field != null) {
                int colWidth = 0;

                // A missing or non-numeric width leaves the column width at 0.
                if (nameWidth.Length > 1 && !Int32.TryParse(nameWidth[1], out colWidth)) {
                  colWidth = 0;
                }

                columns.Add(new Column(field, colWidth));
              }
            }
          }

        }

        return columns;
      }

      set {
        // Writes the reverse form, e.g. two columns give "Title:200;Year:40", so a written list
        // reads back in the same order.
        StringBuilder columnSettings = new StringBuilder();

        foreach (Column column in value) {
          if (columnSettings.Length > 0) {
            columnSettings.Append(";");
          }

          columnSettings.Append(String.Format("{0}:{1}", column.Field.Name, column.Width));
        }

        SetProperty("columns", columnSettings.ToString());
      }
    }
  }
}
