using System.Windows.Forms;

namespace MPMovieCatalog.Configuration
{
  /// <summary>
  /// A panel of the Options dialog; its Text is the section's title.
  /// </summary>
  public class ConfigurationFormSection : UserControl
  {
    public ConfigurationFormSection(string text)
    {
      this.Text = text;
    }
  }
}
