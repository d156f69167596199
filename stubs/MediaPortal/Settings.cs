/*
 * Stand-in for MediaPortal's MediaPortal.Profile.Settings (the host program is not rebuilt): reads
 * and writes the entries of a MediaPortal-style XML profile,
 * <profile><section name="..."><entry name="...">value</entry></section></profile>, and saves
 * changed values on Dispose. A missing file or entry gives the default.
 */
using System;
using System.IO;
using System.Xml;

namespace MediaPortal.Profile
{
  public class Settings : IDisposable
  {
    private readonly string m_fileName;
    private readonly XmlDocument m_document = new XmlDocument();
    private bool m_changed;

    public Settings(string fileName)
    {
      m_fileName = fileName;
      if (File.Exists(fileName))
      {
        m_document.Load(fileName);
      }
      else
      {
        m_document.AppendChild(m_document.CreateElement("profile"));
      }
    }

    private XmlElement FindEntry(string section, string entry)
    {
      return m_document.DocumentElement.SelectSingleNode(string.Format("section[@name='{0}']/entry[@name='{1}']", section, entry)) as XmlElement;
    }

    public string GetValueAsString(string section, string entry, string defaultValue)
    {
      XmlElement element = FindEntry(section, entry);
      return element == null ? defaultValue : element.InnerText;
    }

    public int GetValueAsInt(string section, string entry, int defaultValue)
    {
      int value;
      return int.TryParse(GetValueAsString(section, entry, null), out value) ? value : defaultValue;
    }

    public void SetValue(string section, string entry, object value)
    {
      XmlElement element = FindEntry(section, entry);
      if (element == null)
      {
        XmlElement sectionElement = m_document.DocumentElement.SelectSingleNode(string.Format("section[@name='{0}']", section)) as XmlElement;
        if (sectionElement == null)
        {
          sectionElement = m_document.CreateElement("section");
          sectionElement.SetAttribute("name", section);
          m_document.DocumentElement.AppendChild(sectionElement);
        }
        element = m_document.CreateElement("entry");
        element.SetAttribute("name", entry);
        sectionElement.AppendChild(element);
      }
      element.InnerText = Convert.ToString(value);
      m_changed = true;
    }

    public void Dispose()
    {
      if (m_changed)
      {
        m_document.Save(m_fileName);
        m_changed = false;
      }
    }
  }
}
