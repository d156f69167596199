/*
 * Keeps configuration settings as PropertyElement values keyed by name. DeserializeElement fills
 * them from the section's XML, and SetProperty creates or updates one from a string.
 */
using System.Xml;

using System.Configuration;


namespace MPMovieCatalog.Configuration {
  /// <summary>Storage of configuration sections</summary>
  public abstract class PropertySection : ConfigurationSection {
    #region Constructors
    /// <summary>Constructor</summary> 
    public PropertySection() {
    }
    #endregion

    #region Public Methods
    /// <summary>Sets the value of a property</summary>
    /// <param name="name">property name</param>
    /// <param name="value">value</param>
    public void SetProperty(string name, string value) {
      // A missing element is created and stored first, so the value assignment below always has a
      // target.
      PropertyElement e = (PropertyElement)this[name];
      if (e == null) {
        e = new PropertyElement();
        this[name] = e;
      }
      e.Value = value;
    }
    #endregion

    #region Overridden Methods
    /// <summary>
    /// Each &lt;property name="..."&gt; child is stored under its name attribute, with the
    /// element's text as its value. If there is no property child, the section is left unchanged.
    /// </summary>
    protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey) {
      if (reader.ReadToDescendant("property")) {
        do {
          this[reader.GetAttribute("name")] = new PropertyElement(reader.ReadElementContentAsString());
        } while (reader.ReadToNextSibling("property"));
      }
    }
    #endregion
  }
}
