using System;
using System.Collections.Generic;
using System.Xml;

namespace MPMovieCatalog.Util {
  /// <summary>
  /// One language file under language/: &lt;language name="..."&gt; holding
  /// &lt;section name="..."&gt; elements of &lt;string id="..."&gt;text&lt;/string&gt;. It is read
  /// on the first lookup.
  /// </summary>
  public class LanguageFile {
    private readonly string m_fileName;
    private Dictionary<string, Dictionary<string, string>> m_sections;

    public LanguageFile(string name, string fileName) {
      Language = name;
      m_fileName = fileName;
    }

    public string Language { get; private set; }

    public override string ToString() {
      return Language;
    }

    /// <summary>
    /// Returns "" when the section or the string is missing.
    /// </summary>
    public string GetString(string sectionName, string id) {
      Dictionary<string, string> section = GetSection(sectionName);
      string text;

      if (section != null && section.TryGetValue(id, out text)) {
        return text;
      }

      return "";
    }

    /// <summary>
    /// Returns null when the file has no such section.
    /// </summary>
    public Dictionary<string, string> GetSection(string sectionName) {
      if (m_sections == null) {
        Load();
      }

      Dictionary<string, string> section = null;
      m_sections.TryGetValue(sectionName, out section);
      return section;
    }

    private void Load() {
      m_sections = new Dictionary<string, Dictionary<string, string>>();

      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.Load(m_fileName);

      foreach (XmlElement sectionNode in doc.DocumentElement.SelectNodes("section")) {
        Dictionary<string, string> section = new Dictionary<string, string>();

        foreach (XmlElement stringNode in sectionNode.SelectNodes("string")) {
          section[stringNode.GetAttribute("id")] = stringNode.InnerText;
        }

        m_sections[sectionNode.GetAttribute("name")] = section;
      }
    }
  }
}
