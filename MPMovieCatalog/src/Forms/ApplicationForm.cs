/*
 * Main catalog window: it loads movie records from the movie service into an in-memory DataTable,
 * shows them in a grid through a DataView and a BindingSource, and renders the current record as
 * HTML in the embedded browser using the chosen view template. Each row keeps the MovieInfo it was
 * built from in its Object column, and editing, deleting, printing, exporting and cell colouring
 * read that object back. Add, edit and delete call the service first and then refetch or remove
 * the matching row, so the table mirrors the server and holds no pending edits of its own. Load
 * initialises the service before the first refresh. Language, template and column layout are
 * stored through ConfigurationWrapper, and column order and widths are saved when the form closes.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using MPMovieCatalog.Util;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Service;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Export.Forms;

namespace MPMovieCatalog.Forms
{

  /// <summary>
  /// Application Form
  /// </summary>
  public class ApplicationForm : Form
  {
    #region Private fields

    private IContainer components;

    private ToolStripSeparator toolStripSeparator8;
    private ToolStripButton importFilesToolButton;

    private BindingSource bindingSource;
    private StatusStrip statusStrip;
    private MenuStrip menuStrip;
    private ToolStripStatusLabel movieCountLabel;
    private ToolStripMenuItem fileMenuItem;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripMenuItem toolsMenuItem;
    private ToolStripMenuItem settingsMenuItem;
    private ToolStrip toolStrip;
    private ToolStripButton addToolButton;
    private ToolStripButton editToolButton;
    private ToolStripButton deleteToolButton;
    private SplitContainer splitContainer;
    private DataGridView movieGrid;
    private ContextMenuStrip movieGridContextMenu;
    private ToolStripMenuItem addContextMenuItem;
    private ToolStripMenuItem editContextMenuItem;
    private ToolStripMenuItem deleteContextMenuItem;
    private WebBrowser browser;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton optionsToolButton;
    private ToolStripButton refreshButton;
    private ToolStripSeparator toolStripSeparator2;
    private ContextMenuStrip browserContextMenu;
    private ToolStripMenuItem templatesMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem printMenuItem;
    private ToolStripMenuItem exportMenuItem;
    private ToolStripMenuItem exportTextMenuItem;
    private ToolStripMenuItem exportHTMLMenuItem;
    private ToolStripMenuItem exportAMCMenuItem;
    private ToolStripStatusLabel selectedCountLabel;
    private DataGridViewTextBoxColumn titleColumn;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripButton columnsToolButton;
    private ToolStripMenuItem viewMenuItem;
    private ToolStripMenuItem columnsMenuItem;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem refreshMenuItem;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem columnsContextMenuItem;
    private ToolStripMenuItem listsMenuItem;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripMenuItem languageMenuItem;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripDropDownButton filtersToolButton;
    private ToolStripButton onOffFilterToolButton;
    private ToolStripMenuItem manageFiltersToolMenuItem;
    private ToolStripTextBox filterToolTextBox;

    /// <summary>
    /// Filtered view over m_moviesTable that feeds bindingSource; its RowFilter is rebuilt on every
    /// keystroke in the filter box, so bindingSource.Count is the number of visible rows, not the
    /// table total.
    /// </summary>
    private DataView m_moviesView;
    /// <summary>
    /// Display cache of movies keyed by Id; column names match MovieInfo member names so
    /// UpdateRowValues can fill them by reflection.
    /// </summary>
    private DataTable m_moviesTable;

    #endregion

    #region Dispose method

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The two context menus and bindingSource are created with this container in
      // InitializeComponent, so disposing it releases them together with the form.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationForm));
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.movieGrid = new System.Windows.Forms.DataGridView();
      this.titleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.movieGridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.addContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.deleteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.columnsContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.browser = new System.Windows.Forms.WebBrowser();
      this.browserContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.templatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.movieCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.selectedCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.menuStrip = new System.Windows.Forms.MenuStrip();
      this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exportTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exportHTMLMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exportAMCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.columnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.listsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.refreshButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.importFilesToolButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      this.addToolButton = new System.Windows.Forms.ToolStripButton();
      this.editToolButton = new System.Windows.Forms.ToolStripButton();
      this.deleteToolButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.columnsToolButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.optionsToolButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
      this.filterToolTextBox = new System.Windows.Forms.ToolStripTextBox();
      this.filtersToolButton = new System.Windows.Forms.ToolStripDropDownButton();
      this.manageFiltersToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.onOffFilterToolButton = new System.Windows.Forms.ToolStripButton();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.movieGrid)).BeginInit();
      this.movieGridContextMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      this.browserContextMenu.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.menuStrip.SuspendLayout();
      this.toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainer
      // 
      this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer.Location = new System.Drawing.Point(0, 49);
      this.splitContainer.Name = "splitContainer";
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.movieGrid);
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.browser);
      this.splitContainer.Size = new System.Drawing.Size(792, 587);
      this.splitContainer.SplitterDistance = 263;
      this.splitContainer.TabIndex = 5;
      // 
      // movieGrid
      // 
      this.movieGrid.AllowUserToAddRows = false;
      this.movieGrid.AllowUserToDeleteRows = false;
      this.movieGrid.AllowUserToOrderColumns = true;
      this.movieGrid.AllowUserToResizeRows = false;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
      this.movieGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.movieGrid.AutoGenerateColumns = false;
      this.movieGrid.BackgroundColor = System.Drawing.SystemColors.Window;
      this.movieGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.movieGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.movieGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.titleColumn});
      this.movieGrid.ContextMenuStrip = this.movieGridContextMenu;
      this.movieGrid.DataSource = this.bindingSource;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.movieGrid.DefaultCellStyle = dataGridViewCellStyle2;
      this.movieGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.movieGrid.GridColor = System.Drawing.SystemColors.Control;
      this.movieGrid.Location = new System.Drawing.Point(0, 0);
      this.movieGrid.Name = "movieGrid";
      this.movieGrid.ReadOnly = true;
      this.movieGrid.RowHeadersVisible = false;
      this.movieGrid.RowTemplate.Height = 18;
      this.movieGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.movieGrid.Size = new System.Drawing.Size(263, 587);
      this.movieGrid.TabIndex = 1;
      this.movieGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EditMovie);
      this.movieGrid.ColumnDividerDoubleClick += new System.Windows.Forms.DataGridViewColumnDividerDoubleClickEventHandler(this.movieGrid_ColumnDividerDoubleClick);
      this.movieGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.movieGrid_CellFormatting);
      this.movieGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.movieGrid_KeyDown);
      this.movieGrid.SelectionChanged += new System.EventHandler(this.movieGrid_SelectionChanged);
      // 
      // titleColumn
      // 
      this.titleColumn.DataPropertyName = "name";
      this.titleColumn.HeaderText = "Title";
      this.titleColumn.Name = "titleColumn";
      this.titleColumn.ReadOnly = true;
      this.titleColumn.Width = 259;
      // 
      // movieGridContextMenu
      // 
      this.movieGridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContextMenuItem,
            this.editContextMenuItem,
            this.deleteContextMenuItem,
            this.toolStripSeparator4,
            this.columnsContextMenuItem});
      this.movieGridContextMenu.Name = "movieGridContextMenu";
      this.movieGridContextMenu.Size = new System.Drawing.Size(128, 98);
      // 
      // addContextMenuItem
      // 
      this.addContextMenuItem.Image = global::MPMovieCatalog.Properties.Resources.add;
      this.addContextMenuItem.Name = "addContextMenuItem";
      this.addContextMenuItem.ShortcutKeyDisplayString = "";
      this.addContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
      this.addContextMenuItem.Size = new System.Drawing.Size(127, 22);
      this.addContextMenuItem.Text = "Add";
      this.addContextMenuItem.Click += new System.EventHandler(this.AddMovie);
      // 
      // editContextMenuItem
      // 
      this.editContextMenuItem.Enabled = false;
      this.editContextMenuItem.Image = global::MPMovieCatalog.Properties.Resources.edit;
      this.editContextMenuItem.Name = "editContextMenuItem";
      this.editContextMenuItem.ShortcutKeyDisplayString = "Enter";
      this.editContextMenuItem.Size = new System.Drawing.Size(127, 22);
      this.editContextMenuItem.Text = "Edit";
      this.editContextMenuItem.Click += new System.EventHandler(this.EditMovie);
      // 
      // deleteContextMenuItem
      // 
      this.deleteContextMenuItem.Enabled = false;
      this.deleteContextMenuItem.Image = global::MPMovieCatalog.Properties.Resources.delete;
      this.deleteContextMenuItem.Name = "deleteContextMenuItem";
      this.deleteContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
      this.deleteContextMenuItem.Size = new System.Drawing.Size(127, 22);
      this.deleteContextMenuItem.Text = "Delete";
      this.deleteContextMenuItem.Click += new System.EventHandler(this.DeleteMovie);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(124, 6);
      // 
      // columnsContextMenuItem
      // 
      this.columnsContextMenuItem.Image = global::MPMovieCatalog.Properties.Resources.column_preferences;
      this.columnsContextMenuItem.Name = "columnsContextMenuItem";
      this.columnsContextMenuItem.Size = new System.Drawing.Size(127, 22);
      this.columnsContextMenuItem.Text = "Columns...";
      this.columnsContextMenuItem.Click += new System.EventHandler(this.columnsButton_Click);
      // 
      // bindingSource
      // 
      this.bindingSource.Sort = "";
      // 
      // browser
      // 
      this.browser.ContextMenuStrip = this.browserContextMenu;
      this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
      this.browser.IsWebBrowserContextMenuEnabled = false;
      this.browser.Location = new System.Drawing.Point(0, 0);
      this.browser.MinimumSize = new System.Drawing.Size(20, 20);
      this.browser.Name = "browser";
      this.browser.Size = new System.Drawing.Size(525, 587);
      this.browser.TabIndex = 0;
      this.browser.Url = new System.Uri("", System.UriKind.Relative);
      // 
      // browserContextMenu
      // 
      this.browserContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.templatesMenuItem});
      this.browserContextMenu.Name = "browserContextMenu";
      this.browserContextMenu.Size = new System.Drawing.Size(124, 26);
      // 
      // templatesMenuItem
      // 
      this.templatesMenuItem.Name = "templatesMenuItem";
      this.templatesMenuItem.Size = new System.Drawing.Size(123, 22);
      this.templatesMenuItem.Text = "Templates";
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.movieCountLabel,
            this.selectedCountLabel});
      this.statusStrip.Location = new System.Drawing.Point(0, 636);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(792, 22);
      this.statusStrip.TabIndex = 1;
      this.statusStrip.Text = "statusStrip1";
      // 
      // movieCountLabel
      // 
      this.movieCountLabel.AutoSize = false;
      this.movieCountLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
      this.movieCountLabel.Name = "movieCountLabel";
      this.movieCountLabel.Size = new System.Drawing.Size(120, 17);
      this.movieCountLabel.Text = "Total count";
      this.movieCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // selectedCountLabel
      // 
      this.selectedCountLabel.AutoSize = false;
      this.selectedCountLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
      this.selectedCountLabel.Name = "selectedCountLabel";
      this.selectedCountLabel.Size = new System.Drawing.Size(150, 17);
      this.selectedCountLabel.Text = "Selected count";
      this.selectedCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // menuStrip
      // 
      this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.viewMenuItem,
            this.toolsMenuItem});
      this.menuStrip.Location = new System.Drawing.Point(0, 0);
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.Size = new System.Drawing.Size(792, 24);
      this.menuStrip.TabIndex = 2;
      this.menuStrip.Text = "menuStrip1";
      // 
      // fileMenuItem
      // 
      this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printMenuItem,
            this.exportMenuItem,
            this.toolStripSeparator3,
            this.exitMenuItem});
      this.fileMenuItem.Name = "fileMenuItem";
      this.fileMenuItem.Size = new System.Drawing.Size(35, 20);
      this.fileMenuItem.Text = "File";
      // 
      // printMenuItem
      // 
      this.printMenuItem.Image = global::MPMovieCatalog.Properties.Resources.print;
      this.printMenuItem.Name = "printMenuItem";
      this.printMenuItem.Size = new System.Drawing.Size(108, 22);
      this.printMenuItem.Text = "Print...";
      this.printMenuItem.Click += new System.EventHandler(this.printMenuItem_Click);
      // 
      // exportMenuItem
      // 
      this.exportMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportTextMenuItem,
            this.exportHTMLMenuItem,
            this.exportAMCMenuItem});
      this.exportMenuItem.Image = global::MPMovieCatalog.Properties.Resources.export;
      this.exportMenuItem.Name = "exportMenuItem";
      this.exportMenuItem.Size = new System.Drawing.Size(108, 22);
      this.exportMenuItem.Text = "Export";
      // 
      // exportTextMenuItem
      // 
      this.exportTextMenuItem.Image = global::MPMovieCatalog.Properties.Resources.text;
      this.exportTextMenuItem.Name = "exportTextMenuItem";
      this.exportTextMenuItem.Size = new System.Drawing.Size(174, 22);
      this.exportTextMenuItem.Text = "Text...";
      this.exportTextMenuItem.Click += new System.EventHandler(this.exportTextMenuItem_Click);
      // 
      // exportHTMLMenuItem
      // 
      this.exportHTMLMenuItem.Image = global::MPMovieCatalog.Properties.Resources.text_rich_colored;
      this.exportHTMLMenuItem.Name = "exportHTMLMenuItem";
      this.exportHTMLMenuItem.Size = new System.Drawing.Size(174, 22);
      this.exportHTMLMenuItem.Text = "HTML...";
      this.exportHTMLMenuItem.Click += new System.EventHandler(this.exportHTMLMenuItem_Click);
      // 
      // exportAMCMenuItem
      // 
      this.exportAMCMenuItem.Image = global::MPMovieCatalog.Properties.Resources.film;
      this.exportAMCMenuItem.Name = "exportAMCMenuItem";
      this.exportAMCMenuItem.Size = new System.Drawing.Size(174, 22);
      this.exportAMCMenuItem.Text = "Ant Movie Catalog...";
      this.exportAMCMenuItem.Click += new System.EventHandler(this.exportAMCMenuItem_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(105, 6);
      // 
      // exitMenuItem
      // 
      this.exitMenuItem.Image = global::MPMovieCatalog.Properties.Resources.exit;
      this.exitMenuItem.Name = "exitMenuItem";
      this.exitMenuItem.Size = new System.Drawing.Size(108, 22);
      this.exitMenuItem.Text = "Exit";
      this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
      // 
      // viewMenuItem
      // 
      this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.columnsMenuItem,
            this.languageMenuItem,
            this.toolStripSeparator6,
            this.refreshMenuItem});
      this.viewMenuItem.Name = "viewMenuItem";
      this.viewMenuItem.Size = new System.Drawing.Size(41, 20);
      this.viewMenuItem.Text = "View";
      // 
      // columnsMenuItem
      // 
      this.columnsMenuItem.Image = global::MPMovieCatalog.Properties.Resources.column_preferences;
      this.columnsMenuItem.Name = "columnsMenuItem";
      this.columnsMenuItem.Size = new System.Drawing.Size(131, 22);
      this.columnsMenuItem.Text = "Columns...";
      this.columnsMenuItem.Click += new System.EventHandler(this.columnsButton_Click);
      // 
      // languageMenuItem
      // 
      this.languageMenuItem.Image = global::MPMovieCatalog.Properties.Resources.earth;
      this.languageMenuItem.Name = "languageMenuItem";
      this.languageMenuItem.Size = new System.Drawing.Size(131, 22);
      this.languageMenuItem.Text = "Language";
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(128, 6);
      // 
      // refreshMenuItem
      // 
      this.refreshMenuItem.Image = global::MPMovieCatalog.Properties.Resources.refresh;
      this.refreshMenuItem.Name = "refreshMenuItem";
      this.refreshMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
      this.refreshMenuItem.Size = new System.Drawing.Size(131, 22);
      this.refreshMenuItem.Text = "Refresh";
      this.refreshMenuItem.Click += new System.EventHandler(this.RefreshList);
      // 
      // toolsMenuItem
      // 
      this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listsMenuItem,
            this.toolStripSeparator7,
            this.settingsMenuItem});
      this.toolsMenuItem.Name = "toolsMenuItem";
      this.toolsMenuItem.Size = new System.Drawing.Size(44, 20);
      this.toolsMenuItem.Text = "Tools";
      // 
      // listsMenuItem
      // 
      this.listsMenuItem.Image = global::MPMovieCatalog.Properties.Resources.document_edit;
      this.listsMenuItem.Name = "listsMenuItem";
      this.listsMenuItem.Size = new System.Drawing.Size(123, 22);
      this.listsMenuItem.Text = "Lists...";
      this.listsMenuItem.Click += new System.EventHandler(this.listsMenuItem_Click);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new System.Drawing.Size(120, 6);
      // 
      // settingsMenuItem
      // 
      this.settingsMenuItem.Image = global::MPMovieCatalog.Properties.Resources.gear;
      this.settingsMenuItem.Name = "settingsMenuItem";
      this.settingsMenuItem.Size = new System.Drawing.Size(123, 22);
      this.settingsMenuItem.Text = "Options...";
      this.settingsMenuItem.Click += new System.EventHandler(this.ChangeSettings);
      // 
      // toolStrip
      // 
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshButton,
            this.toolStripSeparator2,
            this.importFilesToolButton,
            this.toolStripSeparator8,
            this.addToolButton,
            this.editToolButton,
            this.deleteToolButton,
            this.toolStripSeparator5,
            this.columnsToolButton,
            this.toolStripSeparator1,
            this.optionsToolButton,
            this.toolStripSeparator9,
            this.filterToolTextBox,
            this.filtersToolButton,
            this.onOffFilterToolButton});
      this.toolStrip.Location = new System.Drawing.Point(0, 24);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Size = new System.Drawing.Size(792, 25);
      this.toolStrip.TabIndex = 4;
      this.toolStrip.Text = "toolStrip1";
      // 
      // refreshButton
      // 
      this.refreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.refreshButton.Image = global::MPMovieCatalog.Properties.Resources.refresh;
      this.refreshButton.Name = "refreshButton";
      this.refreshButton.Size = new System.Drawing.Size(23, 22);
      this.refreshButton.ToolTipText = "Refresh";
      this.refreshButton.Click += new System.EventHandler(this.RefreshList);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      // 
      // importFilesToolButton
      // 
      this.importFilesToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.importFilesToolButton.Image = global::MPMovieCatalog.Properties.Resources.import;
      this.importFilesToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.importFilesToolButton.Name = "importFilesToolButton";
      this.importFilesToolButton.Size = new System.Drawing.Size(23, 22);
      this.importFilesToolButton.ToolTipText = "Import new files";
      this.importFilesToolButton.Click += new System.EventHandler(this.ImportFiles);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
      // 
      // addToolButton
      // 
      this.addToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.addToolButton.Image = global::MPMovieCatalog.Properties.Resources.add;
      this.addToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.addToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.addToolButton.Name = "addToolButton";
      this.addToolButton.Size = new System.Drawing.Size(23, 22);
      this.addToolButton.ToolTipText = "Add";
      this.addToolButton.Click += new System.EventHandler(this.AddMovie);
      // 
      // editToolButton
      // 
      this.editToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.editToolButton.Enabled = false;
      this.editToolButton.Image = global::MPMovieCatalog.Properties.Resources.edit;
      this.editToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.editToolButton.Name = "editToolButton";
      this.editToolButton.Size = new System.Drawing.Size(23, 22);
      this.editToolButton.ToolTipText = "Edit";
      this.editToolButton.Click += new System.EventHandler(this.EditMovie);
      // 
      // deleteToolButton
      // 
      this.deleteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.deleteToolButton.Enabled = false;
      this.deleteToolButton.Image = global::MPMovieCatalog.Properties.Resources.delete;
      this.deleteToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.deleteToolButton.Name = "deleteToolButton";
      this.deleteToolButton.Size = new System.Drawing.Size(23, 22);
      this.deleteToolButton.ToolTipText = "Delete";
      this.deleteToolButton.Click += new System.EventHandler(this.DeleteMovie);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
      // 
      // columnsToolButton
      // 
      this.columnsToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.columnsToolButton.Image = global::MPMovieCatalog.Properties.Resources.column_preferences;
      this.columnsToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.columnsToolButton.Name = "columnsToolButton";
      this.columnsToolButton.Size = new System.Drawing.Size(23, 22);
      this.columnsToolButton.ToolTipText = "Columns...";
      this.columnsToolButton.Click += new System.EventHandler(this.columnsButton_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // optionsToolButton
      // 
      this.optionsToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.optionsToolButton.Image = global::MPMovieCatalog.Properties.Resources.gear;
      this.optionsToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.optionsToolButton.Name = "optionsToolButton";
      this.optionsToolButton.Size = new System.Drawing.Size(23, 22);
      this.optionsToolButton.ToolTipText = "Options...";
      this.optionsToolButton.Click += new System.EventHandler(this.ChangeSettings);
      // 
      // toolStripSeparator9
      // 
      this.toolStripSeparator9.Name = "toolStripSeparator9";
      this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
      // 
      // filterToolTextBox
      // 
      this.filterToolTextBox.Name = "filterToolTextBox";
      this.filterToolTextBox.Size = new System.Drawing.Size(100, 25);
      this.filterToolTextBox.TextChanged += new System.EventHandler(this.filterToolTextBox_TextChanged);
      // 
      // filtersToolButton
      // 
      this.filtersToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.filtersToolButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manageFiltersToolMenuItem});
      this.filtersToolButton.Image = global::MPMovieCatalog.Properties.Resources.funnel_edit;
      this.filtersToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.filtersToolButton.Name = "filtersToolButton";
      this.filtersToolButton.Size = new System.Drawing.Size(29, 22);
      this.filtersToolButton.Text = "toolStripDropDownButton1";
      this.filtersToolButton.Visible = false;
      // 
      // manageFiltersToolMenuItem
      // 
      this.manageFiltersToolMenuItem.Name = "manageFiltersToolMenuItem";
      this.manageFiltersToolMenuItem.Size = new System.Drawing.Size(154, 22);
      this.manageFiltersToolMenuItem.Text = "Manage filters...";
      this.manageFiltersToolMenuItem.Click += new System.EventHandler(this.manageFiltersToolMenuItem_Click);
      // 
      // onOffFilterToolButton
      // 
      this.onOffFilterToolButton.CheckOnClick = true;
      this.onOffFilterToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.onOffFilterToolButton.Image = global::MPMovieCatalog.Properties.Resources.funnel;
      this.onOffFilterToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.onOffFilterToolButton.Name = "onOffFilterToolButton";
      this.onOffFilterToolButton.Size = new System.Drawing.Size(23, 22);
      this.onOffFilterToolButton.Text = "toolStripButton1";
      this.onOffFilterToolButton.Visible = false;
      // 
      // ApplicationForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(792, 658);
      this.Controls.Add(this.splitContainer);
      this.Controls.Add(this.toolStrip);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.menuStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip;
      this.Name = "ApplicationForm";
      this.Text = "MediaPortal Movie Catalog";
      this.Load += new System.EventHandler(this.ApplicationForm_Load);
      this.Shown += new System.EventHandler(this.ApplicationForm_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ApplicationForm_FormClosing);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      this.splitContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.movieGrid)).EndInit();
      this.movieGridContextMenu.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
      this.browserContextMenu.ResumeLayout(false);
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #region Public access methods

    /// <summary>
    /// Constructor
    /// </summary>
    public ApplicationForm()
    {
      // Required for Windows Form Designer support
      InitializeComponent();
      // Mono's ToolStripTextBox takes the width of its empty text, 0, whatever its Size says.
      filterToolTextBox.TextBox.MinimumSize = new Size(100, 0);

      // The language has to be set before the menu loop below so that the comparison with
      // GetCurrentLanguage checks the right entry.
      ConfigurationWrapper configuration = new ConfigurationWrapper();
      // Init current language
      ResourceUtils.SetCurrentLanguage(configuration.GUISection.Language);
      // Language menu items
      foreach (LanguageFile lang in ResourceUtils.GetLanguages())
      {
        // The item text is the language name itself; ChangeLanguage later saves and applies Text,
        // so the display text and the stored key must stay identical.
        ToolStripMenuItem item = new ToolStripMenuItem(lang.Language);
        item.Click += new EventHandler(ChangeLanguage);
        this.languageMenuItem.DropDownItems.Add(item);
        if (lang.Language == ResourceUtils.GetCurrentLanguage())
        {
          item.Checked = true;
        }
      }
      string currentTemplateName = TemplateUtils.GetCurrentViewTemplateName();
      // Template menu items
      foreach (Template template in TemplateUtils.FindAllTemplates(TemplateType.View, false))
      {
        // Text shows the description while Tag carries the template name, and the name is what
        // ChangeTemplate saves and what is compared with the current template here.
        ToolStripMenuItem item = new ToolStripMenuItem(template.Description);
        item.Tag = template.Name;
        item.Click += new EventHandler(ChangeTemplate);
        templatesMenuItem.DropDownItems.Add(item);
        if (template.Name == currentTemplateName)
        {
          item.Checked = true;
        }
      }

      // Id is unique and the primary key, so a second row with the same Id raises a constraint
      // error, during bulk loads at EndLoadData.
      m_moviesTable = new DataTable("movies");
      DataColumn idColumn = m_moviesTable.Columns.Add("Id", Type.GetType("System.Int64"));
      idColumn.Unique = true;
      m_moviesTable.PrimaryKey = new DataColumn[] { idColumn };
      m_moviesTable.Columns.Add("Title", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("Tagline", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("Description", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("IMDBRating", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("IMDBNumber", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("IMDBVotes", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("Year", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("Runtime", Type.GetType("System.Int32"));
      m_moviesTable.Columns.Add("MPAARating", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("Director", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("Writer", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("IsWatched", Type.GetType("System.Boolean"));
      m_moviesTable.Columns.Add("DiscId", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("ActorsAsString", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("GenresAsString", Type.GetType("System.String"));
      m_moviesTable.Columns.Add("FilesAsString", Type.GetType("System.String"));
      // Holds the MovieInfo object itself rather than a copied value; CurrentRowObject, the export
      // handlers and CellFormatting all read this column.
      m_moviesTable.Columns.Add("Object", Type.GetType("System.Object"));


      m_moviesView = new DataView(m_moviesTable);
      // The grid binds through bindingSource to this view, so filtering the view filters the grid
      // and the counts without touching the table.
      bindingSource.DataSource = m_moviesView;

      // Runs UpdateMovieGrid as its last step, so the grid columns exist before Load fills the
      // table.
      UpdateUI();
    }

    #endregion

    #region Form event handlers

    private void ApplicationForm_Load(object sender, EventArgs e)
    {
      // Order matters: RefreshList does nothing until MovieServiceFactory is initialised, which
      // LoadSettings attempts.
      LoadSettings();
      RefreshList();
    }

    private void exitMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void movieGrid_SelectionChanged(object sender, EventArgs e)
    {
      // Several rows can be selected, but edit and delete act only on bindingSource.Current, while
      // print and export use every selected row.
      int selected = movieGrid.SelectedRows.Count;
      editToolButton.Enabled = selected > 0;
      deleteToolButton.Enabled = selected > 0;
      editContextMenuItem.Enabled = selected > 0;
      deleteContextMenuItem.Enabled = selected > 0;
      // The format receives the selected count and the visible row count; with a filter active the
      // second number is the filtered total.
      selectedCountLabel.Text = String.Format(ResourceUtils.GetString("main", 20), selected, bindingSource.Count.ToString());
      ShowMovieInfo();

    }

    #endregion

    #region Private methods

    private void RefreshList()
    {
      Cursor = Cursors.WaitCursor;
      // With no initialised service the old rows and the count label are left as they are and only
      // the cursor changes.
      if (MovieServiceFactory.IsInitialized)
      {
        m_moviesTable.Rows.Clear();
        // Whatever list the service returns for a null argument is loaded; a null result leaves
        // the table empty after the Clear above.
        ArrayList movies = MovieServiceFactory.getMovieService().FindMovieInfoByIds(null);
        if (movies != null)
        {
          // Suspends notifications, index upkeep and constraint checks while many rows are added;
          // the finally block ensures the table always leaves load mode even if InsertRow throws.
          m_moviesTable.BeginLoadData();
          try
          {
            foreach (MovieInfo mi in movies)
            {
              InsertRow(mi);
            }
          }
          finally
          {
            m_moviesTable.EndLoadData();
          }
        }
        // Counted through bindingSource, so after a refresh with filter text present this shows
        // the filtered count.
        movieCountLabel.Text = String.Format(ResourceUtils.GetString("main", 6), bindingSource.Count.ToString());
      }
      Cursor = Cursors.Arrow;
    }

    /// <summary>
    /// For each table column a member with the same name is looked up on the runtime type of
    /// movieInfo; a field is read, a method is invoked without arguments, a property is read, and
    /// the result is stored in the row. Columns with no matching member keep their previous value,
    /// DBNull on a fresh row. Object is then overwritten with the instance itself.
    /// </summary>
    private void UpdateRowValues(DataRow row, MovieInfo movieInfo)
    {
      foreach (DataColumn column in m_moviesTable.Columns)
      {
        BindingFlags flags = BindingFlags.GetProperty;
        MemberInfo[] members = movieInfo.GetType().GetMember(column.ColumnName);
        if (members != null && members.Length > 0)
        {
          switch (members[0].MemberType)
          {
            case MemberTypes.Field:
              flags = BindingFlags.GetField;
              break;
            case MemberTypes.Method:
              flags = BindingFlags.InvokeMethod;
              break;
            case MemberTypes.Property:
              flags = BindingFlags.GetProperty;
              break;
          }
          row[column] = movieInfo.GetType().InvokeMember(column.ColumnName,
          flags, null, movieInfo, null);
        }
      }
      row["Object"] = movieInfo;
    }

    /// <summary>
    /// Adds and at once commits the row so it is Unchanged; AcceptChanges covers the whole table,
    /// which also finalises any row deleted through the grid earlier.
    /// </summary>
    private DataRow InsertRow(MovieInfo movieInfo)
    {
      DataRow row = m_moviesTable.NewRow();
      UpdateRowValues(row, movieInfo); 
      m_moviesTable.Rows.Add(row);
      m_moviesTable.AcceptChanges();
      return row;
    }

    /// <summary>
    /// Writes into an existing row in place, so the row keeps its position in the view and the
    /// current selection is not lost.
    /// </summary>
    private void UpdateRow(DataRow row, MovieInfo movieInfo)
    {
      UpdateRowValues(row, movieInfo);
      m_moviesTable.AcceptChanges();
    }

    /// <summary>
    /// A failing Initialize, for any exception, shows an error and unbinds the grid, so nothing is
    /// listed until a later call succeeds.
    /// </summary>
    private void LoadSettings()
    {
      ConfigurationWrapper configuration = new ConfigurationWrapper();
      Configuration.Sections.ConnectionSection connection = configuration.ConnectionSection;
      try
      {
        MovieServiceFactory.Initialize(connection.Host, connection.Port);
        // A grid unbound by an earlier failure is bound again once the server answers.
        bindingSource.DataSource = m_moviesView;
      }
      catch
      {
        MessageBox.Show(this, ResourceUtils.GetString("main", 7),
          ResourceUtils.GetString("common", 0),
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        bindingSource.DataSource = null;
      }
    }

    /// <summary>
    /// Genres and actors are queried with id 0 because the new movie has no id yet.
    /// </summary>
    public void AddMovie(object sender, EventArgs e)
    {
      using (EditForm edit = new EditForm())
      {
        IMovieService service = MovieServiceFactory.getMovieService();
        edit.AvailableGenres = service.FindAvailableGenres(0);
        edit.AvailableActors = service.FindAvailableActors(0);
        edit.Data = new MovieInfo();
        if (edit.ShowDialog(this) == DialogResult.OK)
        {
          MovieInfo movieInfo = edit.Data;
          // The picture is sent as Base64 text of the file's bytes; a path that does not exist, or
          // is empty, sends null.
          movieInfo.Picture = File.Exists(movieInfo.PictureFileName) ? Convert.ToBase64String(File.ReadAllBytes(movieInfo.PictureFileName)) : null;
          long id = service.InsertMovieInfo(movieInfo);
          // Reloads the stored record by the id the service returned so the row shows server-side
          // values, not only the form's data.
          InsertRow(service.FindMovieInfoById(id));
          // Moves the selection to the new row by matching the boxed Int64 Id; if the current
          // filter hides the row nothing matches and the position stays where it was.
          foreach (DataRowView item in bindingSource.List)
          {
            if (item["Id"].Equals(id))
            {
              bindingSource.Position = bindingSource.List.IndexOf(item);
              break;
            }
          }
        }
      }
    }

    public void EditMovie(object sender, EventArgs e)
    {
      // Nothing current, for example an empty or unbound list, means there is nothing to edit and
      // the method returns quietly.
      NamedEntity current = CurrentRowObject as NamedEntity;
      if (current == null)
      {
        return;
      }
      IMovieService service = MovieServiceFactory.getMovieService();
      MovieInfo originalData = service.FindMovieInfoById(current.Id);
      // The stored Base64 picture is written to a temporary file so the edit form can work with a
      // file path; those files are removed by Utils.DeleteTempFiles when the form closes.
      if (originalData != null && originalData.Picture != null && originalData.Picture != String.Empty)
      {
        originalData.PictureFileName = Utils.GetTempFileName();
        File.WriteAllBytes(originalData.PictureFileName, Convert.FromBase64String(originalData.Picture));
      }

      using (EditForm edit = new EditForm())
      {
        edit.AvailableGenres = service.FindAvailableGenres(current.Id);
        edit.AvailableActors = service.FindAvailableActors(current.Id);
        edit.Data = originalData;
        if (edit.ShowDialog(this) == DialogResult.OK)
        {          
          MovieInfo movieInfo = edit.Data;
          // Example: only the genre list changed, so changed is false, Picture is null and the
          // service is told not to replace the picture; renaming the movie or choosing another
          // image makes it true.
          bool changed = originalData.PictureFileName != movieInfo.PictureFileName ||
                         originalData.Name != movieInfo.Name;
          movieInfo.Picture = changed && File.Exists(movieInfo.PictureFileName) ? Convert.ToBase64String(File.ReadAllBytes(movieInfo.PictureFileName)) : null;
          service.UpdateMovieInfo(movieInfo, changed);
          // Refetches after the update and writes the result into the current row, then re-renders
          // the details pane, so the grid and browser show what the server stored.
          originalData = service.FindMovieInfoById(originalData.Id);
          UpdateRow(CurrentRow, originalData);
          ShowMovieInfo();
        }
      }
    }

    public void DeleteMovie(object sender, EventArgs e)
    {
      MovieInfo movieInfo = CurrentRowObject as MovieInfo;
      // The confirmation text is formatted with the movie's name; the service delete comes first
      // and the grid row is removed only after it returns.
      if (MessageBox.Show(String.Format(ResourceUtils.GetString("main", 8), movieInfo.Name),
              ResourceUtils.GetString("common", 1), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        MovieServiceFactory.getMovieService().DeleteMovieInfo(movieInfo);
        // Deletes the row through the view; it drops out of the visible rows at once and leaves
        // the table at the next AcceptChanges or Clear.
        bindingSource.RemoveCurrent();
      }
    }

    public void ChangeSettings(object sender, EventArgs e)
    {
      using (ConfigurationForm configForm = new ConfigurationForm())
      {
        // On OK the new settings are saved, the service is initialised again with the new host and
        // port, and the list is reloaded from it.
        if (configForm.ShowDialog() == DialogResult.OK)
        {
          configForm.SaveSettings();
          LoadSettings();
          RefreshList();
        }
      }
    }

    public void ShowMovieInfo()
    {
      // Cleared first so that no selection or a template error leaves an empty pane instead of the
      // previous movie.
      browser.DocumentText = "";
      try
      {
        MovieInfo movieInfo = CurrentRowObject as MovieInfo;
        if (movieInfo != null)
        {
          browser.DocumentText = TemplateUtils.TransformMovie(movieInfo, null);
        }
      }
      catch
      {
        MessageBox.Show(this, ResourceUtils.GetString("main", 14),
          ResourceUtils.GetString("common", 0),
          MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// RowIndex is -1 for the column header row, so double-clicking a header does not open the
    /// editor; the cast selects the EventArgs overload.
    /// </summary>
    private void EditMovie(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex >= 0)
      {
        EditMovie(sender, (EventArgs)e);
      }
    }

    private void ApplicationForm_Shown(object sender, EventArgs e)
    {
      ShowMovieInfo();
    }

    private void RefreshList(object sender, EventArgs e)
    {
      RefreshList();
    }

    private void ApplicationForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Keyed by DisplayIndex, which is unique per column, so the saved list follows the order the
      // user sees after dragging columns; columns without a known Field are not saved.
      SortedList columns = new SortedList();
      foreach (DataGridViewColumn column in movieGrid.Columns)
      {
        Field field = Fields.FindFieldByName(column.Name);
        if (field != null)
        {
          columns.Add(column.DisplayIndex, new Column(field, column.Width));
        }
      }

      ConfigurationWrapper configuration = new ConfigurationWrapper();
      configuration.GUISection.Columns = new ArrayList(columns.Values);
      configuration.SaveConfiguration();

      // remove all tmp files
      Utils.DeleteTempFiles();
    }

    /// <summary>
    /// Re-applies every localized caption, tooltip and status text for the current language; it is
    /// called from the constructor and after a language change.
    /// </summary>
    private void UpdateUI()
    {
      fileMenuItem.Text = ResourceUtils.GetString("main", 0);
      exitMenuItem.Text = ResourceUtils.GetString("main", 1);
      printMenuItem.Text = ResourceUtils.GetString("main", 15);
      exportMenuItem.Text = ResourceUtils.GetString("main", 16);
      exportTextMenuItem.Text = ResourceUtils.GetString("main", 17);
      exportHTMLMenuItem.Text = ResourceUtils.GetString("main", 18);
      exportAMCMenuItem.Text = ResourceUtils.GetString("main", 19);
      viewMenuItem.Text = ResourceUtils.GetString("main", 23);
      columnsMenuItem.Text = ResourceUtils.GetString("main", 21);
      refreshMenuItem.Text = ResourceUtils.GetString("main", 12);
      toolsMenuItem.Text = ResourceUtils.GetString("main", 2);
      listsMenuItem.Text = ResourceUtils.GetString("main", 24);
      languageMenuItem.Text = ResourceUtils.GetString("main", 3);
      settingsMenuItem.Text = ResourceUtils.GetString("main", 4);
      titleColumn.HeaderText = ResourceUtils.GetString("main", 5);
      movieCountLabel.Text = String.Format(ResourceUtils.GetString("main", 6), bindingSource.Count.ToString());
      selectedCountLabel.Text = String.Format(ResourceUtils.GetString("main", 20), movieGrid.SelectedRows.Count, bindingSource.Count.ToString());

      // ToolTips
      refreshButton.ToolTipText = ResourceUtils.GetString("main", 12);
      addToolButton.ToolTipText = ResourceUtils.GetString("main", 9);
      editToolButton.ToolTipText = ResourceUtils.GetString("main", 10);
      deleteToolButton.ToolTipText = ResourceUtils.GetString("main", 11);
      columnsToolButton.ToolTipText = ResourceUtils.GetString("main", 21);
      optionsToolButton.ToolTipText = ResourceUtils.GetString("main", 4);
      importFilesToolButton.ToolTipText = ResourceUtils.GetString("main", 27);

      addContextMenuItem.Text = ResourceUtils.GetString("main", 9);
      editContextMenuItem.Text = ResourceUtils.GetString("main", 10);
      deleteContextMenuItem.Text = ResourceUtils.GetString("main", 11);
      columnsContextMenuItem.Text = ResourceUtils.GetString("main", 25);
      templatesMenuItem.Text =  ResourceUtils.GetString("main", 13);

      // Clears all grid columns, the designer's title column included, and rebuilds them from
      // GUISection.Columns.
      UpdateMovieGrid();

    }

    private void ChangeLanguage(object sender, EventArgs e)
    {
      ToolStripMenuItem languageItem = sender as ToolStripMenuItem;
      // Clicking the language already checked does nothing; otherwise the choice is saved, the
      // check mark moves and the UI and details pane are redrawn.
      if (!languageItem.Checked)
      {
        ConfigurationWrapper configuration = new ConfigurationWrapper();
        configuration.GUISection.Language = languageItem.Text;
        configuration.SaveConfiguration();

        foreach (ToolStripMenuItem item in this.languageMenuItem.DropDownItems)
        {
          item.Checked = false;
        }
        languageItem.Checked = true;
        ResourceUtils.SetCurrentLanguage(languageItem.Text);
        UpdateUI();
        ShowMovieInfo();
      }
    }

    private void ChangeTemplate(object sender, EventArgs e)
    {
      ToolStripMenuItem item = sender as ToolStripMenuItem;
      // Same pattern as ChangeLanguage: the template name from Tag is saved, only the clicked item
      // is checked, and the details pane is rendered again.
      if (!item.Checked)
      {
        ConfigurationWrapper configuration = new ConfigurationWrapper();
        configuration.GUISection.Template = item.Tag as string;
        configuration.SaveConfiguration();

        foreach (ToolStripMenuItem currItem in this.templatesMenuItem.DropDownItems)
        {
          currItem.Checked = false;
        }
        item.Checked = true;
        ShowMovieInfo();
      }
    }

    private void printMenuItem_Click(object sender, EventArgs e)
    {
      using (PrintForm form = new PrintForm())
      {
        ArrayList selectedItems = new ArrayList();
        // Collects the MovieInfo objects of the selected rows in SelectedRows order; the total
        // passed alongside is the visible, filtered row count.
        foreach (DataGridViewRow row in movieGrid.SelectedRows)
        {
          selectedItems.Add(((DataRowView)row.DataBoundItem)["Object"]);
        }
        form.SelectedMovies = selectedItems;
        form.AllMoviesCount = bindingSource.Count;
        form.ShowDialog(this);
      }
    }

    private void exportTextMenuItem_Click(object sender, EventArgs e)
    {
      using (TextExportForm form = new TextExportForm())
      {
        ArrayList selectedItems = new ArrayList();
        foreach (DataGridViewRow row in movieGrid.SelectedRows)
        {
          selectedItems.Add(((DataRowView)row.DataBoundItem)["Object"]);
        }
        form.SelectedMovies = selectedItems;
        form.AllMoviesCount = bindingSource.Count;
        form.ShowDialog(this);
      }
    }

    private void exportAMCMenuItem_Click(object sender, EventArgs e)
    {
      using (AMCExportForm form = new AMCExportForm())
      {
        ArrayList selectedItems = new ArrayList();
        foreach (DataGridViewRow row in movieGrid.SelectedRows)
        {
          selectedItems.Add(((DataRowView)row.DataBoundItem)["Object"]);
        }
        form.SelectedMovies = selectedItems;
        form.AllMoviesCount = bindingSource.Count;
        form.ShowDialog(this);
      }
    }

    private void exportHTMLMenuItem_Click(object sender, EventArgs e)
    {
      using (HTMLExportForm form = new HTMLExportForm())
      {
        ArrayList selectedItems = new ArrayList();
        foreach (DataGridViewRow row in movieGrid.SelectedRows)
        {
          selectedItems.Add(((DataRowView)row.DataBoundItem)["Object"]);
        }
        form.SelectedMovies = selectedItems;
        form.AllMoviesCount = bindingSource.Count;
        form.ShowDialog(this);
      }
    }

    private void columnsButton_Click(object sender, EventArgs e)
    {
      using (FieldsForm form = new FieldsForm())
      {
        form.Text = ResourceUtils.GetString("main", 22);
        ConfigurationWrapper configuration = new ConfigurationWrapper();
        // Current columns are passed to the dialog in on-screen order, keyed by DisplayIndex as on
        // closing.
        SortedList fields = new SortedList();
        foreach (DataGridViewColumn column in movieGrid.Columns)
        {
          Field field = Fields.FindFieldByName(column.Name);
          if (field != null)
          {
            fields.Add(column.DisplayIndex, field);
          }
        }
        form.SelectedFields = new ArrayList(fields.Values);
        if (form.ShowDialog(this) == DialogResult.OK)
        {
          ArrayList columns = new ArrayList();
          foreach (Field field in form.SelectedFields)
          {
            // Width 0 marks no saved width; UpdateMovieGrid only applies widths above zero, so
            // these columns start at the default width.
            columns.Add(new Column(field, 0));
          }
          configuration.GUISection.Columns = columns;
          configuration.SaveConfiguration();
          // update movie grid
          UpdateMovieGrid();
        }
      }
    }

    private void UpdateMovieGrid()
    {
      movieGrid.Columns.Clear();
      ConfigurationWrapper configuration = new ConfigurationWrapper();
      foreach (Column column in configuration.GUISection.Columns)
      {
        DataGridViewColumn gridColumn = null;
        // Boolean fields get a check box column; every other field is shown as text using the
        // field's Format string.
        if (column.Field is BooleanField)
        {
          gridColumn = new DataGridViewCheckBoxColumn();
        }
        else
        {
          gridColumn = new DataGridViewTextBoxColumn();
        }
        gridColumn.HeaderText = column.Field.DisplayName;
        gridColumn.Name = column.Field.Name;
        gridColumn.ReadOnly = true;
        gridColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
        gridColumn.DefaultCellStyle.Format = column.Field.Format;
        gridColumn.DataPropertyName = column.DataPropertyName;
        if (column.Width > 0)
        {
          gridColumn.Width = column.Width;
        }
        movieGrid.Columns.Add(gridColumn);
      }
    }

    private void movieGrid_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
    {
      // Switching to AllCells sizes the column to fit its content, and switching back to NotSet
      // returns it to manual sizing while keeping that width.
      movieGrid.Columns[e.ColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      movieGrid.InvalidateColumn(e.ColumnIndex);
      movieGrid.Columns[e.ColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
      movieGrid.InvalidateColumn(e.ColumnIndex);
    }

    private void listsMenuItem_Click(object sender, EventArgs e)
    {
      using (ReferenceForm form = new ReferenceForm())
      {
        form.ShowDialog(this);
      }
    }

    private void movieGrid_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // Marked handled so the grid's own Enter handling does not also run; the edit menu item
        // shows Enter as its shortcut text for this reason.
        e.Handled = true;
        EditMovie(sender, e);
      }
    }

    private void ImportFiles(object sender, EventArgs e)
    {
      using (ImportFilesForm form = new ImportFilesForm())
      {
        IMovieService service = MovieServiceFactory.getMovieService();
        // The list is reloaded after the dialog closes, whatever it returned, so any imported
        // files appear in the grid.
        form.Files = service.GetNewFiles();
        form.ShowDialog(this);
        RefreshList();
      }
    }

    #endregion

    private void movieGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      bool unAvailable = false;
      // Runs for every cell painted, so each cell scans the row's files; one missing file is
      // enough to colour the whole row red, and a movie with no files keeps normal colours.
      MovieInfo movieInfo = (movieGrid.Rows[e.RowIndex].DataBoundItem as DataRowView)["Object"] as MovieInfo;
      if (movieInfo != null && movieInfo.Files != null && movieInfo.Files.Count > 0)
      {
        foreach (ShareFile file in movieInfo.Files)
        {
          unAvailable = unAvailable || !file.Exist;
        }
      }
      if (unAvailable)
      {
        e.CellStyle.BackColor = Color.Red;
        e.CellStyle.SelectionBackColor = Color.DarkRed;
      }
    }

    /// <summary>
    /// Null when nothing is current; otherwise the DataRow behind the current view item, which
    /// EditMovie updates in place.
    /// </summary>
    private DataRow CurrentRow
    {
      get
      {
        if (bindingSource.Current != null)
        {
          return (bindingSource.Current as DataRowView).Row;
        }
        return null;
      }
    }

    /// <summary>
    /// Returns the object stored in the Object column of the current row, or null when there is
    /// none.
    /// </summary>
    private object CurrentRowObject
    {
      get
      {
        if (bindingSource.Current != null)
        {
          return (bindingSource.Current as DataRowView)["Object"];
        }
        return null;
      }
    }

    private void filterToolTextBox_TextChanged(object sender, EventArgs e)
    {
      string filter = String.Empty;

      // Empty text yields an empty RowFilter, which shows all rows again.
      if (!String.IsNullOrEmpty(filterToolTextBox.Text))
      {
        // One LIKE term per table column, joined with OR, so a match in any column keeps the row;
        // non-string columns, Id and Object included, are first converted to text.
        foreach (DataColumn column in m_moviesTable.Columns)
        {
          if (filter.Length > 0)
          {
            filter += " OR ";
          }
          string columnItem = column.ColumnName;
          if (!column.DataType.Equals(Type.GetType("System.String")))
          {
            columnItem = "Convert(" + column + ",'System.String')";
          }
          // Escapes the pattern in a set order: '[' goes to a placeholder so the brackets added
          // for ']' are not escaped again. Example: a[b]'c becomes a[[]b[]]''c, giving Title LIKE
          // '*a[[]b[]]''c*'.
          string filterValue = filterToolTextBox.Text.Replace("[", "\u0001").Replace("]", "[]]").Replace("\u0001", "[[]")
            .Replace("*", "[*]").Replace("%", "[%]").Replace("'", "''");
          filter += columnItem + " LIKE '*" +  filterValue + "*'" ;

        }
      }
      m_moviesView.RowFilter = filter; 
    }

    private void manageFiltersToolMenuItem_Click(object sender, EventArgs e)
    {
      using (FilterForm form = new FilterForm())
      {
        form.ShowDialog(this);
      }
    }
  }
}
