/*
 * Runs a dialog that exports either every movie or only the movies passed in through
 * SelectedMovies to a file, using a chosen text encoding. On load it restores the last file name,
 * movie choice and encoding from the amcExport configuration section, and it writes them back on
 * every close. Export asks the movie service for the movies, hands them to an AMCExporter and runs
 * that through a ProgressWorker. Export then closes the form, so saving the settings always
 * happens after the export.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Properties;
using MPMovieCatalog.Service;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Export.Forms
{
  public partial class AMCExportForm : Form
  {
    /// <summary>
    /// Radio buttons in a fixed order, so a button's position is the number stored in the Movies
    /// setting: 0 means all movies and 1 means selected movies.
    /// </summary>
    private List<RadioButton> m_moviesButtonGroup = new List<RadioButton>();


    public AMCExportForm()
    {
      InitializeComponent();
      // Sets the radio texts to their raw format strings; the Load handler later replaces them
      // with the texts that include the counts.
      UpdateUI();

      m_moviesButtonGroup.Add(allMoviesRadioButton);
      m_moviesButtonGroup.Add(selectedMoviesRadioButton);
    }


    public ArrayList SelectedMovies { get; set; }

    public long AllMoviesCount { get; set; }

    private void AMCExportForm_Load(object sender, EventArgs e)
    {
      ConfigurationWrapper config = new ConfigurationWrapper();
      fileTextBox.Text = config.AMCExportSection.FileName;
      // A stored Movies value of 1, which is the wrapper's default, checks
      // selectedMoviesRadioButton; a value out of range leaves the designer default, all movies.
      SetSelectedIndex(m_moviesButtonGroup, config.AMCExportSection.Movies);

      allMoviesRadioButton.Text = String.Format(ResourceUtils.GetString("export", 1), AllMoviesCount);
      selectedMoviesRadioButton.Text = String.Format(ResourceUtils.GetString("export", 2), SelectedMovies == null ? 0 : SelectedMovies.Count);

      EncodingInfo[] encodings = Encoding.GetEncodings();
      // Sorted by DisplayName so the list reads alphabetically; the saved value is still matched
      // by Name below.
      Array.Sort(encodings, CompareEncodingInfo);
      encodingComboBox.DataSource = encodings;
      encodingComboBox.DisplayMember = "DisplayName";
      string encName = config.AMCExportSection.Encoding;
      // If no Name equals the saved encoding, the selection made by the data binding is kept.
      foreach (EncodingInfo enc in encodings)
      {
        if (enc.Name == encName)
        {
          encodingComboBox.SelectedItem = enc;
          break;
        }
      }
    }

    private void browseButton_Click(object sender, EventArgs e)
    {
      if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        fileTextBox.Text = saveFileDialog.FileName;
      }
    }

    /// <summary>
    /// Runs on every close, including Cancel and the close after an export, so the last entered
    /// values are always saved.
    /// </summary>
    private void AMCExportForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      ConfigurationWrapper config = new ConfigurationWrapper();
      config.AMCExportSection.FileName = fileTextBox.Text;
      config.AMCExportSection.Encoding = ((EncodingInfo)encodingComboBox.SelectedItem).Name;
      config.AMCExportSection.Movies = GetSelectedIndex(m_moviesButtonGroup);
      config.SaveConfiguration();
    }

    /// <summary>
    /// Ignores indexes outside the group, such as the -1 that GetSelectedIndex returns when nothing
    /// is checked.
    /// </summary>
    private void SetSelectedIndex(List<RadioButton> buttonGroup, int index)
    {
      if (index >= 0 && index < buttonGroup.Count)
      {
        buttonGroup[index].Checked = true;
      }
    }

    /// <summary>
    /// Returns the index of the last checked button in the group, or -1 if none is checked.
    /// </summary>
    private int GetSelectedIndex(List<RadioButton> buttonGroup)
    {
      int result = -1;
      foreach (RadioButton button in buttonGroup)
      {
        if (button.Checked)
        {
          result = buttonGroup.IndexOf(button);
        }
      }

      return result;
    }
    private void exportButton_Click(object sender, EventArgs e)
    {
      if (String.IsNullOrEmpty(fileTextBox.Text))
      {
        MessageBox.Show(this, ResourceUtils.GetString("export", 8),
                          ResourceUtils.GetString("common", 3), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        fileTextBox.Focus();
        return;
      }
      else if (File.Exists(fileTextBox.Text) &&
          MessageBox.Show(this, String.Format(ResourceUtils.GetString("export", 9), fileTextBox.Text),
                          ResourceUtils.GetString("common", 1), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
      {
        return;
      }

      // Stays null when all movies are chosen; when selected movies are chosen it holds their Ids.
      ArrayList arrayIds = null;
      if (selectedMoviesRadioButton.Checked)
      {
        arrayIds = new ArrayList();
        if (SelectedMovies != null && SelectedMovies.Count > 0)
        {
          foreach (MovieInfo movieInfo in SelectedMovies)
          {
            arrayIds.Add(movieInfo.Id);
          }
        }
        else
        {
          // With the selected option checked but nothing selected, the list holds a single 0
          // instead of being empty.
          arrayIds.Add(0L);
        }
      }

      ArrayList movies = MovieServiceFactory.getMovieService().FindMovieInfoByIds(arrayIds);
      AMCExporter exporter = new AMCExporter(movies, fileTextBox.Text, ((EncodingInfo)encodingComboBox.SelectedItem).Name);
      // The worker is disposed as soon as Start returns.
      using (ProgressWorker progressWorker = new ProgressWorker(exporter))
      {
        progressWorker.Start();
      }

      DialogResult = DialogResult.OK;
      // Closing raises FormClosing, which saves the settings used for this export.
      this.Close();
    }

    private void UpdateUI()
    {
      Text = ResourceUtils.GetString("amcExport", 0);
      fileLabel.Text = ResourceUtils.GetString("amcExport", 1);
      browseButton.Text = ResourceUtils.GetString("amcExport", 2);
      encodingLabel.Text = ResourceUtils.GetString("amcExport", 3);
      moviesGroupBox.Text = ResourceUtils.GetString("export", 0);
      allMoviesRadioButton.Text = ResourceUtils.GetString("export", 1);
      selectedMoviesRadioButton.Text = ResourceUtils.GetString("export", 2);
      exportButton.Text = ResourceUtils.GetString("export", 3);
      cancelButton.Text = ResourceUtils.GetString("export", 4);
    }

    /// <summary>
    /// Orders encodings by DisplayName, using the default string comparison.
    /// </summary>
    public int CompareEncodingInfo(EncodingInfo x, EncodingInfo y)
    {
      return x.DisplayName.CompareTo(y.DisplayName);
    }
  }
}
