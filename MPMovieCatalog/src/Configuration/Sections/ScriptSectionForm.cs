/*
 * Shows a settings panel that edits the ordered list of lookup scripts held by a ScriptSection.
 * The list view is the working copy: on load a data binding copies the section's Scripts into the
 * view through the Scripts setter. The getter rebuilds ScriptFile objects from the rows in their
 * current order. The buttons add a script chosen from the scripts FetcherUtils finds, delete the
 * selected row, or move it up or down one place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MPMovieCatalog.Util;
using log4net;

namespace MPMovieCatalog.Configuration.Sections
{
  public partial class ScriptSectionForm : ConfigurationFormSection
  {
    private ScriptSection m_scriptSection;
    private static readonly ILog log = LogManager.GetLogger(typeof(ScriptSectionForm));

    /// <summary>
    /// Chains to the text constructor first, so the controls exist and the Load handler is attached
    /// before the section is stored.
    /// </summary>
    public ScriptSectionForm(ScriptSection scriptSection)
      : this(ResourceUtils.GetString("options", 6))
    {
      m_scriptSection = scriptSection;
    }

    public ScriptSectionForm(string text)
      : base(text)
    {
      this.InitializeComponent();
      UpdateUI();
      this.Load += new EventHandler(ScriptSectionForm_Load);
    }

    private void ScriptSectionForm_Load(object sender, EventArgs e)
    {
      availScriptsComboBox.Items.AddRange(FetcherUtils.FindAllScripts().ToArray());

      // Links this control's Scripts property to the section's Scripts, with formatting enabled.
      // Binding runs at load, after m_scriptSection is set, so the setter fills the list view from
      // the section.
      Binding b = new Binding("Scripts", m_scriptSection, "Scripts", true,
                              DataSourceUpdateMode.OnPropertyChanged);
      DataBindings.Add(b);
    }

    public ArrayList Scripts
    {
      get
      {
        ArrayList result = new ArrayList();
        ScriptFile script;
        // Each row stores the FileName as its key, and Name, Language and Limit as its three
        // sub-items. Limit was written with ToString, so int.Parse reads back the same number.
        foreach (ListViewItem item in scriptsListView.Items)
        {
          script = new ScriptFile();
          script.FileName = item.Name;
          script.Name = item.SubItems[0].Text;
          script.Language = item.SubItems[1].Text;
          script.Limit = int.Parse(item.SubItems[2].Text);
          result.Add(script);
        }
        return result;
      }
      set
      {
        scriptsListView.Items.Clear();
        // Duplicates by FileName collapse to their first occurrence, because AddScriptFile skips
        // keys that are already listed.
        foreach (ScriptFile script in value)
        {
          AddScriptFile(script);
        }
      }
    }

    private void addScriptButton_Click(object sender, EventArgs e)
    {
      AddScriptFile((ScriptFile)availScriptsComboBox.SelectedItem);
    }

    private void AddScriptFile(ScriptFile scriptFile)
    {
      // A null selection in the combo box is ignored. So is a script whose FileName is already a
      // row key, so each file appears at most once.
      if (scriptFile != null && scriptsListView.Items.IndexOfKey(scriptFile.FileName) < 0)
      {
        string[] items = new string[3];
        items[0] = scriptFile.Name;
        items[1] = scriptFile.Language;
        items[2] = scriptFile.Limit.ToString();

        ListViewItem viewItem = new ListViewItem(items);
        viewItem.Name = scriptFile.FileName;
        scriptsListView.Items.Add(viewItem);
      }
    }

    private void deleteScriptButton_Click(object sender, EventArgs e)
    {
      // The designer turns MultiSelect off, so at most one row is selected and it is the one
      // removed.
      if (scriptsListView.SelectedItems != null && scriptsListView.SelectedItems.Count > 0)
      {
        scriptsListView.Items.Remove(scriptsListView.SelectedItems[0]);
      }
    }

    private void upScriptButton_Click(object sender, EventArgs e)
    {
      if (scriptsListView.SelectedIndices != null &&
          scriptsListView.SelectedIndices.Count > 0 &&
          scriptsListView.SelectedIndices[0] > 0)
      {
        int itemIndex = scriptsListView.SelectedIndices[0];
        ListViewItem viewItem = scriptsListView.Items[itemIndex];
        scriptsListView.Items.RemoveAt(itemIndex);
        // Example: in [A,B,C] with B selected (index 1), removing B gives [A,C], and inserting at
        // 0 gives [B,A,C]. The top row is not moved.
        scriptsListView.Items.Insert(itemIndex - 1, viewItem);
      }
    }

    private void downScriptButton_Click(object sender, EventArgs e)
    {
      if (scriptsListView.SelectedIndices != null &&
          scriptsListView.SelectedIndices.Count > 0 &&
          scriptsListView.SelectedIndices[0] < scriptsListView.Items.Count - 1)
      {
        int itemIndex = scriptsListView.SelectedIndices[0];
        ListViewItem viewItem = scriptsListView.Items[itemIndex];
        scriptsListView.Items.RemoveAt(itemIndex);
        // Example: in [A,B,C] moving B (index 1), removing B gives [A,C], and inserting at 2 gives
        // [A,C,B]. The last row is not moved.
        scriptsListView.Items.Insert(itemIndex + 1, viewItem);
      }
    }

    private void UpdateUI()
    {
      nameColumnHeader.Text = ResourceUtils.GetString("options", 7);
      languageColumnHeader.Text = ResourceUtils.GetString("options", 8);
      limitColumnHeader.Text = ResourceUtils.GetString("options", 9);
    }
  }

  public class ScriptFile
  {
    /// <summary>
    /// Text shown for each entry in the available-scripts combo box: the FileName, then the Name
    /// and Language in brackets.
    /// </summary>
    public override string ToString()
    {
      return String.Format("{0} ({1} - {2})", FileName, Name, Language);
    }

    public string Name { get; set; }

    public string Language { get; set; }

    public int Limit { get; set; }

    public string FileName { get; set; }

  }
}
