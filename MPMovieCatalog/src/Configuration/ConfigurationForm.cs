/*
 * Shows the connection settings and the grabber-script page as tabs of a fixed dialog, reading
 * host and port from one ConfigurationWrapper when built. SaveSettings copies host, port and, once
 * the scripts tab has loaded, the script list back into that wrapper and saves it. The form never
 * calls SaveSettings itself, so the caller must call it after the dialog returns OK.
 */
using System.Drawing;
using System.Windows.Forms;
using MPMovieCatalog.Configuration.Sections;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Configuration
{
  /// <summary>
  /// The Options dialog: one page for each section, the connection and the grabber scripts.
  /// SaveSettings writes both sections back to the configuration file.
  /// </summary>
  public class ConfigurationForm : Form
  {
    /// <summary>
    /// A field initializer, so it exists before the constructor's InitializeComponent hands its
    /// ScriptSection to the scripts page.
    /// </summary>
    private ConfigurationWrapper m_configuration = new ConfigurationWrapper();
    /// <summary>
    /// Set by the scripts page's Load event, which fires the first time that tab is shown.
    /// </summary>
    private bool m_scriptsShown;

    private TabControl sectionsTabControl;
    private ConfigurationFormSection connectionSectionForm;
    private ScriptSectionForm scriptSectionForm;
    private TextBox hostTextBox;
    private NumericUpDown portUpDown;
    private Button okButton;
    private Button cancelButton;

    public ConfigurationForm()
    {
      InitializeComponent();

      hostTextBox.Text = m_configuration.ConnectionSection.Host;
      // Runs after InitializeComponent has set Maximum to 65535; a stored port outside 0–65535
      // makes this assignment throw.
      portUpDown.Value = m_configuration.ConnectionSection.Port;
    }

    public void SaveSettings()
    {
      m_configuration.ConnectionSection.Host = hostTextBox.Text;
      m_configuration.ConnectionSection.Port = portUpDown.Value;
      // The scripts page fills its list when it is first shown; until then the section is as loaded.
      if (m_scriptsShown)
      {
        m_configuration.ScriptSection.Scripts = scriptSectionForm.Scripts;
      }
      m_configuration.SaveConfiguration();
    }

    /// <summary>
    /// Wraps a section in a new tab titled with its Text and filled by it; tabs appear in the order
    /// added, so the connection tab comes first.
    /// </summary>
    private void AddSection(ConfigurationFormSection section)
    {
      TabPage page = new TabPage(section.Text);
      section.Dock = DockStyle.Fill;
      page.Controls.Add(section);
      sectionsTabControl.TabPages.Add(page);
    }

    private void InitializeComponent()
    {
      this.sectionsTabControl = new TabControl();
      this.connectionSectionForm = new ConfigurationFormSection(ResourceUtils.GetString("options", 1));
      this.scriptSectionForm = new ScriptSectionForm(m_configuration.ScriptSection);
      this.scriptSectionForm.Load += delegate { m_scriptsShown = true; };
      this.hostTextBox = new TextBox();
      this.portUpDown = new NumericUpDown();
      this.okButton = new Button();
      this.cancelButton = new Button();
      this.SuspendLayout();

      Label hostLabel = new Label();
      hostLabel.Location = new Point(12, 15);
      hostLabel.Size = new Size(80, 16);
      hostLabel.Text = ResourceUtils.GetString("options", 2);
      this.hostTextBox.Location = new Point(100, 12);
      this.hostTextBox.Name = "hostTextBox";
      this.hostTextBox.Size = new Size(200, 20);
      Label portLabel = new Label();
      portLabel.Location = new Point(12, 43);
      portLabel.Size = new Size(80, 16);
      portLabel.Text = ResourceUtils.GetString("options", 3);
      this.portUpDown.Location = new Point(100, 40);
      this.portUpDown.Maximum = 65535;
      this.portUpDown.Name = "portUpDown";
      this.portUpDown.Size = new Size(80, 20);
      this.connectionSectionForm.Controls.AddRange(new Control[] { hostLabel, this.hostTextBox, portLabel, this.portUpDown });

      this.sectionsTabControl.Location = new Point(12, 12);
      this.sectionsTabControl.Size = new Size(420, 310);
      AddSection(this.connectionSectionForm);
      AddSection(this.scriptSectionForm);

      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Location = new Point(276, 330);
      this.okButton.Size = new Size(75, 23);
      this.okButton.Text = ResourceUtils.GetString("options", 4);
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new Point(357, 330);
      this.cancelButton.Size = new Size(75, 23);
      this.cancelButton.Text = ResourceUtils.GetString("options", 5);

      this.AcceptButton = this.okButton;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new Size(444, 365);
      this.Controls.AddRange(new Control[] { this.sectionsTabControl, this.okButton, this.cancelButton });
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = ResourceUtils.GetString("options", 0);
      this.ResumeLayout(false);
    }
  }
}
