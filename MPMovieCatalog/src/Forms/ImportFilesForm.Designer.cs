using System.Collections.Generic;
using MPMovieCatalog.Forms.Grid;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms
{
    partial class ImportFilesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFilesForm));
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusTotalCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusSelectedCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.refreshToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkToolButton = new System.Windows.Forms.ToolStripSplitButton();
            this.checkAllToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolButton = new System.Windows.Forms.ToolStripButton();
            this.addSelectedToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.previewToolButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.filesGridView = new System.Windows.Forms.DataGridView();
            this.selectColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.fileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.coverArtComboBox = new System.Windows.Forms.ComboBox();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.matchedMoviesColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.coverArtsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.movieInfoBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusTotalCountLabel,
            this.statusSelectedCountLabel,
            this.statusLabel,
            this.statusProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 443);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(798, 22);
            this.statusStrip.TabIndex = 5;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusTotalCountLabel
            // 
            this.statusTotalCountLabel.AutoSize = false;
            this.statusTotalCountLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusTotalCountLabel.Name = "statusTotalCountLabel";
            this.statusTotalCountLabel.Size = new System.Drawing.Size(120, 17);
            this.statusTotalCountLabel.Text = "TotalCount";
            this.statusTotalCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusSelectedCountLabel
            // 
            this.statusSelectedCountLabel.AutoSize = false;
            this.statusSelectedCountLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusSelectedCountLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusSelectedCountLabel.Name = "statusSelectedCountLabel";
            this.statusSelectedCountLabel.Size = new System.Drawing.Size(120, 17);
            this.statusSelectedCountLabel.Text = "SelectedCount";
            this.statusSelectedCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(441, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.Text = "Status";
            // 
            // statusProgressBar
            // 
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.Size = new System.Drawing.Size(100, 16);
            this.statusProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolButton,
            this.toolStripSeparator1,
            this.checkToolButton,
            this.toolStripSeparator2,
            this.searchToolButton,
            this.addSelectedToolButton,
            this.toolStripSeparator4,
            this.previewToolButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(798, 31);
            this.toolStrip.TabIndex = 6;
            // 
            // refreshToolButton
            // 
            this.refreshToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.refreshToolButton.Image = global::MPMovieCatalog.Properties.Resources.refresh24;
            this.refreshToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.refreshToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolButton.Name = "refreshToolButton";
            this.refreshToolButton.Size = new System.Drawing.Size(28, 28);
            this.refreshToolButton.ToolTipText = "Refresh";
            this.refreshToolButton.Click += new System.EventHandler(this.refreshToolButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // checkToolButton
            // 
            this.checkToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.checkToolButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllToolMenuItem,
            this.uncheckAllToolMenuItem});
            this.checkToolButton.Image = global::MPMovieCatalog.Properties.Resources.checks24;
            this.checkToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.checkToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.checkToolButton.Name = "checkToolButton";
            this.checkToolButton.Size = new System.Drawing.Size(40, 28);
            this.checkToolButton.ToolTipText = "Check/uncheck files";
            // 
            // checkAllToolMenuItem
            // 
            this.checkAllToolMenuItem.Name = "checkAllToolMenuItem";
            this.checkAllToolMenuItem.Size = new System.Drawing.Size(128, 22);
            this.checkAllToolMenuItem.Text = "Check All";
            this.checkAllToolMenuItem.Click += new System.EventHandler(this.CheckToolMenuItemClick);
            // 
            // uncheckAllToolMenuItem
            // 
            this.uncheckAllToolMenuItem.Name = "uncheckAllToolMenuItem";
            this.uncheckAllToolMenuItem.Size = new System.Drawing.Size(128, 22);
            this.uncheckAllToolMenuItem.Text = "Uncheck All";
            this.uncheckAllToolMenuItem.Click += new System.EventHandler(this.CheckToolMenuItemClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // searchToolButton
            // 
            this.searchToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.searchToolButton.Image = global::MPMovieCatalog.Properties.Resources.find24;
            this.searchToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.searchToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchToolButton.Name = "searchToolButton";
            this.searchToolButton.Size = new System.Drawing.Size(28, 28);
            this.searchToolButton.ToolTipText = "Search movies for selected files";
            this.searchToolButton.Click += new System.EventHandler(this.SearchToolButtonClick);
            // 
            // addSelectedToolButton
            // 
            this.addSelectedToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addSelectedToolButton.Image = global::MPMovieCatalog.Properties.Resources.add;
            this.addSelectedToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addSelectedToolButton.Name = "addSelectedToolButton";
            this.addSelectedToolButton.Size = new System.Drawing.Size(23, 28);
            this.addSelectedToolButton.ToolTipText = "Add selected movies";
            this.addSelectedToolButton.Click += new System.EventHandler(this.AddSelectedToolButtonClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // previewToolButton
            // 
            this.previewToolButton.CheckOnClick = true;
            this.previewToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.previewToolButton.Image = global::MPMovieCatalog.Properties.Resources.movie_view24;
            this.previewToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.previewToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.previewToolButton.Name = "previewToolButton";
            this.previewToolButton.Size = new System.Drawing.Size(28, 28);
            this.previewToolButton.ToolTipText = "Preview movie info";
            this.previewToolButton.CheckStateChanged += new System.EventHandler(this.PreviewToolButtonCheckStateChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 31);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.filesGridView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.webBrowser);
            this.splitContainer.Panel2.Controls.Add(this.coverArtComboBox);
            this.splitContainer.Size = new System.Drawing.Size(798, 412);
            this.splitContainer.SplitterDistance = 500;
            this.splitContainer.TabIndex = 7;
            // 
            // filesGridView
            // 
            this.filesGridView.AllowUserToAddRows = false;
            this.filesGridView.AllowUserToDeleteRows = false;
            this.filesGridView.AllowUserToOrderColumns = true;
            this.filesGridView.AllowUserToResizeRows = false;
            this.filesGridView.AutoGenerateColumns = false;
            this.filesGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.filesGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.filesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.filesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectColumn,
            this.fileNameColumn,
            this.matchedMoviesColumn});
            this.filesGridView.DataSource = this.bindingSource;
            this.filesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filesGridView.GridColor = System.Drawing.SystemColors.Control;
            this.filesGridView.Location = new System.Drawing.Point(0, 0);
            this.filesGridView.Name = "filesGridView";
            this.filesGridView.RowHeadersVisible = false;
            
            this.filesGridView.RowTemplate.Height = 18;
            this.filesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.filesGridView.Size = new System.Drawing.Size(500, 412);
            this.filesGridView.TabIndex = 4;
            this.filesGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.FilesGridViewCellValueChanged);
            this.filesGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.FilesGridViewRowsAdded);
            this.filesGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.FilesGridViewCurrentCellDirtyStateChanged);
            this.filesGridView.SelectionChanged += new System.EventHandler(this.FilesGridViewSelectionChanged);
            // 
            // selectColumn
            // 
            this.selectColumn.DataPropertyName = "Import";
            this.selectColumn.Frozen = true;
            this.selectColumn.HeaderText = "";
            this.selectColumn.Name = "selectColumn";
            this.selectColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.selectColumn.Width = 25;
            // 
            // fileNameColumn
            // 
            this.fileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fileNameColumn.DataPropertyName = "Name";
            this.fileNameColumn.FillWeight = 282.5581F;
            this.fileNameColumn.HeaderText = "Name";
            this.fileNameColumn.Name = "fileNameColumn";
            this.fileNameColumn.ReadOnly = true;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 21);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(294, 391);
            this.webBrowser.TabIndex = 4;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // coverArtComboBox
            // 
            this.coverArtComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.coverArtComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coverArtComboBox.FormattingEnabled = true;
            this.coverArtComboBox.Location = new System.Drawing.Point(0, 0);
            this.coverArtComboBox.Name = "coverArtComboBox";
            this.coverArtComboBox.Size = new System.Drawing.Size(294, 21);
            this.coverArtComboBox.TabIndex = 3;
            this.coverArtComboBox.SelectionChangeCommitted += new System.EventHandler(this.CoverArtComboBoxSelectionChangeCommitted);
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewComboBoxColumn1.DataPropertyName = "SelectedMovie";
            this.dataGridViewComboBoxColumn1.DropDownWidth = 2;
            this.dataGridViewComboBoxColumn1.FillWeight = 8.720946F;
            this.dataGridViewComboBoxColumn1.HeaderText = "Matched movies";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            // 
            // matchedMoviesColumn
            // 
            this.matchedMoviesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.matchedMoviesColumn.DataPropertyName = "SelectedMovie";
            this.matchedMoviesColumn.DropDownWidth = 2;
            this.matchedMoviesColumn.FillWeight = 8.720946F;
            this.matchedMoviesColumn.HeaderText = "Matched movies";
            this.matchedMoviesColumn.Name = "matchedMoviesColumn";
            // 
            // coverArtsBackgroundWorker
            // 
            this.coverArtsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CoverArtsBackgroundWorker_DoWork);
            this.coverArtsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CoverArtsBackgroundWorker_RunWorkerCompleted);
            // 
            // movieInfoBackgroundWorker
            // 
            this.movieInfoBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MovieInfoBackgroundWorker_DoWork);
            this.movieInfoBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MovieInfoBackgroundWorker_RunWorkerCompleted);
            // 
            // ImportFilesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(798, 465);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportFilesForm";
            this.ShowInTaskbar = false;
            this.Text = "Import Files";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox coverArtComboBox;
        private System.Windows.Forms.ToolStripButton previewToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ToolStripSplitButton checkToolButton;
        private System.Windows.Forms.ToolStripButton refreshToolButton;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolMenuItem;
        private System.Windows.Forms.ToolStripButton addSelectedToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripButton searchToolButton;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.DataGridViewComboBoxColumn matchedMoviesColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileNameColumn;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.DataGridView filesGridView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectColumn;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.ToolStripStatusLabel statusTotalCountLabel;
        private System.Windows.Forms.ToolStripStatusLabel statusSelectedCountLabel;
        private System.Windows.Forms.ToolStripProgressBar statusProgressBar;
        private System.ComponentModel.BackgroundWorker coverArtsBackgroundWorker;
        private System.ComponentModel.BackgroundWorker movieInfoBackgroundWorker;
        private List<MoviePicture> m_coverArts = new List<MoviePicture>();
        private DataGridViewMultiColumnComboColumn m_matchedMoviesColumn;
        private int m_counter;
    }
}
