/*
 * Collects the options for exporting the movie catalog to HTML, stores them in the application
 * configuration, and starts the export. The constructor builds the controls, applies localized
 * texts and puts related radio buttons into ordered lists, so each choice can be stored as a
 * position in its list. Load fills the font list and restores every control from
 * ConfigurationWrapper. Export checks the destination, loads the movies, then either builds an
 * index template from the CSS and XSL files with the custom options or takes the chosen template,
 * and hands everything to HtmlExporter through a ProgressWorker. FormClosing writes the control
 * state back whether the dialog closes after an export or is cancelled.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using MPMovieCatalog.Configuration;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Service;
using MPMovieCatalog.Util;
using MPMovieCatalog.Forms;

using log4net;

namespace MPMovieCatalog.Export.Forms
{
	public class HTMLExportForm : Form
	{
		/// <summary>
		/// Logger used only when the exported index page cannot be opened.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(typeof(HTMLExportForm));

		/// <summary>
		/// Each group's list order defines the integer saved in the configuration, so reordering a
		/// list changes the meaning of values already saved.
		/// </summary>
		private List<RadioButton> m_moviesButtonGroup = new List<RadioButton>();
		/// <summary>
		/// Order is single, first letter, paged; the selected position is cast straight to
		/// HtmlListType in exportButton_Click and compared with HtmlListType.Paged in Load, so it
		/// must match that enum's values.
		/// </summary>
		private List<RadioButton> m_listTypeButtonGroup = new List<RadioButton>();
		/// <summary>
		/// Position 0 is Customize and position 1 is Select.
		/// </summary>
		private List<RadioButton> m_indexTypeButtonGroup = new List<RadioButton>();
		private List<RadioButton> m_customLayoutTypeButtonGroup = new List<RadioButton>();

		/// <summary>
		/// Maps each installed family name to its FontFamily, filled in Load, so the owner-drawn
		/// font list can render each entry in its own font.
		/// </summary>
		private Dictionary<string, FontFamily> families = new Dictionary<string,FontFamily>();
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button exportButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage generalTabPage;
		private System.Windows.Forms.GroupBox listTypeGroupBox;
		private System.Windows.Forms.RadioButton pagedListRadioButton;
		private System.Windows.Forms.RadioButton firstLetterRadioButton;
		private System.Windows.Forms.RadioButton singleListRadioButton;
		private System.Windows.Forms.GroupBox destinationGroupBox;
		private System.Windows.Forms.CheckBox overwriteCheckBox;
		private System.Windows.Forms.Label indexFilenameLabel;
		private System.Windows.Forms.TextBox indexFileNameTextBox;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.Label folderLabel;
		private System.Windows.Forms.TextBox folderTextBox;
		private System.Windows.Forms.GroupBox moviesGroupBox;
		private System.Windows.Forms.RadioButton selectedMoviesRadioButton;
		private System.Windows.Forms.RadioButton allMoviesRadioButton;
		private System.Windows.Forms.TabPage indexTemplateTabPage;
		private System.Windows.Forms.TabPage detailsTemplateTabPage;
		private System.Windows.Forms.ComboBox indexTemplateComboBox;
		private System.Windows.Forms.GroupBox customizeIndexTemplateGroupBox;
		private System.Windows.Forms.RadioButton selectIndexTemplateRadioButton;
		private System.Windows.Forms.RadioButton customizeIndexTemplateRadioButton;
		private System.Windows.Forms.CheckBox createDetailsCheckBox;
		private System.Windows.Forms.ComboBox detailsTemplateComboBox;
		private System.Windows.Forms.Label selectDetailTemplateLabel;
		private System.Windows.Forms.CheckBox openIndexPageCheckBox;
		private TextBox indexTitleTextBox;
		private Label indexTitleLabel;
		private Label itemsPerPageLabel;
		private NumericUpDown itemsPerPageUpDown;
		private Label fontSizeLabel;
		private NumericUpDown fontSizeUpDown;
		private ComboBox fontComboBox;
		private Label fontLabel;
		private Label fontColorLabel;
		private Panel fontColorPanel;
		private Button fontColorButton;
		private Label backColorLabel;
		private Panel backColorPanel;
		private Button backColorButton;
		private ColorDialog colorDialog;
		private CheckBox includeCreationDateCheckBox;
		private NumericUpDown thumbSizeUpDown;
		private Label thumbSizeLabel;
		private GroupBox customThumbLayoutGroupBox;
		private GroupBox customListLayoutGroupBox;
		private RadioButton customThumbLayoutRadioButton;
		private RadioButton customListLayoutRadioButton;
		private Label thumbSizeLabel2;
		private Button fieldsButton;
		private CheckBox thumbCheckBox;
		private CheckBox shadingCheckBox;
		private CheckBox showDescriptionCheckBox;
		private Label thumbBackgroundLabel;
		private Panel thumbBackgroundPanel;
		private Button thumbBackgroundButton;
		private NumericUpDown columnsUpDown;
		private Label columnsCountLabel;

		public HTMLExportForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Mono's NumericUpDown draws no text when it is right-aligned.
			if (Type.GetType("Mono.Runtime") != null) fontSizeUpDown.TextAlign = HorizontalAlignment.Left;
			
			// Sets every caption from resources before the groups are built; the two movie
			// captions are overwritten again in Load with counts.
			UpdateUI();

			// The order added here is the stored order for each group, as used by SetSelectedIndex
			// and GetSelectedIndex.
			m_moviesButtonGroup.Add(allMoviesRadioButton);
			m_moviesButtonGroup.Add(selectedMoviesRadioButton);

			m_listTypeButtonGroup.Add(singleListRadioButton);
			m_listTypeButtonGroup.Add(firstLetterRadioButton);
			m_listTypeButtonGroup.Add(pagedListRadioButton);

			m_indexTypeButtonGroup.Add(customizeIndexTemplateRadioButton);
			m_indexTypeButtonGroup.Add(selectIndexTemplateRadioButton);

			m_customLayoutTypeButtonGroup.Add(customListLayoutRadioButton);
			m_customLayoutTypeButtonGroup.Add(customThumbLayoutRadioButton);
		}

		#region public properties

		/// <summary>
		/// Set by the caller before the dialog is shown; its items must be MovieInfo, because the
		/// export loop casts them. A null value is shown as a count of 0.
		/// </summary>
		public ArrayList SelectedMovies { get; set; }

		/// <summary>
		/// Used only to build the caption of the All movies option.
		/// </summary>
		public long AllMoviesCount { get; set; }
		
		#endregion

		#region private event handlers

		private void HTMLExportForm_Load(object sender, EventArgs e)
		{
			// The font names must be in the list before the saved font name is selected further
			// down.
			foreach (FontFamily family in FontFamily.Families)
			{
				fontComboBox.Items.Add(family.Name);
				families[family.Name] = family;
			}
			
			ConfigurationWrapper config = new ConfigurationWrapper();

			// A stored index outside a group's range leaves the designer default in that group.
			SetSelectedIndex(m_moviesButtonGroup, config.HTMLExportSection.Movies);
			SetSelectedIndex(m_listTypeButtonGroup, config.HTMLExportSection.ListType);
			SetSelectedIndex(m_indexTypeButtonGroup, config.HTMLExportSection.IndexType);
			SetSelectedIndex(m_customLayoutTypeButtonGroup, config.HTMLExportSection.CustomLayoutType);

			// NumericUpDown throws ArgumentOutOfRangeException if this stored value falls outside
			// the Minimum and Maximum set in InitializeComponent, which is 1 to the default 100
			// for this box.
			itemsPerPageUpDown.Value = config.HTMLExportSection.ItemsPerPage;
			// Enabled states are set directly here because CheckedChanged only fires when a value
			// actually changes, and the restored choice may equal the designer default.
			itemsPerPageUpDown.Enabled = config.HTMLExportSection.ListType == (int)HtmlListType.Paged;
			
			folderTextBox.Text = config.HTMLExportSection.Folder;
			indexFileNameTextBox.Text = config.HTMLExportSection.IndexFileName;
			overwriteCheckBox.Checked = config.HTMLExportSection.OverwriteFiles;
			openIndexPageCheckBox.Checked = config.HTMLExportSection.OpenIndexPage;

			indexTitleTextBox.Text = config.HTMLExportSection.IndexTitle;
			customizeIndexTemplateGroupBox.Enabled = customizeIndexTemplateRadioButton.Checked;
			
			fontComboBox.SelectedItem = config.HTMLExportSection.FontName;
			fontSizeUpDown.Value = config.HTMLExportSection.FontSize;
			// Colors are stored as HTML color strings produced by ColorTranslator.ToHtml in
			// FormClosing and are parsed back here.
			fontColorPanel.BackColor = ColorTranslator.FromHtml(config.HTMLExportSection.FontColor);
			backColorPanel.BackColor = ColorTranslator.FromHtml(config.HTMLExportSection.BackColor);
			thumbSizeUpDown.Value = config.HTMLExportSection.ThumbSize;
			includeCreationDateCheckBox.Checked = config.HTMLExportSection.IncludeCreationDate;
			customListLayoutGroupBox.Enabled = customListLayoutRadioButton.Checked;
			shadingCheckBox.Checked = config.HTMLExportSection.ShadingEnabled;
			thumbCheckBox.Checked = config.HTMLExportSection.ShowThumb;
			customThumbLayoutGroupBox.Enabled = customThumbLayoutRadioButton.Checked;
			columnsUpDown.Value = config.HTMLExportSection.ColumnsCount;
			thumbBackgroundPanel.BackColor = ColorTranslator.FromHtml(config.HTMLExportSection.ThumbBackColor);
			showDescriptionCheckBox.Checked = config.HTMLExportSection.ShowDescription;

			indexTemplateComboBox.DataSource = TemplateUtils.FindAllTemplates(TemplateType.ExportIndex, true);
			indexTemplateComboBox.SelectedItem = TemplateUtils.FindTemplateByTypeAndName(TemplateType.ExportIndex, config.HTMLExportSection.IndexTemplate);
			indexTemplateComboBox.Enabled = !customizeIndexTemplateRadioButton.Checked;
			
			createDetailsCheckBox.Checked = config.HTMLExportSection.CreateDetails;
			detailsTemplateComboBox.DataSource = TemplateUtils.FindAllTemplates(TemplateType.ExportDetails, true);
			detailsTemplateComboBox.SelectedItem = TemplateUtils.FindTemplateByTypeAndName(TemplateType.ExportDetails, config.HTMLExportSection.DetailsTemplate);
			detailsTemplateComboBox.Enabled = createDetailsCheckBox.Checked;

			// The resource texts are used as format strings with the count as their argument,
			// replacing the plain captions set by UpdateUI.
			allMoviesRadioButton.Text = string.Format(ResourceUtils.GetString("export", 1), AllMoviesCount);
			selectedMoviesRadioButton.Text = string.Format(ResourceUtils.GetString("export", 2), SelectedMovies == null ? 0 : SelectedMovies.Count);
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{				
				folderTextBox.Text = folderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// The field list is saved to the configuration as soon as the dialog is confirmed, not
		/// when this form closes; the list layout branch of the export reads it back from the
		/// configuration.
		/// </summary>
		private void fieldsButton_Click(object sender, EventArgs e)
		{
			using (FieldsForm form = new FieldsForm())
			{
				ConfigurationWrapper config = new ConfigurationWrapper();
				form.SelectedFields = config.HTMLExportSection.Fields;
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					config.HTMLExportSection.Fields = form.SelectedFields;
					config.SaveConfiguration();
				}
			}
		}

		/// <summary>
		/// Runs on every close, including Cancel and Escape, so the last options are kept even when
		/// nothing was exported.
		/// </summary>
		private void HTMLExportForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			ConfigurationWrapper config = new ConfigurationWrapper();

			config.HTMLExportSection.Movies = this.GetSelectedIndex(m_moviesButtonGroup);
			config.HTMLExportSection.ListType = this.GetSelectedIndex(m_listTypeButtonGroup);
			// The box has no decimal places, so its decimal value prints as a whole number, e.g.
			// 25 becomes "25" and then 25.
			config.HTMLExportSection.ItemsPerPage = int.Parse(itemsPerPageUpDown.Value.ToString());
			config.HTMLExportSection.Folder = folderTextBox.Text;
			config.HTMLExportSection.IndexFileName = indexFileNameTextBox.Text;
			config.HTMLExportSection.OverwriteFiles = overwriteCheckBox.Checked;
			config.HTMLExportSection.OpenIndexPage = openIndexPageCheckBox.Checked;
			config.HTMLExportSection.IndexTitle = indexTitleTextBox.Text;
			config.HTMLExportSection.IndexType = this.GetSelectedIndex(m_indexTypeButtonGroup);

			// The font and both template names are written only when something is selected, so an
			// empty selection keeps the previously saved value.
			if (fontComboBox.SelectedItem != null)
			{
				config.HTMLExportSection.FontName = fontComboBox.SelectedItem as string;
			}
			
			config.HTMLExportSection.FontSize = fontSizeUpDown.Value;
			config.HTMLExportSection.FontColor = ColorTranslator.ToHtml(fontColorPanel.BackColor);
			config.HTMLExportSection.BackColor = ColorTranslator.ToHtml(backColorPanel.BackColor);
			config.HTMLExportSection.ThumbSize = thumbSizeUpDown.Value;
			config.HTMLExportSection.IncludeCreationDate = includeCreationDateCheckBox.Checked;
			config.HTMLExportSection.CustomLayoutType = this.GetSelectedIndex(m_customLayoutTypeButtonGroup);
			config.HTMLExportSection.ShadingEnabled = shadingCheckBox.Checked;
			config.HTMLExportSection.ShowThumb = thumbCheckBox.Checked;
			config.HTMLExportSection.ColumnsCount = columnsUpDown.Value;
			config.HTMLExportSection.ThumbBackColor = ColorTranslator.ToHtml(thumbBackgroundPanel.BackColor);
			config.HTMLExportSection.ShowDescription = showDescriptionCheckBox.Checked;
			if (indexTemplateComboBox.SelectedItem != null)
			{
				config.HTMLExportSection.IndexTemplate = ((Template)indexTemplateComboBox.SelectedItem).Name;
			}
			config.HTMLExportSection.CreateDetails = createDetailsCheckBox.Checked;
			if (detailsTemplateComboBox.SelectedItem != null)
			{
				config.HTMLExportSection.DetailsTemplate = ((Template)detailsTemplateComboBox.SelectedItem).Name;
			}
			
			config.SaveConfiguration();
		}

		/// <summary>
		/// Sets every button in the group so that only the one at index is checked; a saved -1 or
		/// an index past the end changes nothing.
		/// </summary>
		private void SetSelectedIndex(List<RadioButton> buttonGroup, int index)
		{
			if (index >= 0 && index < buttonGroup.Count)
			{								
				for (int i = 0; i < buttonGroup.Count; i++)
				{
					buttonGroup[i].Checked = i == index;
				}
			}
		}

		/// <summary>
		/// Returns the list position of the checked button, or -1 when none is checked; if several
		/// are checked, the last one wins. For example, with firstLetterRadioButton checked the
		/// list type group gives 1.
		/// </summary>
		private int GetSelectedIndex(List<RadioButton> buttonGroup)
		{
			int selectedIndex = -1;
			foreach (RadioButton optionButton in buttonGroup)
			{
				if (optionButton.Checked)
				{
					selectedIndex = buttonGroup.IndexOf(optionButton);
				}
			}

			return selectedIndex;
		}
		
		private void exportButton_Click(object sender, EventArgs e)
		{
			// The destination folder is the only input validated before exporting.
			if (string.IsNullOrEmpty(folderTextBox.Text))
			{
				MessageBox.Show(this, ResourceUtils.GetString("export", 8),
					ResourceUtils.GetString("common", 3),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				folderTextBox.Focus();
				return;
			}

			// Stays null when All movies is chosen; for Selected movies it holds the Id of each
			// MovieInfo in SelectedMovies.
			ArrayList movieIds = null;
			if (selectedMoviesRadioButton.Checked)
			{
				movieIds = new ArrayList();
				if (SelectedMovies != null && SelectedMovies.Count > 0)
				{
					foreach (MovieInfo movieInfo in SelectedMovies)
					{
						movieIds.Add(movieInfo.Id);
					}
				}
				else
				{
					// Create a dummy ID that doesn't exist and will not return any items
					// This prevents the service returning all when nothing is selected
					movieIds.Add(0L);
				}
			}
			
			ArrayList movies = MovieServiceFactory.getMovieService().FindMovieInfoByIds(movieIds);

			Template template = null;
			// 200 is the thumbnail width used when a ready-made template is selected; the
			// customized layouts use the value from the up-down box instead.
			int thumbnailSize = 200;
			// Stays null for a ready-made template, so the exporter gets no extra settings in that
			// case.
			Dictionary<string, object> settings = null;

			if (customizeIndexTemplateRadioButton.Checked)
			{				
				thumbnailSize = (int)thumbSizeUpDown.Value;
				
				settings = new Dictionary<string, object>();
				settings.Add("includeCreationDate", includeCreationDateCheckBox.Checked);
				
				Dictionary<string, string> cssParams = new Dictionary<string, string>();
				// These keys are the placeholders replaced in the CSS template; the font is an
				// empty string when no font is selected.
				cssParams.Add("FONTNAME", fontComboBox.SelectedItem == null ? string.Empty : fontComboBox.SelectedItem.ToString());
				cssParams.Add("FONTSIZE", fontSizeUpDown.Value.ToString());
				cssParams.Add("FONTCOLOR", ColorTranslator.ToHtml(fontColorPanel.BackColor));
				cssParams.Add("BGCOLOR", ColorTranslator.ToHtml(backColorPanel.BackColor));
				
				// The thumbnail layout embeds the filled CSS into the XSL through EXPORTSTYLE, so
				// the stylesheet ends up inside the template text itself.
				if (customThumbLayoutRadioButton.Checked)
				{
					cssParams.Add("THUMBBGCOLOR", ColorTranslator.ToHtml(thumbBackgroundPanel.BackColor));
					string stylesheetContents = TemplateUtils.PrepareTemplate("exportthumbindex_template.css", cssParams);
					
					Dictionary<string, string> xslParams = new Dictionary<string, string>();
					xslParams.Add("EXPORTSTYLE", stylesheetContents);
					string xslContents = TemplateUtils.PrepareTemplate("exportthumbindex_template.xsl", xslParams);
					template = new Template(xslContents);
					
					// The column count is passed as the NumericUpDown decimal value, not as an
					// int.
					settings.Add("indexTableCols", columnsUpDown.Value);
					settings.Add("thumbShowCaption", showDescriptionCheckBox.Checked);
				}
				else
				{
					// The list layout writes one header line and one value line for each
					// configured field, in configuration order; two fields give two lines in
					// HEADERDATA and two in BODYDATA.
					string stylesheetContents = TemplateUtils.PrepareTemplate("exportindex_template.css", cssParams);
										
					StringBuilder headerData = new StringBuilder();
					StringBuilder bodyData = new StringBuilder();

					ConfigurationWrapper config = new ConfigurationWrapper();
					foreach (Field field in config.HTMLExportSection.Fields)
					{
						 headerData.AppendLine(field.TemplateHeader);
						 bodyData.AppendLine(field.TemplateValue);
					}

					Dictionary<string, string> xslParams = new Dictionary<string, string>();
					xslParams.Add("EXPORTSTYLE", stylesheetContents);
					xslParams.Add("HEADERDATA", headerData.ToString());
					xslParams.Add("BODYDATA", bodyData.ToString());

					string xslContents = TemplateUtils.PrepareTemplate("exportindex_template.xsl", xslParams);
					template = new Template(xslContents);

					settings.Add("thumbnails", thumbCheckBox.Checked);
					settings.Add("shading", shadingCheckBox.Checked);
				}
			}
			else
			{
				// Null when the combo box has no selection.
				template = indexTemplateComboBox.SelectedItem as Template;
			}
					
			// Execute the export job
			HtmlExporter exporter = new HtmlExporter(movies,
					(HtmlListType)GetSelectedIndex(m_listTypeButtonGroup),
					(int)itemsPerPageUpDown.Value,
					folderTextBox.Text,
			        indexFileNameTextBox.Text,
					overwriteCheckBox.Checked,
					indexTitleTextBox.Text,
					template,
					createDetailsCheckBox.Checked ? detailsTemplateComboBox.SelectedItem as Template : null,
					thumbnailSize,
					settings);
			
			// The worker runs the exporter and is disposed when the using block ends, before the
			// index page is opened.
			using (ProgressWorker worker = new ProgressWorker(exporter))
			{
				worker.Start();
			}

			if (openIndexPageCheckBox.Checked)
			{
				// show index page in default browser
				string fullPath = folderTextBox.Text + "\\" + indexFileNameTextBox.Text;
				// The path is the folder and file name joined with a backslash, e.g. C:\out and
				// index.html give C:\out\index.html. Process.Start opens it with its associated
				// program, and any failure is only logged, so the dialog still closes.
				try
				{
					System.Diagnostics.Process.Start(fullPath);
				}
				catch (System.Exception exc)
				{
					log.Error(string.Format("Error opening file: {0}, message: {1}", fullPath, exc.Message), exc);
				}
			}

			// Closing here raises FormClosing, which saves the options used for this export.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		#endregion private event handlers
		
		#region private methods

		/// <summary>
		/// Each caption comes from a resource section and index pair; the designer texts in
		/// InitializeComponent are replaced by these.
		/// </summary>
		private void UpdateUI()
		{
			this.Text = ResourceUtils.GetString("htmlExport", 0);
			
			generalTabPage.Text = ResourceUtils.GetString("htmlExport", 1);
			listTypeGroupBox.Text = ResourceUtils.GetString("htmlExport", 2);
			singleListRadioButton.Text = ResourceUtils.GetString("htmlExport", 3);
			firstLetterRadioButton.Text = ResourceUtils.GetString("htmlExport", 4);
			pagedListRadioButton.Text = ResourceUtils.GetString("htmlExport", 5);
			itemsPerPageLabel.Text = ResourceUtils.GetString("htmlExport", 6);
			destinationGroupBox.Text = ResourceUtils.GetString("htmlExport", 7);
			folderLabel.Text = ResourceUtils.GetString("htmlExport", 8);
			browseButton.Text = ResourceUtils.GetString("htmlExport", 9);
			indexFilenameLabel.Text = ResourceUtils.GetString("htmlExport", 10);
			overwriteCheckBox.Text = ResourceUtils.GetString("htmlExport", 11);
			openIndexPageCheckBox.Text = ResourceUtils.GetString("htmlExport", 12);
			indexTemplateTabPage.Text = ResourceUtils.GetString("htmlExport", 13);
			indexTitleLabel.Text = ResourceUtils.GetString("htmlExport", 14);
			customizeIndexTemplateRadioButton.Text = ResourceUtils.GetString("htmlExport", 15);
			fontLabel.Text = ResourceUtils.GetString("htmlExport", 16);
			fontSizeLabel.Text = ResourceUtils.GetString("htmlExport", 17);
			fontColorLabel.Text = ResourceUtils.GetString("htmlExport", 18);
			backColorLabel.Text = ResourceUtils.GetString("htmlExport", 19);
			thumbSizeLabel.Text = ResourceUtils.GetString("htmlExport", 20);
			thumbSizeLabel2.Text = ResourceUtils.GetString("htmlExport", 21);
			includeCreationDateCheckBox.Text = ResourceUtils.GetString("htmlExport", 22);
			customListLayoutRadioButton.Text = ResourceUtils.GetString("htmlExport", 23);
			shadingCheckBox.Text = ResourceUtils.GetString("htmlExport", 24);
			thumbCheckBox.Text = ResourceUtils.GetString("htmlExport", 25);
			fieldsButton.Text = ResourceUtils.GetString("htmlExport", 26);
			customThumbLayoutRadioButton.Text = ResourceUtils.GetString("htmlExport", 27);
			columnsCountLabel.Text = ResourceUtils.GetString("htmlExport", 28);
			thumbBackgroundLabel.Text = ResourceUtils.GetString("htmlExport", 29);
			showDescriptionCheckBox.Text = ResourceUtils.GetString("htmlExport", 30);
			selectIndexTemplateRadioButton.Text = ResourceUtils.GetString("htmlExport", 31);
			detailsTemplateTabPage.Text = ResourceUtils.GetString("htmlExport", 32);
			createDetailsCheckBox.Text = ResourceUtils.GetString("htmlExport", 33);
			selectDetailTemplateLabel.Text = ResourceUtils.GetString("htmlExport", 34);
			moviesGroupBox.Text = ResourceUtils.GetString("export", 0);
			allMoviesRadioButton.Text = ResourceUtils.GetString("export", 1);
			selectedMoviesRadioButton.Text = ResourceUtils.GetString("export", 2);
			exportButton.Text = ResourceUtils.GetString("export", 3);
			cancelButton.Text = ResourceUtils.GetString("export", 4);
		}

		#endregion

		/// <summary>
		/// Only one of the two index template sources can be edited at a time: the custom options
		/// or the template list.
		/// </summary>
		private void customizeIndexTemplateRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			customizeIndexTemplateGroupBox.Enabled = customizeIndexTemplateRadioButton.Checked;
			indexTemplateComboBox.Enabled = !customizeIndexTemplateRadioButton.Checked;
		}

		/// <summary>
		/// The details template can be chosen only when details pages are created; otherwise the
		/// exporter receives null for it.
		/// </summary>
		private void createDetailsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			detailsTemplateComboBox.Enabled = createDetailsCheckBox.Checked;
		}

		/// <summary>
		/// Items per page only matters for the paged list type.
		/// </summary>
		private void pagedListRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			itemsPerPageUpDown.Enabled = pagedListRadioButton.Checked;
		}

		/// <summary>
		/// The combo box is owner drawn, so every item is painted by Utils.DrawFontItem using the
		/// families map.
		/// </summary>
		private void fontComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			Utils.DrawFontItem(families, fontComboBox, e);
		}

		/// <summary>
		/// The shared color dialog starts from the current panel color; the panel's BackColor holds
		/// the choice that export and FormClosing read.
		/// </summary>
		private void fontColorButton_Click(object sender, EventArgs e)
		{
			colorDialog.Color = fontColorPanel.BackColor;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				fontColorPanel.BackColor = colorDialog.Color;
			}
		}

		private void backColorButton_Click(object sender, EventArgs e)
		{
			colorDialog.Color = backColorPanel.BackColor;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				backColorPanel.BackColor = colorDialog.Color;
			}
		}

		/// <summary>
		/// Only the list layout button has this handler, but both buttons share a container, so
		/// checking Thumbnail layout unchecks List layout and still runs it, switching the two
		/// group boxes.
		/// </summary>
		private void customListLayoutRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			customListLayoutGroupBox.Enabled = customListLayoutRadioButton.Checked;
			customThumbLayoutGroupBox.Enabled = !customListLayoutRadioButton.Checked;
		}

		/// <summary>
		/// Same pattern as the other color buttons, for the thumbnail background color.
		/// </summary>
		private void thumbBackgroundButton_Click(object sender, EventArgs e)
		{
			colorDialog.Color = thumbBackgroundPanel.BackColor;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				thumbBackgroundPanel.BackColor = colorDialog.Color;
			}
		}

		#region Dispose Method

		/// <summary>
		/// Releases the designer's component container before the base form is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer defaults apply whenever a saved value is missing or out of range: All movies,
		/// Customize and List layout are checked, font size is 8 (minimum 1), thumbnail size is 200
		/// and columns is 3 (both with maximum 999). CancelButton makes Escape close the dialog
		/// with Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.exportButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.generalTabPage = new System.Windows.Forms.TabPage();
			this.openIndexPageCheckBox = new System.Windows.Forms.CheckBox();
			this.listTypeGroupBox = new System.Windows.Forms.GroupBox();
			this.itemsPerPageUpDown = new System.Windows.Forms.NumericUpDown();
			this.itemsPerPageLabel = new System.Windows.Forms.Label();
			this.pagedListRadioButton = new System.Windows.Forms.RadioButton();
			this.firstLetterRadioButton = new System.Windows.Forms.RadioButton();
			this.singleListRadioButton = new System.Windows.Forms.RadioButton();
			this.destinationGroupBox = new System.Windows.Forms.GroupBox();
			this.overwriteCheckBox = new System.Windows.Forms.CheckBox();
			this.indexFilenameLabel = new System.Windows.Forms.Label();
			this.indexFileNameTextBox = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.folderLabel = new System.Windows.Forms.Label();
			this.folderTextBox = new System.Windows.Forms.TextBox();
			this.moviesGroupBox = new System.Windows.Forms.GroupBox();
			this.selectedMoviesRadioButton = new System.Windows.Forms.RadioButton();
			this.allMoviesRadioButton = new System.Windows.Forms.RadioButton();
			this.indexTemplateTabPage = new System.Windows.Forms.TabPage();
			this.indexTitleTextBox = new System.Windows.Forms.TextBox();
			this.indexTitleLabel = new System.Windows.Forms.Label();
			this.indexTemplateComboBox = new System.Windows.Forms.ComboBox();
			this.customizeIndexTemplateGroupBox = new System.Windows.Forms.GroupBox();
			this.customThumbLayoutGroupBox = new System.Windows.Forms.GroupBox();
			this.showDescriptionCheckBox = new System.Windows.Forms.CheckBox();
			this.thumbBackgroundLabel = new System.Windows.Forms.Label();
			this.thumbBackgroundPanel = new System.Windows.Forms.Panel();
			this.thumbBackgroundButton = new System.Windows.Forms.Button();
			this.columnsUpDown = new System.Windows.Forms.NumericUpDown();
			this.columnsCountLabel = new System.Windows.Forms.Label();
			this.customListLayoutGroupBox = new System.Windows.Forms.GroupBox();
			this.fieldsButton = new System.Windows.Forms.Button();
			this.thumbCheckBox = new System.Windows.Forms.CheckBox();
			this.shadingCheckBox = new System.Windows.Forms.CheckBox();
			this.customThumbLayoutRadioButton = new System.Windows.Forms.RadioButton();
			this.customListLayoutRadioButton = new System.Windows.Forms.RadioButton();
			this.thumbSizeLabel2 = new System.Windows.Forms.Label();
			this.thumbSizeUpDown = new System.Windows.Forms.NumericUpDown();
			this.thumbSizeLabel = new System.Windows.Forms.Label();
			this.includeCreationDateCheckBox = new System.Windows.Forms.CheckBox();
			this.backColorLabel = new System.Windows.Forms.Label();
			this.backColorPanel = new System.Windows.Forms.Panel();
			this.backColorButton = new System.Windows.Forms.Button();
			this.fontColorLabel = new System.Windows.Forms.Label();
			this.fontColorPanel = new System.Windows.Forms.Panel();
			this.fontColorButton = new System.Windows.Forms.Button();
			this.fontSizeLabel = new System.Windows.Forms.Label();
			this.fontSizeUpDown = new System.Windows.Forms.NumericUpDown();
			this.fontComboBox = new System.Windows.Forms.ComboBox();
			this.fontLabel = new System.Windows.Forms.Label();
			this.selectIndexTemplateRadioButton = new System.Windows.Forms.RadioButton();
			this.customizeIndexTemplateRadioButton = new System.Windows.Forms.RadioButton();
			this.detailsTemplateTabPage = new System.Windows.Forms.TabPage();
			this.detailsTemplateComboBox = new System.Windows.Forms.ComboBox();
			this.selectDetailTemplateLabel = new System.Windows.Forms.Label();
			this.createDetailsCheckBox = new System.Windows.Forms.CheckBox();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.buttonPanel.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.listTypeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.itemsPerPageUpDown)).BeginInit();
			this.destinationGroupBox.SuspendLayout();
			this.moviesGroupBox.SuspendLayout();
			this.indexTemplateTabPage.SuspendLayout();
			this.customizeIndexTemplateGroupBox.SuspendLayout();
			this.customThumbLayoutGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.columnsUpDown)).BeginInit();
			this.customListLayoutGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.thumbSizeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeUpDown)).BeginInit();
			this.detailsTemplateTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// exportButton
			// 
			this.exportButton.Location = new System.Drawing.Point(8, 8);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(75, 23);
			this.exportButton.TabIndex = 8;
			this.exportButton.Text = "Export";
			this.exportButton.UseVisualStyleBackColor = true;
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(8, 40);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.cancelButton);
			this.buttonPanel.Controls.Add(this.exportButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonPanel.Location = new System.Drawing.Point(503, 0);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(89, 354);
			this.buttonPanel.TabIndex = 11;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.generalTabPage);
			this.tabControl.Controls.Add(this.indexTemplateTabPage);
			this.tabControl.Controls.Add(this.detailsTemplateTabPage);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(503, 354);
			this.tabControl.TabIndex = 12;
			// 
			// generalTabPage
			// 
			this.generalTabPage.Controls.Add(this.openIndexPageCheckBox);
			this.generalTabPage.Controls.Add(this.listTypeGroupBox);
			this.generalTabPage.Controls.Add(this.destinationGroupBox);
			this.generalTabPage.Controls.Add(this.moviesGroupBox);
			this.generalTabPage.Location = new System.Drawing.Point(4, 22);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.generalTabPage.Size = new System.Drawing.Size(495, 328);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "General";
			this.generalTabPage.UseVisualStyleBackColor = true;
			// 
			// openIndexPageCheckBox
			// 
			this.openIndexPageCheckBox.AutoSize = true;
			this.openIndexPageCheckBox.Location = new System.Drawing.Point(8, 264);
			this.openIndexPageCheckBox.Name = "openIndexPageCheckBox";
			this.openIndexPageCheckBox.Size = new System.Drawing.Size(177, 17);
			this.openIndexPageCheckBox.TabIndex = 21;
			this.openIndexPageCheckBox.Text = "Open index page after exporting";
			this.openIndexPageCheckBox.UseVisualStyleBackColor = true;
			// 
			// listTypeGroupBox
			// 
			this.listTypeGroupBox.Controls.Add(this.itemsPerPageUpDown);
			this.listTypeGroupBox.Controls.Add(this.itemsPerPageLabel);
			this.listTypeGroupBox.Controls.Add(this.pagedListRadioButton);
			this.listTypeGroupBox.Controls.Add(this.firstLetterRadioButton);
			this.listTypeGroupBox.Controls.Add(this.singleListRadioButton);
			this.listTypeGroupBox.Location = new System.Drawing.Point(232, 8);
			this.listTypeGroupBox.Name = "listTypeGroupBox";
			this.listTypeGroupBox.Size = new System.Drawing.Size(256, 136);
			this.listTypeGroupBox.TabIndex = 20;
			this.listTypeGroupBox.TabStop = false;
			this.listTypeGroupBox.Text = "List type";
			// 
			// itemsPerPageUpDown
			// 
			this.itemsPerPageUpDown.Location = new System.Drawing.Point(112, 88);
			this.itemsPerPageUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.itemsPerPageUpDown.Name = "itemsPerPageUpDown";
			this.itemsPerPageUpDown.Size = new System.Drawing.Size(48, 20);
			this.itemsPerPageUpDown.TabIndex = 4;
			this.itemsPerPageUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// itemsPerPageLabel
			// 
			this.itemsPerPageLabel.AutoSize = true;
			this.itemsPerPageLabel.Location = new System.Drawing.Point(32, 92);
			this.itemsPerPageLabel.Name = "itemsPerPageLabel";
			this.itemsPerPageLabel.Size = new System.Drawing.Size(77, 13);
			this.itemsPerPageLabel.TabIndex = 3;
			this.itemsPerPageLabel.Text = "Items per page";
			// 
			// pagedListRadioButton
			// 
			this.pagedListRadioButton.AutoSize = true;
			this.pagedListRadioButton.Location = new System.Drawing.Point(8, 72);
			this.pagedListRadioButton.Name = "pagedListRadioButton";
			this.pagedListRadioButton.Size = new System.Drawing.Size(71, 17);
			this.pagedListRadioButton.TabIndex = 2;
			this.pagedListRadioButton.TabStop = true;
			this.pagedListRadioButton.Text = "Paged list";
			this.pagedListRadioButton.UseVisualStyleBackColor = true;
			this.pagedListRadioButton.CheckedChanged += new System.EventHandler(this.pagedListRadioButton_CheckedChanged);
			// 
			// firstLetterRadioButton
			// 
			this.firstLetterRadioButton.AutoSize = true;
			this.firstLetterRadioButton.Location = new System.Drawing.Point(8, 48);
			this.firstLetterRadioButton.Name = "firstLetterRadioButton";
			this.firstLetterRadioButton.Size = new System.Drawing.Size(146, 17);
			this.firstLetterRadioButton.TabIndex = 1;
			this.firstLetterRadioButton.TabStop = true;
			this.firstLetterRadioButton.Text = "Paged by first letter of title";
			this.firstLetterRadioButton.UseVisualStyleBackColor = true;
			// 
			// singleListRadioButton
			// 
			this.singleListRadioButton.AutoSize = true;
			this.singleListRadioButton.Location = new System.Drawing.Point(8, 24);
			this.singleListRadioButton.Name = "singleListRadioButton";
			this.singleListRadioButton.Size = new System.Drawing.Size(92, 17);
			this.singleListRadioButton.TabIndex = 0;
			this.singleListRadioButton.TabStop = true;
			this.singleListRadioButton.Text = "Single long list";
			this.singleListRadioButton.UseVisualStyleBackColor = true;
			// 
			// destinationGroupBox
			// 
			this.destinationGroupBox.Controls.Add(this.overwriteCheckBox);
			this.destinationGroupBox.Controls.Add(this.indexFilenameLabel);
			this.destinationGroupBox.Controls.Add(this.indexFileNameTextBox);
			this.destinationGroupBox.Controls.Add(this.browseButton);
			this.destinationGroupBox.Controls.Add(this.folderLabel);
			this.destinationGroupBox.Controls.Add(this.folderTextBox);
			this.destinationGroupBox.Location = new System.Drawing.Point(8, 152);
			this.destinationGroupBox.Name = "destinationGroupBox";
			this.destinationGroupBox.Size = new System.Drawing.Size(480, 104);
			this.destinationGroupBox.TabIndex = 19;
			this.destinationGroupBox.TabStop = false;
			this.destinationGroupBox.Text = "Destination";
			// 
			// overwriteCheckBox
			// 
			this.overwriteCheckBox.AutoSize = true;
			this.overwriteCheckBox.Location = new System.Drawing.Point(8, 72);
			this.overwriteCheckBox.Name = "overwriteCheckBox";
			this.overwriteCheckBox.Size = new System.Drawing.Size(242, 17);
			this.overwriteCheckBox.TabIndex = 5;
			this.overwriteCheckBox.Text = "Overwrite existing detail pages and image files";
			this.overwriteCheckBox.UseVisualStyleBackColor = true;
			// 
			// indexFilenameLabel
			// 
			this.indexFilenameLabel.AutoSize = true;
			this.indexFilenameLabel.Location = new System.Drawing.Point(360, 24);
			this.indexFilenameLabel.Name = "indexFilenameLabel";
			this.indexFilenameLabel.Size = new System.Drawing.Size(75, 13);
			this.indexFilenameLabel.TabIndex = 4;
			this.indexFilenameLabel.Text = "Index filename";
			// 
			// indexFileNameTextBox
			// 
			this.indexFileNameTextBox.Location = new System.Drawing.Point(360, 40);
			this.indexFileNameTextBox.Name = "indexFileNameTextBox";
			this.indexFileNameTextBox.Size = new System.Drawing.Size(108, 20);
			this.indexFileNameTextBox.TabIndex = 3;
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(280, 39);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(75, 23);
			this.browseButton.TabIndex = 2;
			this.browseButton.Text = "Browse...";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// folderLabel
			// 
			this.folderLabel.AutoSize = true;
			this.folderLabel.Location = new System.Drawing.Point(8, 24);
			this.folderLabel.Name = "folderLabel";
			this.folderLabel.Size = new System.Drawing.Size(36, 13);
			this.folderLabel.TabIndex = 0;
			this.folderLabel.Text = "Folder";
			// 
			// folderTextBox
			// 
			this.folderTextBox.Location = new System.Drawing.Point(8, 40);
			this.folderTextBox.Name = "folderTextBox";
			this.folderTextBox.Size = new System.Drawing.Size(264, 20);
			this.folderTextBox.TabIndex = 1;
			// 
			// moviesGroupBox
			// 
			this.moviesGroupBox.Controls.Add(this.selectedMoviesRadioButton);
			this.moviesGroupBox.Controls.Add(this.allMoviesRadioButton);
			this.moviesGroupBox.Location = new System.Drawing.Point(8, 8);
			this.moviesGroupBox.Name = "moviesGroupBox";
			this.moviesGroupBox.Size = new System.Drawing.Size(216, 136);
			this.moviesGroupBox.TabIndex = 18;
			this.moviesGroupBox.TabStop = false;
			this.moviesGroupBox.Text = "Movies to export";
			// 
			// selectedMoviesRadioButton
			// 
			this.selectedMoviesRadioButton.AutoSize = true;
			this.selectedMoviesRadioButton.Location = new System.Drawing.Point(8, 48);
			this.selectedMoviesRadioButton.Name = "selectedMoviesRadioButton";
			this.selectedMoviesRadioButton.Size = new System.Drawing.Size(103, 17);
			this.selectedMoviesRadioButton.TabIndex = 1;
			this.selectedMoviesRadioButton.Text = "Selected movies";
			this.selectedMoviesRadioButton.UseVisualStyleBackColor = true;
			// 
			// allMoviesRadioButton
			// 
			this.allMoviesRadioButton.AutoSize = true;
			this.allMoviesRadioButton.Checked = true;
			this.allMoviesRadioButton.Location = new System.Drawing.Point(8, 24);
			this.allMoviesRadioButton.Name = "allMoviesRadioButton";
			this.allMoviesRadioButton.Size = new System.Drawing.Size(72, 17);
			this.allMoviesRadioButton.TabIndex = 0;
			this.allMoviesRadioButton.TabStop = true;
			this.allMoviesRadioButton.Text = "All movies";
			this.allMoviesRadioButton.UseVisualStyleBackColor = true;
			// 
			// indexTemplateTabPage
			// 
			this.indexTemplateTabPage.Controls.Add(this.indexTitleTextBox);
			this.indexTemplateTabPage.Controls.Add(this.indexTitleLabel);
			this.indexTemplateTabPage.Controls.Add(this.indexTemplateComboBox);
			this.indexTemplateTabPage.Controls.Add(this.customizeIndexTemplateGroupBox);
			this.indexTemplateTabPage.Controls.Add(this.selectIndexTemplateRadioButton);
			this.indexTemplateTabPage.Controls.Add(this.customizeIndexTemplateRadioButton);
			this.indexTemplateTabPage.Location = new System.Drawing.Point(4, 22);
			this.indexTemplateTabPage.Name = "indexTemplateTabPage";
			this.indexTemplateTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.indexTemplateTabPage.Size = new System.Drawing.Size(495, 328);
			this.indexTemplateTabPage.TabIndex = 1;
			this.indexTemplateTabPage.Text = "Index template";
			this.indexTemplateTabPage.UseVisualStyleBackColor = true;
			// 
			// indexTitleTextBox
			// 
			this.indexTitleTextBox.Location = new System.Drawing.Point(96, 8);
			this.indexTitleTextBox.Name = "indexTitleTextBox";
			this.indexTitleTextBox.Size = new System.Drawing.Size(392, 20);
			this.indexTitleTextBox.TabIndex = 5;
			// 
			// indexTitleLabel
			// 
			this.indexTitleLabel.AutoSize = true;
			this.indexTitleLabel.Location = new System.Drawing.Point(8, 8);
			this.indexTitleLabel.Name = "indexTitleLabel";
			this.indexTitleLabel.Size = new System.Drawing.Size(27, 13);
			this.indexTitleLabel.TabIndex = 4;
			this.indexTitleLabel.Text = "Title";
			// 
			// indexTemplateComboBox
			// 
			this.indexTemplateComboBox.FormattingEnabled = true;
			this.indexTemplateComboBox.Location = new System.Drawing.Point(96, 296);
			this.indexTemplateComboBox.Name = "indexTemplateComboBox";
			this.indexTemplateComboBox.Size = new System.Drawing.Size(392, 21);
			this.indexTemplateComboBox.TabIndex = 3;
			// 
			// customizeIndexTemplateGroupBox
			// 
			this.customizeIndexTemplateGroupBox.Controls.Add(this.customThumbLayoutGroupBox);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.customListLayoutGroupBox);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.customThumbLayoutRadioButton);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.customListLayoutRadioButton);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.thumbSizeLabel2);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.thumbSizeUpDown);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.thumbSizeLabel);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.includeCreationDateCheckBox);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.backColorLabel);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.backColorPanel);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.backColorButton);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.fontColorLabel);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.fontColorPanel);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.fontColorButton);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.fontSizeLabel);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.fontSizeUpDown);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.fontComboBox);
			this.customizeIndexTemplateGroupBox.Controls.Add(this.fontLabel);
			this.customizeIndexTemplateGroupBox.Location = new System.Drawing.Point(96, 32);
			this.customizeIndexTemplateGroupBox.Name = "customizeIndexTemplateGroupBox";
			this.customizeIndexTemplateGroupBox.Size = new System.Drawing.Size(392, 256);
			this.customizeIndexTemplateGroupBox.TabIndex = 2;
			this.customizeIndexTemplateGroupBox.TabStop = false;
			// 
			// customThumbLayoutGroupBox
			// 
			this.customThumbLayoutGroupBox.Controls.Add(this.showDescriptionCheckBox);
			this.customThumbLayoutGroupBox.Controls.Add(this.thumbBackgroundLabel);
			this.customThumbLayoutGroupBox.Controls.Add(this.thumbBackgroundPanel);
			this.customThumbLayoutGroupBox.Controls.Add(this.thumbBackgroundButton);
			this.customThumbLayoutGroupBox.Controls.Add(this.columnsUpDown);
			this.customThumbLayoutGroupBox.Controls.Add(this.columnsCountLabel);
			this.customThumbLayoutGroupBox.Location = new System.Drawing.Point(120, 160);
			this.customThumbLayoutGroupBox.Name = "customThumbLayoutGroupBox";
			this.customThumbLayoutGroupBox.Size = new System.Drawing.Size(264, 88);
			this.customThumbLayoutGroupBox.TabIndex = 27;
			this.customThumbLayoutGroupBox.TabStop = false;
			// 
			// showDescriptionCheckBox
			// 
			this.showDescriptionCheckBox.AutoSize = true;
			this.showDescriptionCheckBox.Location = new System.Drawing.Point(8, 64);
			this.showDescriptionCheckBox.Name = "showDescriptionCheckBox";
			this.showDescriptionCheckBox.Size = new System.Drawing.Size(175, 17);
			this.showDescriptionCheckBox.TabIndex = 23;
			this.showDescriptionCheckBox.Text = "Show description below thumbs";
			this.showDescriptionCheckBox.UseVisualStyleBackColor = true;
			// 
			// thumbBackgroundLabel
			// 
			this.thumbBackgroundLabel.AutoSize = true;
			this.thumbBackgroundLabel.Location = new System.Drawing.Point(64, 16);
			this.thumbBackgroundLabel.Name = "thumbBackgroundLabel";
			this.thumbBackgroundLabel.Size = new System.Drawing.Size(100, 13);
			this.thumbBackgroundLabel.TabIndex = 22;
			this.thumbBackgroundLabel.Text = "Thumb background";
			// 
			// thumbBackgroundPanel
			// 
			this.thumbBackgroundPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
			this.thumbBackgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.thumbBackgroundPanel.Location = new System.Drawing.Point(64, 32);
			this.thumbBackgroundPanel.Name = "thumbBackgroundPanel";
			this.thumbBackgroundPanel.Size = new System.Drawing.Size(32, 20);
			this.thumbBackgroundPanel.TabIndex = 21;
			// 
			// thumbBackgroundButton
			// 
			this.thumbBackgroundButton.Location = new System.Drawing.Point(104, 32);
			this.thumbBackgroundButton.Name = "thumbBackgroundButton";
			this.thumbBackgroundButton.Size = new System.Drawing.Size(24, 20);
			this.thumbBackgroundButton.TabIndex = 20;
			this.thumbBackgroundButton.Text = "...";
			this.thumbBackgroundButton.UseVisualStyleBackColor = true;
			this.thumbBackgroundButton.Click += new System.EventHandler(this.thumbBackgroundButton_Click);
			// 
			// columnsUpDown
			// 
			this.columnsUpDown.Location = new System.Drawing.Point(8, 32);
			this.columnsUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.columnsUpDown.Name = "columnsUpDown";
			this.columnsUpDown.Size = new System.Drawing.Size(48, 20);
			this.columnsUpDown.TabIndex = 1;
			this.columnsUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// columnsCountLabel
			// 
			this.columnsCountLabel.AutoSize = true;
			this.columnsCountLabel.Location = new System.Drawing.Point(8, 16);
			this.columnsCountLabel.Name = "columnsCountLabel";
			this.columnsCountLabel.Size = new System.Drawing.Size(47, 13);
			this.columnsCountLabel.TabIndex = 0;
			this.columnsCountLabel.Text = "Columns";
			// 
			// customListLayoutGroupBox
			// 
			this.customListLayoutGroupBox.Controls.Add(this.fieldsButton);
			this.customListLayoutGroupBox.Controls.Add(this.thumbCheckBox);
			this.customListLayoutGroupBox.Controls.Add(this.shadingCheckBox);
			this.customListLayoutGroupBox.Location = new System.Drawing.Point(120, 88);
			this.customListLayoutGroupBox.Name = "customListLayoutGroupBox";
			this.customListLayoutGroupBox.Size = new System.Drawing.Size(264, 64);
			this.customListLayoutGroupBox.TabIndex = 26;
			this.customListLayoutGroupBox.TabStop = false;
			// 
			// fieldsButton
			// 
			this.fieldsButton.Location = new System.Drawing.Point(184, 32);
			this.fieldsButton.Name = "fieldsButton";
			this.fieldsButton.Size = new System.Drawing.Size(75, 23);
			this.fieldsButton.TabIndex = 16;
			this.fieldsButton.Text = "Fields...";
			this.fieldsButton.UseVisualStyleBackColor = true;
			this.fieldsButton.Click += new System.EventHandler(this.fieldsButton_Click);
			// 
			// thumbCheckBox
			// 
			this.thumbCheckBox.AutoSize = true;
			this.thumbCheckBox.Location = new System.Drawing.Point(8, 40);
			this.thumbCheckBox.Name = "thumbCheckBox";
			this.thumbCheckBox.Size = new System.Drawing.Size(146, 17);
			this.thumbCheckBox.TabIndex = 15;
			this.thumbCheckBox.Text = "Include thumbnail column";
			this.thumbCheckBox.UseVisualStyleBackColor = true;
			// 
			// shadingCheckBox
			// 
			this.shadingCheckBox.AutoSize = true;
			this.shadingCheckBox.Location = new System.Drawing.Point(8, 16);
			this.shadingCheckBox.Name = "shadingCheckBox";
			this.shadingCheckBox.Size = new System.Drawing.Size(119, 17);
			this.shadingCheckBox.TabIndex = 14;
			this.shadingCheckBox.Text = "Enable row shading";
			this.shadingCheckBox.UseVisualStyleBackColor = true;
			// 
			// customThumbLayoutRadioButton
			// 
			this.customThumbLayoutRadioButton.AutoSize = true;
			this.customThumbLayoutRadioButton.Location = new System.Drawing.Point(8, 168);
			this.customThumbLayoutRadioButton.Name = "customThumbLayoutRadioButton";
			this.customThumbLayoutRadioButton.Size = new System.Drawing.Size(105, 17);
			this.customThumbLayoutRadioButton.TabIndex = 25;
			this.customThumbLayoutRadioButton.TabStop = true;
			this.customThumbLayoutRadioButton.Text = "Thumbnail layout";
			this.customThumbLayoutRadioButton.UseVisualStyleBackColor = true;
			// 
			// customListLayoutRadioButton
			// 
			this.customListLayoutRadioButton.AutoSize = true;
			this.customListLayoutRadioButton.Checked = true;
			this.customListLayoutRadioButton.Location = new System.Drawing.Point(8, 96);
			this.customListLayoutRadioButton.Name = "customListLayoutRadioButton";
			this.customListLayoutRadioButton.Size = new System.Drawing.Size(72, 17);
			this.customListLayoutRadioButton.TabIndex = 24;
			this.customListLayoutRadioButton.TabStop = true;
			this.customListLayoutRadioButton.Text = "List layout";
			this.customListLayoutRadioButton.UseVisualStyleBackColor = true;
			this.customListLayoutRadioButton.CheckedChanged += new System.EventHandler(this.customListLayoutRadioButton_CheckedChanged);
			// 
			// thumbSizeLabel2
			// 
			this.thumbSizeLabel2.AutoSize = true;
			this.thumbSizeLabel2.Location = new System.Drawing.Point(168, 68);
			this.thumbSizeLabel2.Name = "thumbSizeLabel2";
			this.thumbSizeLabel2.Size = new System.Drawing.Size(67, 13);
			this.thumbSizeLabel2.TabIndex = 23;
			this.thumbSizeLabel2.Text = "pixels (width)";
			// 
			// thumbSizeUpDown
			// 
			this.thumbSizeUpDown.Location = new System.Drawing.Point(120, 64);
			this.thumbSizeUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.thumbSizeUpDown.Name = "thumbSizeUpDown";
			this.thumbSizeUpDown.Size = new System.Drawing.Size(48, 20);
			this.thumbSizeUpDown.TabIndex = 22;
			this.thumbSizeUpDown.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
			// 
			// thumbSizeLabel
			// 
			this.thumbSizeLabel.AutoSize = true;
			this.thumbSizeLabel.Location = new System.Drawing.Point(8, 68);
			this.thumbSizeLabel.Name = "thumbSizeLabel";
			this.thumbSizeLabel.Size = new System.Drawing.Size(77, 13);
			this.thumbSizeLabel.TabIndex = 21;
			this.thumbSizeLabel.Text = "Thumbnail size";
			// 
			// includeCreationDateCheckBox
			// 
			this.includeCreationDateCheckBox.AutoSize = true;
			this.includeCreationDateCheckBox.Location = new System.Drawing.Point(256, 66);
			this.includeCreationDateCheckBox.Name = "includeCreationDateCheckBox";
			this.includeCreationDateCheckBox.Size = new System.Drawing.Size(126, 17);
			this.includeCreationDateCheckBox.TabIndex = 20;
			this.includeCreationDateCheckBox.Text = "Include creation date";
			this.includeCreationDateCheckBox.UseVisualStyleBackColor = true;
			// 
			// backColorLabel
			// 
			this.backColorLabel.AutoSize = true;
			this.backColorLabel.Location = new System.Drawing.Point(328, 16);
			this.backColorLabel.Name = "backColorLabel";
			this.backColorLabel.Size = new System.Drawing.Size(58, 13);
			this.backColorLabel.TabIndex = 19;
			this.backColorLabel.Text = "Back color";
			// 
			// backColorPanel
			// 
			this.backColorPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(102)))), ((int)(((byte)(136)))));
			this.backColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.backColorPanel.Location = new System.Drawing.Point(328, 32);
			this.backColorPanel.Name = "backColorPanel";
			this.backColorPanel.Size = new System.Drawing.Size(24, 20);
			this.backColorPanel.TabIndex = 18;
			// 
			// backColorButton
			// 
			this.backColorButton.Location = new System.Drawing.Point(360, 32);
			this.backColorButton.Name = "backColorButton";
			this.backColorButton.Size = new System.Drawing.Size(24, 20);
			this.backColorButton.TabIndex = 17;
			this.backColorButton.Text = "...";
			this.backColorButton.UseVisualStyleBackColor = true;
			this.backColorButton.Click += new System.EventHandler(this.backColorButton_Click);
			// 
			// fontColorLabel
			// 
			this.fontColorLabel.AutoSize = true;
			this.fontColorLabel.Location = new System.Drawing.Point(264, 16);
			this.fontColorLabel.Name = "fontColorLabel";
			this.fontColorLabel.Size = new System.Drawing.Size(54, 13);
			this.fontColorLabel.TabIndex = 16;
			this.fontColorLabel.Text = "Text color";
			// 
			// fontColorPanel
			// 
			this.fontColorPanel.BackColor = System.Drawing.Color.Black;
			this.fontColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fontColorPanel.Location = new System.Drawing.Point(264, 32);
			this.fontColorPanel.Name = "fontColorPanel";
			this.fontColorPanel.Size = new System.Drawing.Size(24, 20);
			this.fontColorPanel.TabIndex = 15;
			// 
			// fontColorButton
			// 
			this.fontColorButton.Location = new System.Drawing.Point(296, 32);
			this.fontColorButton.Name = "fontColorButton";
			this.fontColorButton.Size = new System.Drawing.Size(24, 20);
			this.fontColorButton.TabIndex = 14;
			this.fontColorButton.Text = "...";
			this.fontColorButton.UseVisualStyleBackColor = true;
			this.fontColorButton.Click += new System.EventHandler(this.fontColorButton_Click);
			// 
			// fontSizeLabel
			// 
			this.fontSizeLabel.AutoSize = true;
			this.fontSizeLabel.Location = new System.Drawing.Point(208, 16);
			this.fontSizeLabel.Name = "fontSizeLabel";
			this.fontSizeLabel.Size = new System.Drawing.Size(27, 13);
			this.fontSizeLabel.TabIndex = 13;
			this.fontSizeLabel.Text = "Size";
			// 
			// fontSizeUpDown
			// 
			this.fontSizeUpDown.Location = new System.Drawing.Point(208, 32);
			this.fontSizeUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.fontSizeUpDown.Name = "fontSizeUpDown";
			this.fontSizeUpDown.Size = new System.Drawing.Size(48, 20);
			this.fontSizeUpDown.TabIndex = 12;
			this.fontSizeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.fontSizeUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
			// 
			// fontComboBox
			// 
			this.fontComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.fontComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.fontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontComboBox.FormattingEnabled = true;
			this.fontComboBox.Location = new System.Drawing.Point(8, 32);
			this.fontComboBox.Name = "fontComboBox";
			this.fontComboBox.Size = new System.Drawing.Size(192, 21);
			this.fontComboBox.TabIndex = 11;
			this.fontComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.fontComboBox_DrawItem);
			// 
			// fontLabel
			// 
			this.fontLabel.AutoSize = true;
			this.fontLabel.Location = new System.Drawing.Point(8, 16);
			this.fontLabel.Name = "fontLabel";
			this.fontLabel.Size = new System.Drawing.Size(28, 13);
			this.fontLabel.TabIndex = 10;
			this.fontLabel.Text = "Font";
			// 
			// selectIndexTemplateRadioButton
			// 
			this.selectIndexTemplateRadioButton.AutoSize = true;
			this.selectIndexTemplateRadioButton.Location = new System.Drawing.Point(8, 296);
			this.selectIndexTemplateRadioButton.Name = "selectIndexTemplateRadioButton";
			this.selectIndexTemplateRadioButton.Size = new System.Drawing.Size(55, 17);
			this.selectIndexTemplateRadioButton.TabIndex = 1;
			this.selectIndexTemplateRadioButton.Text = "Select";
			this.selectIndexTemplateRadioButton.UseVisualStyleBackColor = true;
			// 
			// customizeIndexTemplateRadioButton
			// 
			this.customizeIndexTemplateRadioButton.AutoSize = true;
			this.customizeIndexTemplateRadioButton.Checked = true;
			this.customizeIndexTemplateRadioButton.Location = new System.Drawing.Point(8, 40);
			this.customizeIndexTemplateRadioButton.Name = "customizeIndexTemplateRadioButton";
			this.customizeIndexTemplateRadioButton.Size = new System.Drawing.Size(73, 17);
			this.customizeIndexTemplateRadioButton.TabIndex = 0;
			this.customizeIndexTemplateRadioButton.TabStop = true;
			this.customizeIndexTemplateRadioButton.Text = "Customize";
			this.customizeIndexTemplateRadioButton.UseVisualStyleBackColor = true;
			this.customizeIndexTemplateRadioButton.CheckedChanged += new System.EventHandler(this.customizeIndexTemplateRadioButton_CheckedChanged);
			// 
			// detailsTemplateTabPage
			// 
			this.detailsTemplateTabPage.Controls.Add(this.detailsTemplateComboBox);
			this.detailsTemplateTabPage.Controls.Add(this.selectDetailTemplateLabel);
			this.detailsTemplateTabPage.Controls.Add(this.createDetailsCheckBox);
			this.detailsTemplateTabPage.Location = new System.Drawing.Point(4, 22);
			this.detailsTemplateTabPage.Name = "detailsTemplateTabPage";
			this.detailsTemplateTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.detailsTemplateTabPage.Size = new System.Drawing.Size(495, 328);
			this.detailsTemplateTabPage.TabIndex = 2;
			this.detailsTemplateTabPage.Text = "Details template";
			this.detailsTemplateTabPage.UseVisualStyleBackColor = true;
			// 
			// detailsTemplateComboBox
			// 
			this.detailsTemplateComboBox.FormattingEnabled = true;
			this.detailsTemplateComboBox.Location = new System.Drawing.Point(64, 32);
			this.detailsTemplateComboBox.Name = "detailsTemplateComboBox";
			this.detailsTemplateComboBox.Size = new System.Drawing.Size(424, 21);
			this.detailsTemplateComboBox.TabIndex = 2;
			// 
			// selectDetailTemplateLabel
			// 
			this.selectDetailTemplateLabel.AutoSize = true;
			this.selectDetailTemplateLabel.Location = new System.Drawing.Point(8, 36);
			this.selectDetailTemplateLabel.Name = "selectDetailTemplateLabel";
			this.selectDetailTemplateLabel.Size = new System.Drawing.Size(51, 13);
			this.selectDetailTemplateLabel.TabIndex = 1;
			this.selectDetailTemplateLabel.Text = "Template";
			// 
			// createDetailsCheckBox
			// 
			this.createDetailsCheckBox.AutoSize = true;
			this.createDetailsCheckBox.Location = new System.Drawing.Point(8, 8);
			this.createDetailsCheckBox.Name = "createDetailsCheckBox";
			this.createDetailsCheckBox.Size = new System.Drawing.Size(122, 17);
			this.createDetailsCheckBox.TabIndex = 0;
			this.createDetailsCheckBox.Text = "Create details pages";
			this.createDetailsCheckBox.UseVisualStyleBackColor = true;
			this.createDetailsCheckBox.CheckedChanged += new System.EventHandler(this.createDetailsCheckBox_CheckedChanged);
			// 
			// HTMLExportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(592, 354);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HTMLExportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Export to HTML";
			this.Load += new System.EventHandler(this.HTMLExportForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HTMLExportForm_FormClosing);
			this.buttonPanel.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.generalTabPage.PerformLayout();
			this.listTypeGroupBox.ResumeLayout(false);
			this.listTypeGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.itemsPerPageUpDown)).EndInit();
			this.destinationGroupBox.ResumeLayout(false);
			this.destinationGroupBox.PerformLayout();
			this.moviesGroupBox.ResumeLayout(false);
			this.moviesGroupBox.PerformLayout();
			this.indexTemplateTabPage.ResumeLayout(false);
			this.indexTemplateTabPage.PerformLayout();
			this.customizeIndexTemplateGroupBox.ResumeLayout(false);
			this.customizeIndexTemplateGroupBox.PerformLayout();
			this.customThumbLayoutGroupBox.ResumeLayout(false);
			this.customThumbLayoutGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.columnsUpDown)).EndInit();
			this.customListLayoutGroupBox.ResumeLayout(false);
			this.customListLayoutGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.thumbSizeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeUpDown)).EndInit();
			this.detailsTemplateTabPage.ResumeLayout(false);
			this.detailsTemplateTabPage.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
