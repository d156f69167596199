/*
 * Loads every language file found under the application's language folder and serves localized
 * strings from them through static methods. A single lazily created instance holds the loaded
 * files by language name, along with the chosen current language. Lookups try the current language
 * first and fall back to English when that file yields nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MPMovieCatalog.Util {
  public class ResourceUtils {
    private const string DEFAULT_LANGUAGE = "English";
    private const string DEFAULT_SECTION = "strings";

    #region Singleton

    /// <summary>
    /// Maps a language name to its file; filled once in the constructor.
    /// </summary>
    private Dictionary<string, LanguageFile> m_languages;

    private ResourceUtils() {
      if (m_languages == null) {
        m_languages = new Dictionary<string, LanguageFile>();

        // Creating the folder first lets GetFiles run even when the folder did not exist yet;
        // nested folders are searched too.
        Directory.CreateDirectory(Application.StartupPath + @"\language");
        DirectoryInfo dir = new DirectoryInfo(Application.StartupPath + @"\language");
        FileInfo[] files = dir.GetFiles("*.xml", SearchOption.AllDirectories);

        foreach (FileInfo file in files) {
          XmlDocument doc = new XmlDocument();
          // With no resolver, external references inside the files are not fetched while loading.
          doc.XmlResolver = null;
          doc.Load(file.FullName);

          XmlNode node = doc.DocumentElement;

          if (node.Name == "language") {
            string name = node.Attributes["name"].Value;
            LanguageFile languageFile = null;

            // When two files declare the same name, the first file listed wins.
            if (!m_languages.TryGetValue(name, out languageFile)) {
              languageFile = new LanguageFile(name, file.FullName);

              m_languages[name] = languageFile;
            }
          }
        }
      }
    }

    private static ResourceUtils m_instance;

    /// <summary>
    /// Created on first use by any of the static methods.
    /// </summary>
    public static ResourceUtils GetInstance() {
      if (m_instance == null) {
        m_instance = new ResourceUtils();
      }

      return m_instance;
    }

    #endregion Singleton

    public static List<LanguageFile> GetLanguages() {
      ResourceUtils instance = GetInstance();

      List<LanguageFile> languages = new List<LanguageFile>();

      if (instance.m_languages != null) {
        foreach (LanguageFile language in instance.m_languages.Values) {
          languages.Add(language);
        }
      }

      return languages;
    }

    public static string GetString(string sectionName, long id) {
      // The numeric id is looked up as its decimal text, e.g. ("lists", 16) looks up "16".
      return GetString(sectionName, id.ToString());
    }

    /// <summary>
    /// Looks up a named string of the "strings" section.
    /// </summary>
    public static string GetString(string id) {
      return GetString(DEFAULT_SECTION, id);
    }

    public static string GetString(string sectionName, string id) {
      string text = "";

      ResourceUtils instance = GetInstance();

      LanguageFile languageFile = null;

      // The English fallback runs only if the current language has a loaded file; an unknown
      // current language yields an empty string.
      if (instance.m_languages != null && instance.m_languages.TryGetValue(GetCurrentLanguage(), out languageFile)) {
        text = languageFile.GetString(sectionName, id);

        if (String.IsNullOrEmpty(text)) {
          if (instance.m_languages.TryGetValue(DEFAULT_LANGUAGE, out languageFile)) {
            text = languageFile.GetString(sectionName, id);
          }
        }
      }

      return text;
    }

    public static Dictionary<string, string> GetSection(string sectionName) {
      Dictionary<string, string> section = null;

      ResourceUtils instance = GetInstance();

      LanguageFile languageFile = null;

      if (instance.m_languages != null && instance.m_languages.TryGetValue(GetCurrentLanguage(), out languageFile)) {
        // Uses the same fallback as GetString: an empty or missing section in the current language
        // falls back to English, and an unknown current language gives null.
        section = languageFile.GetSection(sectionName);

        if (section == null || section.Count == 0) {
          if (instance.m_languages.TryGetValue(DEFAULT_LANGUAGE, out languageFile)) {
            section = languageFile.GetSection(sectionName);
          }
        }
      }

      return section;
    }

    #region Current language

    public string CurrentLanguage { get; set; }


    public static string GetCurrentLanguage() {
      ResourceUtils instance = GetInstance();

      // An unset language means English.
      if (String.IsNullOrEmpty(instance.CurrentLanguage)) {
        return DEFAULT_LANGUAGE;
      }

      return instance.CurrentLanguage;
    }


    public static void SetCurrentLanguage(string currentLanguage) {
      ResourceUtils instance = GetInstance();

      // The name is not checked against the loaded files.
      instance.CurrentLanguage = currentLanguage;
    }

    #endregion


  }
}
