namespace MPMovieCatalog.Export.Forms
{
  partial class AMCExportForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMCExportForm));
      this.fileLabel = new System.Windows.Forms.Label();
      this.fileTextBox = new System.Windows.Forms.TextBox();
      this.browseButton = new System.Windows.Forms.Button();
      this.moviesGroupBox = new System.Windows.Forms.GroupBox();
      this.selectedMoviesRadioButton = new System.Windows.Forms.RadioButton();
      this.allMoviesRadioButton = new System.Windows.Forms.RadioButton();
      this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.exportButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.encodingComboBox = new System.Windows.Forms.ComboBox();
      this.encodingLabel = new System.Windows.Forms.Label();
      this.moviesGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // fileLabel
      // 
      this.fileLabel.AutoSize = true;
      this.fileLabel.Location = new System.Drawing.Point(8, 12);
      this.fileLabel.Name = "fileLabel";
      this.fileLabel.Size = new System.Drawing.Size(23, 13);
      this.fileLabel.TabIndex = 0;
      this.fileLabel.Text = "File";
      // 
      // fileTextBox
      // 
      this.fileTextBox.Location = new System.Drawing.Point(40, 8);
      this.fileTextBox.Name = "fileTextBox";
      this.fileTextBox.Size = new System.Drawing.Size(336, 20);
      this.fileTextBox.TabIndex = 1;
      // 
      // browseButton
      // 
      this.browseButton.Location = new System.Drawing.Point(384, 7);
      this.browseButton.Name = "browseButton";
      this.browseButton.Size = new System.Drawing.Size(75, 23);
      this.browseButton.TabIndex = 2;
      this.browseButton.Text = "Browse...";
      this.browseButton.UseVisualStyleBackColor = true;
      this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
      // 
      // moviesGroupBox
      // 
      this.moviesGroupBox.Controls.Add(this.selectedMoviesRadioButton);
      this.moviesGroupBox.Controls.Add(this.allMoviesRadioButton);
      this.moviesGroupBox.Location = new System.Drawing.Point(8, 32);
      this.moviesGroupBox.Name = "moviesGroupBox";
      this.moviesGroupBox.Size = new System.Drawing.Size(272, 80);
      this.moviesGroupBox.TabIndex = 3;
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
      // saveFileDialog
      // 
      this.saveFileDialog.DefaultExt = "xml";
      this.saveFileDialog.Filter = "XML files|*.xml|All files|*.*";
      // 
      // exportButton
      // 
      this.exportButton.Location = new System.Drawing.Point(472, 8);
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
      this.cancelButton.Location = new System.Drawing.Point(472, 40);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 9;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // encodingComboBox
      // 
      this.encodingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.encodingComboBox.FormattingEnabled = true;
      this.encodingComboBox.Location = new System.Drawing.Point(288, 56);
      this.encodingComboBox.Name = "encodingComboBox";
      this.encodingComboBox.Size = new System.Drawing.Size(168, 21);
      this.encodingComboBox.TabIndex = 14;
      // 
      // encodingLabel
      // 
      this.encodingLabel.AutoSize = true;
      this.encodingLabel.Location = new System.Drawing.Point(288, 40);
      this.encodingLabel.Name = "encodingLabel";
      this.encodingLabel.Size = new System.Drawing.Size(52, 13);
      this.encodingLabel.TabIndex = 13;
      this.encodingLabel.Text = "Encoding";
      // 
      // AMCExportForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(557, 119);
      this.Controls.Add(this.encodingComboBox);
      this.Controls.Add(this.encodingLabel);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.exportButton);
      this.Controls.Add(this.moviesGroupBox);
      this.Controls.Add(this.browseButton);
      this.Controls.Add(this.fileTextBox);
      this.Controls.Add(this.fileLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AMCExportForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "AMC export";
      this.Load += new System.EventHandler(this.AMCExportForm_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AMCExportForm_FormClosing);
      this.moviesGroupBox.ResumeLayout(false);
      this.moviesGroupBox.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label fileLabel;
    private System.Windows.Forms.TextBox fileTextBox;
    private System.Windows.Forms.Button browseButton;
    private System.Windows.Forms.GroupBox moviesGroupBox;
    private System.Windows.Forms.RadioButton selectedMoviesRadioButton;
    private System.Windows.Forms.RadioButton allMoviesRadioButton;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.Button exportButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.ComboBox encodingComboBox;
    private System.Windows.Forms.Label encodingLabel;
  }
}
