/*
 * Collects text export settings in a dialog, restores them from configuration on load and writes
 * them back on every close. Each group of radio buttons is held in a list whose position index is
 * both the value stored in configuration and the value the export handler maps to a delimiter,
 * qualifier or line-break string. Exporting checks the target path, asks before overwriting an
 * existing file, resolves the movies to export and hands everything to a TextExporter run through
 * a ProgressWorker. The chosen fields are saved by the Fields dialog straight away and read back
 * from configuration at export time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.IO;

using MPMovieCatalog.Configuration;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Service;
using MPMovieCatalog.Util;
using MPMovieCatalog.Forms;

namespace MPMovieCatalog.Export.Forms
{
  public partial class TextExportForm : Form
  {
    /// <summary>
    /// The order in which the constructor adds buttons fixes each index, so reordering them changes
    /// what saved settings mean and which string the switches in exportButton_Click pick.
    /// </summary>
    List<RadioButton> m_moviesButtonGroup = new List<RadioButton>();
    List<RadioButton> m_delimiterButtonGroup = new List<RadioButton>();
    List<RadioButton> m_qualifierButtonGroup = new List<RadioButton>();
    List<RadioButton> m_lineBreaksButtonGroup = new List<RadioButton>();

    public TextExportForm()
    {
      InitializeComponent();
      // UpdateUI only sets captions, so it does not depend on the groups being filled; the movie
      // captions it sets are later replaced in the Load handler with versions that include counts.
      UpdateUI();

      m_moviesButtonGroup.Add(allMoviesRadioButton);
      m_moviesButtonGroup.Add(selectedMoviesRadioButton);
      m_delimiterButtonGroup.Add(semicolonRadioButton);
      m_delimiterButtonGroup.Add(commaRadioButton);
      m_delimiterButtonGroup.Add(tabRadioButton);
      m_delimiterButtonGroup.Add(spaceRadioButton);
      m_qualifierButtonGroup.Add(doubleQuoteRadioButton);
      m_qualifierButtonGroup.Add(singleQuoteRadioButton);
      m_qualifierButtonGroup.Add(noneRadioButton);
      m_lineBreaksButtonGroup.Add(replaceSpaceRadioButton);
      m_lineBreaksButtonGroup.Add(replaceNewLineRadioButton);
      m_lineBreaksButtonGroup.Add(replaceNoneRadioButton);
    }

    /// <summary>
    /// Items are cast to MovieInfo during export; null is shown as a count of 0.
    /// </summary>
    public ArrayList SelectedMovies { get; set; }
    public long AllMoviesCount { get; set; }

    private void TextExportForm_Load(object sender, EventArgs e)
    {
      ConfigurationWrapper config = new ConfigurationWrapper();
      fileTextBox.Text = config.TextExportSection.FileName;
      fieldNamesCheckBox.Checked = config.TextExportSection.IsFieldNamesIncluded;
      // Out-of-range stored values are ignored, so the designer defaults stay in place, for
      // example All movies stays checked.
      SetSelectedIndex(m_moviesButtonGroup, config.TextExportSection.Movies);
      SetSelectedIndex(m_delimiterButtonGroup, config.TextExportSection.Delimiter);
      SetSelectedIndex(m_qualifierButtonGroup, config.TextExportSection.Qualifier);
      SetSelectedIndex(m_lineBreaksButtonGroup, config.TextExportSection.LineBreaks);

      // The resource strings are format patterns that take the movie counts, replacing the plain
      // captions set by UpdateUI.
      allMoviesRadioButton.Text = String.Format(ResourceUtils.GetString("export", 1), AllMoviesCount);
      selectedMoviesRadioButton.Text = String.Format(ResourceUtils.GetString("export", 2), SelectedMovies == null ? 0 : SelectedMovies.Count);

      EncodingInfo[] encodings = Encoding.GetEncodings();
      // Sorting by DisplayName makes the drop-down list alphabetical.
      Array.Sort<EncodingInfo>(encodings, new Comparison<EncodingInfo>(CompareEncodingInfo));

      encodingComboBox.DataSource = encodings;
      encodingComboBox.DisplayMember = "DisplayName";
                  
      // If no encoding name matches the saved one, the combo box keeps the selection that data
      // binding gave it.
      string selectedEncoding = config.TextExportSection.Encoding;
      foreach (EncodingInfo encodingInfo in encodings)
      {
        if (encodingInfo.Name == selectedEncoding)
        {
          encodingComboBox.SelectedItem = encodingInfo;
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
    /// Fields are written to configuration as soon as the Fields dialog returns OK, whether or not
    /// an export follows.
    /// </summary>
    private void fieldsButton_Click(object sender, EventArgs e)
    {
      using (FieldsForm fieldsForm = new FieldsForm())
      {
        ConfigurationWrapper config = new ConfigurationWrapper();
        fieldsForm.SelectedFields = config.TextExportSection.Fields;
        if (fieldsForm.ShowDialog(this) == DialogResult.OK)
        {
          config.TextExportSection.Fields = fieldsForm.SelectedFields;
          config.SaveConfiguration();
        }
      }
    }

    /// <summary>
    /// Runs on every close, including Cancel and after a finished export, so the current choices
    /// are always persisted.
    /// </summary>
    private void TextExportForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      ConfigurationWrapper config = new ConfigurationWrapper();
      config.TextExportSection.FileName = fileTextBox.Text;
      config.TextExportSection.Encoding = ((EncodingInfo)encodingComboBox.SelectedItem).Name;
      config.TextExportSection.IsFieldNamesIncluded = fieldNamesCheckBox.Checked;
      config.TextExportSection.Movies = GetSelectedIndex(m_moviesButtonGroup);
      config.TextExportSection.Delimiter = GetSelectedIndex(m_delimiterButtonGroup);
      config.TextExportSection.Qualifier = GetSelectedIndex(m_qualifierButtonGroup);
      config.TextExportSection.LineBreaks = GetSelectedIndex(m_lineBreaksButtonGroup);
      config.SaveConfiguration();
    }

    /// <summary>
    /// For example, index 2 on the delimiter group checks the TAB button, while -1 or 4 leaves the
    /// group unchanged.
    /// </summary>
    private void SetSelectedIndex(List<RadioButton> buttonGroup, int index)
    {
      if (index >= 0 && index < buttonGroup.Count)
      {
        buttonGroup[index].Checked = true;
      }
    }

    /// <summary>
    /// Returns the position of the checked button, or -1 when none is checked; for example, with
    /// Comma checked the delimiter group gives 1.
    /// </summary>
    private int GetSelectedIndex(List<RadioButton> buttonGroup)
    {
      int index = -1;
      foreach (RadioButton button in buttonGroup)
      {
        if (button.Checked)
        {
          index = buttonGroup.IndexOf(button);
        }
      }

      return index;
    }

    private void exportButton_Click(object sender, EventArgs e)
    {
      // A missing path stops the export and puts focus back on the path box.
      if (String.IsNullOrEmpty(fileTextBox.Text))
      {
        MessageBox.Show(this, ResourceUtils.GetString("export", 8), ResourceUtils.GetString("common", 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        fileTextBox.Focus();
        return;
      }
      else if (File.Exists(fileTextBox.Text) && MessageBox.Show(this, String.Format(ResourceUtils.GetString("export", 9), fileTextBox.Text), ResourceUtils.GetString("common", 1), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
      {
        // The user declined to overwrite the existing file.
        return;
      }

      // get movies to export
      ArrayList ids = null;
      // When All movies is chosen, ids stays null and is passed on as it is.
      if (selectedMoviesRadioButton.Checked)
      {
        ids = new ArrayList();
        if (SelectedMovies != null && SelectedMovies.Count > 0)
        {
          foreach (MovieInfo selectedMovie in SelectedMovies)
          { 
            ids.Add(selectedMovie.Id);
          }
        }
        else
        {
          // With nothing selected, the list holds the single id 0 so that it is never empty.
          ids.Add(0L);
      }
      }

      ArrayList movies = MovieServiceFactory.getMovieService().FindMovieInfoByIds(ids);
      string delimiter = "";

      // If no delimiter button is checked, the index is -1, no case matches and the delimiter
      // stays empty.
      switch (GetSelectedIndex(m_delimiterButtonGroup))
      {
        case 0:  
          delimiter = ";";
          break;
        case 1:  
          delimiter = ",";
          break;
        case 2:  
          delimiter = "\t";
          break;
        case 3:  
          delimiter = " ";
          break;
      }
      
      string qualifier = "";

      switch (GetSelectedIndex(m_qualifierButtonGroup))
      {
        case 0:  
          qualifier = "\"";
          break;
        case 1:  
          qualifier = "'";
          break;
        case 2:  
          qualifier = "";
          break;
      }
      
      string lineBreaks = "";

      switch (GetSelectedIndex(m_lineBreaksButtonGroup))
      {
        case 0:
          lineBreaks = " ";
          break;
        case 1:
          // This is the literal two-character text backslash and n, not a newline character.
          lineBreaks = "\\n";
          break;
        case 2:
          lineBreaks = "";
          break;
      }

      // A new wrapper is created so that the field list saved by fieldsButton_Click is the one
      // read here.
      ConfigurationWrapper config = new ConfigurationWrapper();

      TextExporter exporter = new TextExporter(movies, fileTextBox.Text,
        ((EncodingInfo)encodingComboBox.SelectedItem).Name,
        fieldNamesCheckBox.Checked, delimiter, qualifier, lineBreaks, 
        config.TextExportSection.Fields);

      using (ProgressWorker worker = new ProgressWorker(exporter))
      {
        worker.Start();
      }

      // Closing here raises FormClosing, which saves the settings used for this export.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void UpdateUI()
    {
      // Captions come from the textExport and export resource tables by index and replace the
      // designer texts.
      Text = ResourceUtils.GetString("textExport", 0);
      fileLabel.Text = ResourceUtils.GetString("textExport", 1);
      browseButton.Text = ResourceUtils.GetString("textExport", 2);
      fieldNamesCheckBox.Text = ResourceUtils.GetString("textExport", 3);
      delimiterGroupBox.Text = ResourceUtils.GetString("textExport", 4);
      semicolonRadioButton.Text = ResourceUtils.GetString("textExport", 5);
      commaRadioButton.Text = ResourceUtils.GetString("textExport", 6);
      tabRadioButton.Text = ResourceUtils.GetString("textExport", 7);
      spaceRadioButton.Text = ResourceUtils.GetString("textExport", 8);
      textQualifierGroupBox.Text = ResourceUtils.GetString("textExport", 9);
      doubleQuoteRadioButton.Text = ResourceUtils.GetString("textExport", 10);
      singleQuoteRadioButton.Text = ResourceUtils.GetString("textExport", 11);
      noneRadioButton.Text = ResourceUtils.GetString("textExport", 12);
      lineBreaksGroupBox.Text = ResourceUtils.GetString("textExport", 13);
      replaceSpaceRadioButton.Text = ResourceUtils.GetString("textExport", 14);
      replaceNewLineRadioButton.Text = ResourceUtils.GetString("textExport", 15);
      replaceNoneRadioButton.Text = ResourceUtils.GetString("textExport", 16);
      fieldsButton.Text = ResourceUtils.GetString("textExport", 17);
      encodingLabel.Text = ResourceUtils.GetString("textExport", 19);
      
      moviesGroupBox.Text = ResourceUtils.GetString("export", 0);
      allMoviesRadioButton.Text = ResourceUtils.GetString("export", 1);
      selectedMoviesRadioButton.Text = ResourceUtils.GetString("export", 2);
      exportButton.Text = ResourceUtils.GetString("export", 3);
      cancelButton.Text = ResourceUtils.GetString("export", 4);
    }
    
    /// <summary>
    /// Uses culture-sensitive string CompareTo on DisplayName, so the sort order follows the
    /// current culture.
    /// </summary>
    public int CompareEncodingInfo(EncodingInfo x, EncodingInfo y)
    {
      return x.DisplayName.CompareTo(y.DisplayName);
    }
  }
}
