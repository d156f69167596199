/*
 * Builds an HTML movie report in a hidden WebBrowser and, once the page has loaded, opens either
 * the print preview or the print dialog. Movies come from the movie service, either by the
 * selected ids or with no id list when "all movies" is checked. They are rendered with a chosen
 * print template or with a custom XSL built from the configured fields plus CSS filled with the
 * font settings. Report settings are read from the configuration on Load and written back on
 * FormClosing. The field list is saved as soon as the Fields dialog is confirmed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Forms.Grid;
using MPMovieCatalog.Service;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms
{
    public class PrintForm : Form
    {
        private IContainer components = null;

        private Panel buttonPanel;
        private Button previewButton;
        private Button closeButton;
        private Button printButton;
        private GroupBox moviesGroupBox;
        private RadioButton selectedMoviesRadioButton;
        private RadioButton allMoviesRadioButton;
        private ComboBox templateComboBox;
        private GroupBox templateGroupBox;
        private WebBrowser webBrowser;
        private RadioButton selectTemplateRadioButton;
        private RadioButton customizeTemplateRadioButton;
        private GroupBox customizeTemplateGroupBox;
        private TextBox reportTitleTextBox;
        private Label reportTitleLabel;
        private Button fontColorButton;
        private Label fontLabel;
        private ComboBox fontComboBox;
        private Panel fontColorPanel;
        private NumericUpDown fontSizeUpDown;
        private Label fontColorLabel;
        private Label fontSizeLabel;
        private ColorDialog colorDialog;
        private CheckBox thumbCheckBox;
        private CheckBox shadingCheckBox;
        private Button fieldsButton;
        /// <summary>
        /// Delegates that GeneratePrint attaches to webBrowser.DocumentCompleted, one at a time, to
        /// decide which dialog opens after rendering.
        /// </summary>
        private WebBrowserDocumentCompletedEventHandler m_previewHandler;
        private WebBrowserDocumentCompletedEventHandler m_printHandler;
        /// <summary>
        /// Maps each name in fontComboBox to its FontFamily. It is filled on Load and read by the
        /// owner-drawn combo to draw each item.
        /// </summary>
        private Dictionary<string, FontFamily> families = 
            new Dictionary<string, FontFamily>();

        /// <summary>
        /// Constructor
        /// </summary>
        public PrintForm()
        {
            InitializeComponent();
            // Mono's NumericUpDown draws no text when it is right-aligned.
            if (Type.GetType("Mono.Runtime") != null) fontSizeUpDown.TextAlign = HorizontalAlignment.Left;

            m_previewHandler = Preview;
            m_printHandler = Print;
            UpdateUI();
        }

        /// <summary>
        /// Selected movies
        /// </summary>
        public ArrayList SelectedMovies
        {
            get;
            set;
        }

        /// <summary>
        /// Total movies count
        /// </summary>
        public long AllMoviesCount
        {
            get;
            set;
        }

        #region UI Event handling

        private void PrintForm_Load(object sender, EventArgs e)
        {
            // The font list has to be filled before the saved font is selected below, or
            // SelectedItem would find no match.
            foreach (FontFamily ff in FontFamily.Families)
            {
                fontComboBox.Items.Add(ff.Name);
                families[ff.Name] = ff;
            }

            templateComboBox.DataSource = TemplateUtils.FindAllTemplates(
                TemplateType.Print, true);

            ConfigurationWrapper config = new ConfigurationWrapper();
            reportTitleTextBox.Text = config.PrintSection.Title;
            // If the saved font is not installed, no item gets selected and the custom print path
            // names no font, so the browser's own is used.
            fontComboBox.SelectedItem = config.PrintSection.FontName;
            fontSizeUpDown.Value = config.PrintSection.FontSize;
            fontColorPanel.BackColor = ColorTranslator.FromHtml(config.PrintSection.FontColor);
            shadingCheckBox.Checked = config.PrintSection.ShadingEnabled;
            thumbCheckBox.Checked = config.PrintSection.ShowThumb;

            // These two captions are set here rather than in UpdateUI because they embed counts. A
            // null SelectedMovies shows as 0.
            allMoviesRadioButton.Text = string.Format(ResourceUtils.GetString("print", 2), AllMoviesCount);
            selectedMoviesRadioButton.Text = string.Format(ResourceUtils.GetString("print", 3), 
                SelectedMovies == null ? 0 : SelectedMovies.Count);
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            GeneratePrint(m_previewHandler);
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            GeneratePrint(m_printHandler);
        }

        /// <summary>
        /// Picks the DocumentCompleted handler, collects the movies, renders them to HTML and
        /// assigns the result to the browser. The handler then fires when that document finishes
        /// loading.
        /// </summary>
        private void GeneratePrint(WebBrowserDocumentCompletedEventHandler handler)
        {
            // remove old event handlers
            webBrowser.DocumentCompleted -= m_previewHandler;
            // Both handlers are removed before one is added, so repeated clicks never stack
            // handlers and only one dialog opens per render.
            webBrowser.DocumentCompleted -= m_printHandler;
            // add new one
            webBrowser.DocumentCompleted += handler;

            // Stays null when "all movies" is checked and is passed as is to FindMovieInfoByIds.
            ArrayList movieIds = null;
            if (selectedMoviesRadioButton.Checked)
            {
                movieIds = new ArrayList();
                if (SelectedMovies != null && SelectedMovies.Count > 0)
                {
                    foreach (MovieInfo selectedMovie in SelectedMovies)
                    {
                        movieIds.Add(selectedMovie.Id);
                    }    
                }
                else
                {
                    // With nothing selected, the list holds the single id 0L instead of being left
                    // empty.
                    movieIds.Add(0L);
                }
            }
            
            ArrayList movies = MovieServiceFactory.getMovieService().FindMovieInfoByIds(
                movieIds);

            if (customizeTemplateRadioButton.Checked)
            {
                StringBuilder templateHeader = new StringBuilder();
                StringBuilder templateBody = new StringBuilder();

                ConfigurationWrapper config = new ConfigurationWrapper();

                // Each configured field adds one header line and one value line in the same order,
                // so headers and values line up column by column.
                foreach (Field field in config.PrintSection.Fields)
                {
                    templateHeader.AppendLine(field.TemplateHeader);
                    templateBody.AppendLine(field.TemplateValue);
                }

                Dictionary<string, string> styleFormatter = new Dictionary<string, string>();
                styleFormatter.Add("FONTNAME", fontComboBox.SelectedItem == null ? string.Empty : fontComboBox.SelectedItem.ToString());
                styleFormatter.Add("FONTSIZE", fontSizeUpDown.Value.ToString());
                styleFormatter.Add("FONTCOLOR", ColorTranslator.ToHtml(fontColorPanel.BackColor));
                // The header size is the body size times 1.1, rounded. For example, size 8 gives
                // 8.8, which rounds to 9.
                styleFormatter.Add("HEADERFONTSIZE", 
                    Math.Round(
                    (double)fontSizeUpDown.Value * 1.1).ToString());	

                // The CSS is prepared first because its text is substituted into the XSL as
                // PRINTSTYLE.
                string style = TemplateUtils.PrepareTemplate("print_template.css", styleFormatter);

                Dictionary<string, string> templateFormatter = new Dictionary<string, string>();
                templateFormatter.Add("PRINTSTYLE", style);
                templateFormatter.Add("HEADERDATA", templateHeader.ToString());
                templateFormatter.Add("BODYDATA", templateBody.ToString());

                string template = TemplateUtils.PrepareTemplate("print_template.xsl", templateFormatter);

                // The custom path builds the Template from the prepared XSL text, while the other
                // path looks the template up by name.
                Template t = new Template(template);

                // Values passed to the transform along with the movies, taken from the current
                // state of the controls.
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("reportTitle", reportTitleTextBox.Text);
                parameters.Add("thumbnails", thumbCheckBox.Checked);
                parameters.Add("shading", shadingCheckBox.Checked);

                // Assigning DocumentText starts loading the page; the handler attached above runs
                // on DocumentCompleted.
                webBrowser.DocumentText = TemplateUtils.TransformMovies(movies, 
                    t, true, false, parameters);
            }
            else
            {
                Template selectedTemplate = templateComboBox.SelectedItem as Template;
                webBrowser.DocumentText = TemplateUtils.TransformMovies(movies, 
                    TemplateType.Print, selectedTemplate.Name, true, true, null);
            }
        }

        /// <summary>
        /// Runs only after the generated document has loaded, so the preview shows the new report.
        /// </summary>
        private void Preview(object sender, WebBrowserDocumentCompletedEventArgs args)
        {
            webBrowser.ShowPrintPreviewDialog();
        }

        private void Print(object sender, WebBrowserDocumentCompletedEventArgs args)
        {
            webBrowser.ShowPrintDialog();
        }

        /// <summary>
        /// Only one of the two template sources can be edited at a time. The designer starts with
        /// Customize checked and the combo disabled, which matches this rule.
        /// </summary>
        private void customizeTemplateRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            customizeTemplateGroupBox.Enabled = customizeTemplateRadioButton.Checked;
            templateComboBox.Enabled = !customizeTemplateRadioButton.Checked;
        }

        private void fontColorButton_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current color. On Cancel the panel keeps its old color, and
            // the panel's BackColor is the value that gets printed and saved.
            colorDialog.Color = fontColorPanel.BackColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                fontColorPanel.BackColor = colorDialog.Color;
            }
        }

        private void fontComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The combo is owner-drawn, so each item is drawn through the families map filled on
            // Load.
            Utils.DrawFontItem(families, fontComboBox, e);
        }

        private void fieldsButton_Click(object sender, EventArgs e)
        {
            // The Fields dialog edits the field list stored in the configuration. On OK it is
            // saved at once, and GeneratePrint reads it from a fresh ConfigurationWrapper on each
            // render.
            using (FieldsForm fieldsForm = new FieldsForm())
            {
                ConfigurationWrapper config = new ConfigurationWrapper();
                fieldsForm.SelectedFields = config.PrintSection.Fields;
                if (fieldsForm.ShowDialog(this) == DialogResult.OK)
                {
                    config.PrintSection.Fields = fieldsForm.SelectedFields;
                    config.SaveConfiguration();
                }
            }
        }

        /// <summary>
        /// Saves the report settings every time the form closes, whichever way it is closed.
        /// </summary>
        private void PrintForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ConfigurationWrapper config = new ConfigurationWrapper();
            config.PrintSection.Title = reportTitleTextBox.Text;
            // Stores null when no font is selected.
            config.PrintSection.FontName = fontComboBox.SelectedItem as String;
            config.PrintSection.FontSize = fontSizeUpDown.Value;
            config.PrintSection.FontColor = ColorTranslator.ToHtml(fontColorPanel.BackColor);
            config.PrintSection.ShadingEnabled = shadingCheckBox.Checked;
            config.PrintSection.ShowThumb = thumbCheckBox.Checked;

            config.SaveConfiguration();
        }

        /// <summary>
        /// Replaces the designer's captions with resource strings. Indexes 2 and 3 are set in
        /// PrintForm_Load because they include counts.
        /// </summary>
        private void UpdateUI()
        {
            this.Text = ResourceUtils.GetString("print", 0);
            moviesGroupBox.Text = ResourceUtils.GetString("print", 1);
            templateGroupBox.Text = ResourceUtils.GetString("print", 4);
            customizeTemplateRadioButton.Text = ResourceUtils.GetString("print", 5);
            reportTitleLabel.Text = ResourceUtils.GetString("print", 6);
            fontLabel.Text = ResourceUtils.GetString("print", 7);
            fontSizeLabel.Text = ResourceUtils.GetString("print", 8);
            fontColorLabel.Text = ResourceUtils.GetString("print", 9);
            shadingCheckBox.Text = ResourceUtils.GetString("print", 10);
            thumbCheckBox.Text = ResourceUtils.GetString("print", 11);
            fieldsButton.Text = ResourceUtils.GetString("print", 12);
            selectTemplateRadioButton.Text = ResourceUtils.GetString("print", 13);
            printButton.Text = ResourceUtils.GetString("print", 14);
            previewButton.Text= ResourceUtils.GetString("print", 15);
            closeButton.Text  = ResourceUtils.GetString("print", 16);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out the controls. The WebBrowser sits hidden in the button panel and is used only
        /// to render and print. The close button's Cancel result closes the dialog, and Enter
        /// triggers Print.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));

            this.buttonPanel = new System.Windows.Forms.Panel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.closeButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.previewButton = new System.Windows.Forms.Button();
            this.moviesGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedMoviesRadioButton = new System.Windows.Forms.RadioButton();
            this.allMoviesRadioButton = new System.Windows.Forms.RadioButton();
            this.templateComboBox = new System.Windows.Forms.ComboBox();
            this.templateGroupBox = new System.Windows.Forms.GroupBox();
            this.customizeTemplateGroupBox = new System.Windows.Forms.GroupBox();
            this.fieldsButton = new System.Windows.Forms.Button();
            this.thumbCheckBox = new System.Windows.Forms.CheckBox();
            this.shadingCheckBox = new System.Windows.Forms.CheckBox();
            this.fontColorLabel = new System.Windows.Forms.Label();
            this.fontSizeLabel = new System.Windows.Forms.Label();
            this.fontColorPanel = new System.Windows.Forms.Panel();
            this.fontSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.fontComboBox = new System.Windows.Forms.ComboBox();
            this.fontLabel = new System.Windows.Forms.Label();
            this.fontColorButton = new System.Windows.Forms.Button();
            this.reportTitleTextBox = new System.Windows.Forms.TextBox();
            this.reportTitleLabel = new System.Windows.Forms.Label();
            this.selectTemplateRadioButton = new System.Windows.Forms.RadioButton();
            this.customizeTemplateRadioButton = new System.Windows.Forms.RadioButton();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.buttonPanel.SuspendLayout();
            this.moviesGroupBox.SuspendLayout();
            this.templateGroupBox.SuspendLayout();
            this.customizeTemplateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.webBrowser);
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Controls.Add(this.printButton);
            this.buttonPanel.Controls.Add(this.previewButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonPanel.Location = new System.Drawing.Point(443, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(92, 336);
            this.buttonPanel.TabIndex = 0;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.webBrowser.Location = new System.Drawing.Point(0, 104);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(92, 232);
            this.webBrowser.TabIndex = 3;
            this.webBrowser.Visible = false;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(8, 72);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(8, 8);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(75, 23);
            this.printButton.TabIndex = 1;
            this.printButton.Text = "Print...";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // previewButton
            // 
            this.previewButton.Location = new System.Drawing.Point(8, 40);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(75, 23);
            this.previewButton.TabIndex = 0;
            this.previewButton.Text = "Preview...";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // moviesGroupBox
            // 
            this.moviesGroupBox.Controls.Add(this.selectedMoviesRadioButton);
            this.moviesGroupBox.Controls.Add(this.allMoviesRadioButton);
            this.moviesGroupBox.Location = new System.Drawing.Point(8, 8);
            this.moviesGroupBox.Name = "moviesGroupBox";
            this.moviesGroupBox.Size = new System.Drawing.Size(432, 80);
            this.moviesGroupBox.TabIndex = 1;
            this.moviesGroupBox.TabStop = false;
            this.moviesGroupBox.Text = "Movies to print";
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
            // templateComboBox
            // 
            this.templateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.templateComboBox.Enabled = false;
            this.templateComboBox.FormattingEnabled = true;
            this.templateComboBox.Location = new System.Drawing.Point(88, 200);
            this.templateComboBox.Name = "templateComboBox";
            this.templateComboBox.Size = new System.Drawing.Size(336, 21);
            this.templateComboBox.TabIndex = 3;
            // 
            // templateGroupBox
            // 
            this.templateGroupBox.Controls.Add(this.customizeTemplateGroupBox);
            this.templateGroupBox.Controls.Add(this.selectTemplateRadioButton);
            this.templateGroupBox.Controls.Add(this.customizeTemplateRadioButton);
            this.templateGroupBox.Controls.Add(this.templateComboBox);
            this.templateGroupBox.Location = new System.Drawing.Point(8, 96);
            this.templateGroupBox.Name = "templateGroupBox";
            this.templateGroupBox.Size = new System.Drawing.Size(432, 232);
            this.templateGroupBox.TabIndex = 4;
            this.templateGroupBox.TabStop = false;
            this.templateGroupBox.Text = "Template";
            // 
            // customizeTemplateGroupBox
            // 
            this.customizeTemplateGroupBox.Controls.Add(this.fieldsButton);
            this.customizeTemplateGroupBox.Controls.Add(this.thumbCheckBox);
            this.customizeTemplateGroupBox.Controls.Add(this.shadingCheckBox);
            this.customizeTemplateGroupBox.Controls.Add(this.fontColorLabel);
            this.customizeTemplateGroupBox.Controls.Add(this.fontSizeLabel);
            this.customizeTemplateGroupBox.Controls.Add(this.fontColorPanel);
            this.customizeTemplateGroupBox.Controls.Add(this.fontSizeUpDown);
            this.customizeTemplateGroupBox.Controls.Add(this.fontComboBox);
            this.customizeTemplateGroupBox.Controls.Add(this.fontLabel);
            this.customizeTemplateGroupBox.Controls.Add(this.fontColorButton);
            this.customizeTemplateGroupBox.Controls.Add(this.reportTitleTextBox);
            this.customizeTemplateGroupBox.Controls.Add(this.reportTitleLabel);
            this.customizeTemplateGroupBox.Location = new System.Drawing.Point(88, 8);
            this.customizeTemplateGroupBox.Name = "customizeTemplateGroupBox";
            this.customizeTemplateGroupBox.Size = new System.Drawing.Size(336, 184);
            this.customizeTemplateGroupBox.TabIndex = 6;
            this.customizeTemplateGroupBox.TabStop = false;
            // 
            // fieldsButton
            // 
            this.fieldsButton.Location = new System.Drawing.Point(8, 152);
            this.fieldsButton.Name = "fieldsButton";
            this.fieldsButton.Size = new System.Drawing.Size(75, 23);
            this.fieldsButton.TabIndex = 13;
            this.fieldsButton.Text = "Fields...";
            this.fieldsButton.UseVisualStyleBackColor = true;
            this.fieldsButton.Click += new System.EventHandler(this.fieldsButton_Click);
            // 
            // thumbCheckBox
            // 
            this.thumbCheckBox.AutoSize = true;
            this.thumbCheckBox.Location = new System.Drawing.Point(8, 128);
            this.thumbCheckBox.Name = "thumbCheckBox";
            this.thumbCheckBox.Size = new System.Drawing.Size(156, 17);
            this.thumbCheckBox.TabIndex = 12;
            this.thumbCheckBox.Text = "Include coverart thumbnails";
            this.thumbCheckBox.UseVisualStyleBackColor = true;
            // 
            // shadingCheckBox
            // 
            this.shadingCheckBox.AutoSize = true;
            this.shadingCheckBox.Location = new System.Drawing.Point(8, 104);
            this.shadingCheckBox.Name = "shadingCheckBox";
            this.shadingCheckBox.Size = new System.Drawing.Size(119, 17);
            this.shadingCheckBox.TabIndex = 11;
            this.shadingCheckBox.Text = "Enable row shading";
            this.shadingCheckBox.UseVisualStyleBackColor = true;
            // 
            // fontColorLabel
            // 
            this.fontColorLabel.AutoSize = true;
            this.fontColorLabel.Location = new System.Drawing.Point(264, 56);
            this.fontColorLabel.Name = "fontColorLabel";
            this.fontColorLabel.Size = new System.Drawing.Size(31, 13);
            this.fontColorLabel.TabIndex = 10;
            this.fontColorLabel.Text = "Color";
            // 
            // fontSizeLabel
            // 
            this.fontSizeLabel.AutoSize = true;
            this.fontSizeLabel.Location = new System.Drawing.Point(208, 56);
            this.fontSizeLabel.Name = "fontSizeLabel";
            this.fontSizeLabel.Size = new System.Drawing.Size(27, 13);
            this.fontSizeLabel.TabIndex = 9;
            this.fontSizeLabel.Text = "Size";
            // 
            // fontColorPanel
            // 
            this.fontColorPanel.BackColor = System.Drawing.Color.Black;
            this.fontColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fontColorPanel.Location = new System.Drawing.Point(264, 72);
            this.fontColorPanel.Name = "fontColorPanel";
            this.fontColorPanel.Size = new System.Drawing.Size(32, 20);
            this.fontColorPanel.TabIndex = 8;
            // 
            // fontSizeUpDown
            // 
            this.fontSizeUpDown.Location = new System.Drawing.Point(208, 72);
            this.fontSizeUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fontSizeUpDown.Name = "fontSizeUpDown";
            this.fontSizeUpDown.Size = new System.Drawing.Size(48, 20);
            this.fontSizeUpDown.TabIndex = 7;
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
            this.fontComboBox.Location = new System.Drawing.Point(8, 72);
            this.fontComboBox.Name = "fontComboBox";
            this.fontComboBox.Size = new System.Drawing.Size(192, 21);
            this.fontComboBox.TabIndex = 6;
            this.fontComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.fontComboBox_DrawItem);
            // 
            // fontLabel
            // 
            this.fontLabel.AutoSize = true;
            this.fontLabel.Location = new System.Drawing.Point(8, 56);
            this.fontLabel.Name = "fontLabel";
            this.fontLabel.Size = new System.Drawing.Size(28, 13);
            this.fontLabel.TabIndex = 5;
            this.fontLabel.Text = "Font";
            // 
            // fontColorButton
            // 
            this.fontColorButton.Location = new System.Drawing.Point(304, 72);
            this.fontColorButton.Name = "fontColorButton";
            this.fontColorButton.Size = new System.Drawing.Size(24, 20);
            this.fontColorButton.TabIndex = 2;
            this.fontColorButton.Text = "...";
            this.fontColorButton.UseVisualStyleBackColor = true;
            this.fontColorButton.Click += new System.EventHandler(this.fontColorButton_Click);
            // 
            // reportTitleTextBox
            // 
            this.reportTitleTextBox.Location = new System.Drawing.Point(8, 32);
            this.reportTitleTextBox.Name = "reportTitleTextBox";
            this.reportTitleTextBox.Size = new System.Drawing.Size(320, 20);
            this.reportTitleTextBox.TabIndex = 1;
            // 
            // reportTitleLabel
            // 
            this.reportTitleLabel.AutoSize = true;
            this.reportTitleLabel.Location = new System.Drawing.Point(8, 16);
            this.reportTitleLabel.Name = "reportTitleLabel";
            this.reportTitleLabel.Size = new System.Drawing.Size(58, 13);
            this.reportTitleLabel.TabIndex = 0;
            this.reportTitleLabel.Text = "Report title";
            // 
            // selectTemplateRadioButton
            // 
            this.selectTemplateRadioButton.AutoSize = true;
            this.selectTemplateRadioButton.Location = new System.Drawing.Point(8, 202);
            this.selectTemplateRadioButton.Name = "selectTemplateRadioButton";
            this.selectTemplateRadioButton.Size = new System.Drawing.Size(55, 17);
            this.selectTemplateRadioButton.TabIndex = 5;
            this.selectTemplateRadioButton.Text = "Select";
            this.selectTemplateRadioButton.UseVisualStyleBackColor = true;
            // 
            // customizeTemplateRadioButton
            // 
            this.customizeTemplateRadioButton.AutoSize = true;
            this.customizeTemplateRadioButton.Checked = true;
            this.customizeTemplateRadioButton.Location = new System.Drawing.Point(8, 24);
            this.customizeTemplateRadioButton.Name = "customizeTemplateRadioButton";
            this.customizeTemplateRadioButton.Size = new System.Drawing.Size(73, 17);
            this.customizeTemplateRadioButton.TabIndex = 4;
            this.customizeTemplateRadioButton.TabStop = true;
            this.customizeTemplateRadioButton.Text = "Customize";
            this.customizeTemplateRadioButton.UseVisualStyleBackColor = true;
            this.customizeTemplateRadioButton.CheckedChanged += new System.EventHandler(this.customizeTemplateRadioButton_CheckedChanged);
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            // 
            // PrintForm
            // 
            this.AcceptButton = this.printButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(535, 336);
            this.Controls.Add(this.templateGroupBox);
            this.Controls.Add(this.moviesGroupBox);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print";
            this.Load += new System.EventHandler(this.PrintForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintForm_FormClosing);
            this.buttonPanel.ResumeLayout(false);
            this.moviesGroupBox.ResumeLayout(false);
            this.moviesGroupBox.PerformLayout();
            this.templateGroupBox.ResumeLayout(false);
            this.templateGroupBox.PerformLayout();
            this.customizeTemplateGroupBox.ResumeLayout(false);
            this.customizeTemplateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
