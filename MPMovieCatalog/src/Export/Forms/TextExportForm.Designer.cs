namespace MPMovieCatalog.Export.Forms
{
  partial class TextExportForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextExportForm));
      this.fileLabel = new System.Windows.Forms.Label();
      this.fileTextBox = new System.Windows.Forms.TextBox();
      this.browseButton = new System.Windows.Forms.Button();
      this.moviesGroupBox = new System.Windows.Forms.GroupBox();
      this.selectedMoviesRadioButton = new System.Windows.Forms.RadioButton();
      this.allMoviesRadioButton = new System.Windows.Forms.RadioButton();
      this.fieldNamesCheckBox = new System.Windows.Forms.CheckBox();
      this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.delimiterGroupBox = new System.Windows.Forms.GroupBox();
      this.spaceRadioButton = new System.Windows.Forms.RadioButton();
      this.tabRadioButton = new System.Windows.Forms.RadioButton();
      this.semicolonRadioButton = new System.Windows.Forms.RadioButton();
      this.commaRadioButton = new System.Windows.Forms.RadioButton();
      this.textQualifierGroupBox = new System.Windows.Forms.GroupBox();
      this.noneRadioButton = new System.Windows.Forms.RadioButton();
      this.doubleQuoteRadioButton = new System.Windows.Forms.RadioButton();
      this.singleQuoteRadioButton = new System.Windows.Forms.RadioButton();
      this.lineBreaksGroupBox = new System.Windows.Forms.GroupBox();
      this.replaceNoneRadioButton = new System.Windows.Forms.RadioButton();
      this.replaceSpaceRadioButton = new System.Windows.Forms.RadioButton();
      this.replaceNewLineRadioButton = new System.Windows.Forms.RadioButton();
      this.exportButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.fieldsButton = new System.Windows.Forms.Button();
      this.encodingLabel = new System.Windows.Forms.Label();
      this.encodingComboBox = new System.Windows.Forms.ComboBox();
      this.moviesGroupBox.SuspendLayout();
      this.delimiterGroupBox.SuspendLayout();
      this.textQualifierGroupBox.SuspendLayout();
      this.lineBreaksGroupBox.SuspendLayout();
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
      this.fileTextBox.Location = new System.Drawing.Point(48, 8);
      this.fileTextBox.Name = "fileTextBox";
      this.fileTextBox.Size = new System.Drawing.Size(352, 20);
      this.fileTextBox.TabIndex = 1;
      // 
      // browseButton
      // 
      this.browseButton.Location = new System.Drawing.Point(408, 8);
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
      this.moviesGroupBox.Size = new System.Drawing.Size(296, 80);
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
      // fieldNamesCheckBox
      // 
      this.fieldNamesCheckBox.AutoSize = true;
      this.fieldNamesCheckBox.Location = new System.Drawing.Point(8, 120);
      this.fieldNamesCheckBox.Name = "fieldNamesCheckBox";
      this.fieldNamesCheckBox.Size = new System.Drawing.Size(171, 17);
      this.fieldNamesCheckBox.TabIndex = 4;
      this.fieldNamesCheckBox.Text = "Include field names on first row";
      this.fieldNamesCheckBox.UseVisualStyleBackColor = true;
      // 
      // saveFileDialog
      // 
      this.saveFileDialog.DefaultExt = "csv";
      this.saveFileDialog.Filter = "Text files|*.txt;*.csv|All files|*.*";
      // 
      // delimiterGroupBox
      // 
      this.delimiterGroupBox.Controls.Add(this.spaceRadioButton);
      this.delimiterGroupBox.Controls.Add(this.tabRadioButton);
      this.delimiterGroupBox.Controls.Add(this.semicolonRadioButton);
      this.delimiterGroupBox.Controls.Add(this.commaRadioButton);
      this.delimiterGroupBox.Location = new System.Drawing.Point(8, 144);
      this.delimiterGroupBox.Name = "delimiterGroupBox";
      this.delimiterGroupBox.Size = new System.Drawing.Size(144, 112);
      this.delimiterGroupBox.TabIndex = 5;
      this.delimiterGroupBox.TabStop = false;
      this.delimiterGroupBox.Text = "Delimiter";
      // 
      // spaceRadioButton
      // 
      this.spaceRadioButton.AutoSize = true;
      this.spaceRadioButton.Location = new System.Drawing.Point(8, 88);
      this.spaceRadioButton.Name = "spaceRadioButton";
      this.spaceRadioButton.Size = new System.Drawing.Size(68, 17);
      this.spaceRadioButton.TabIndex = 9;
      this.spaceRadioButton.TabStop = true;
      this.spaceRadioButton.Text = "Space ( )";
      this.spaceRadioButton.UseVisualStyleBackColor = true;
      // 
      // tabRadioButton
      // 
      this.tabRadioButton.AutoSize = true;
      this.tabRadioButton.Location = new System.Drawing.Point(8, 64);
      this.tabRadioButton.Name = "tabRadioButton";
      this.tabRadioButton.Size = new System.Drawing.Size(46, 17);
      this.tabRadioButton.TabIndex = 8;
      this.tabRadioButton.TabStop = true;
      this.tabRadioButton.Text = "TAB";
      this.tabRadioButton.UseVisualStyleBackColor = true;
      // 
      // semicolonRadioButton
      // 
      this.semicolonRadioButton.AutoSize = true;
      this.semicolonRadioButton.Location = new System.Drawing.Point(8, 16);
      this.semicolonRadioButton.Name = "semicolonRadioButton";
      this.semicolonRadioButton.Size = new System.Drawing.Size(86, 17);
      this.semicolonRadioButton.TabIndex = 6;
      this.semicolonRadioButton.TabStop = true;
      this.semicolonRadioButton.Text = "Semicolon (;)";
      this.semicolonRadioButton.UseVisualStyleBackColor = true;
      // 
      // commaRadioButton
      // 
      this.commaRadioButton.AutoSize = true;
      this.commaRadioButton.Location = new System.Drawing.Point(8, 40);
      this.commaRadioButton.Name = "commaRadioButton";
      this.commaRadioButton.Size = new System.Drawing.Size(72, 17);
      this.commaRadioButton.TabIndex = 7;
      this.commaRadioButton.TabStop = true;
      this.commaRadioButton.Text = "Comma (,)";
      this.commaRadioButton.UseVisualStyleBackColor = true;
      // 
      // textQualifierGroupBox
      // 
      this.textQualifierGroupBox.Controls.Add(this.noneRadioButton);
      this.textQualifierGroupBox.Controls.Add(this.doubleQuoteRadioButton);
      this.textQualifierGroupBox.Controls.Add(this.singleQuoteRadioButton);
      this.textQualifierGroupBox.Location = new System.Drawing.Point(160, 144);
      this.textQualifierGroupBox.Name = "textQualifierGroupBox";
      this.textQualifierGroupBox.Size = new System.Drawing.Size(144, 112);
      this.textQualifierGroupBox.TabIndex = 6;
      this.textQualifierGroupBox.TabStop = false;
      this.textQualifierGroupBox.Text = "Text qualifier";
      // 
      // noneRadioButton
      // 
      this.noneRadioButton.AutoSize = true;
      this.noneRadioButton.Location = new System.Drawing.Point(8, 88);
      this.noneRadioButton.Name = "noneRadioButton";
      this.noneRadioButton.Size = new System.Drawing.Size(51, 17);
      this.noneRadioButton.TabIndex = 8;
      this.noneRadioButton.TabStop = true;
      this.noneRadioButton.Text = "None";
      this.noneRadioButton.UseVisualStyleBackColor = true;
      // 
      // doubleQuoteRadioButton
      // 
      this.doubleQuoteRadioButton.AutoSize = true;
      this.doubleQuoteRadioButton.Location = new System.Drawing.Point(8, 16);
      this.doubleQuoteRadioButton.Name = "doubleQuoteRadioButton";
      this.doubleQuoteRadioButton.Size = new System.Drawing.Size(103, 17);
      this.doubleQuoteRadioButton.TabIndex = 6;
      this.doubleQuoteRadioButton.TabStop = true;
      this.doubleQuoteRadioButton.Text = "Double quote (\")";
      this.doubleQuoteRadioButton.UseVisualStyleBackColor = true;
      // 
      // singleQuoteRadioButton
      // 
      this.singleQuoteRadioButton.AutoSize = true;
      this.singleQuoteRadioButton.Location = new System.Drawing.Point(8, 52);
      this.singleQuoteRadioButton.Name = "singleQuoteRadioButton";
      this.singleQuoteRadioButton.Size = new System.Drawing.Size(95, 17);
      this.singleQuoteRadioButton.TabIndex = 7;
      this.singleQuoteRadioButton.TabStop = true;
      this.singleQuoteRadioButton.Text = "Single quote (\')";
      this.singleQuoteRadioButton.UseVisualStyleBackColor = true;
      // 
      // lineBreaksGroupBox
      // 
      this.lineBreaksGroupBox.Controls.Add(this.replaceNoneRadioButton);
      this.lineBreaksGroupBox.Controls.Add(this.replaceSpaceRadioButton);
      this.lineBreaksGroupBox.Controls.Add(this.replaceNewLineRadioButton);
      this.lineBreaksGroupBox.Location = new System.Drawing.Point(312, 144);
      this.lineBreaksGroupBox.Name = "lineBreaksGroupBox";
      this.lineBreaksGroupBox.Size = new System.Drawing.Size(168, 112);
      this.lineBreaksGroupBox.TabIndex = 7;
      this.lineBreaksGroupBox.TabStop = false;
      this.lineBreaksGroupBox.Text = "Replace line breaks by";
      // 
      // replaceNoneRadioButton
      // 
      this.replaceNoneRadioButton.AutoSize = true;
      this.replaceNoneRadioButton.Location = new System.Drawing.Point(8, 88);
      this.replaceNoneRadioButton.Name = "replaceNoneRadioButton";
      this.replaceNoneRadioButton.Size = new System.Drawing.Size(95, 17);
      this.replaceNoneRadioButton.TabIndex = 8;
      this.replaceNoneRadioButton.TabStop = true;
      this.replaceNoneRadioButton.Text = "Do not replace";
      this.replaceNoneRadioButton.UseVisualStyleBackColor = true;
      // 
      // replaceSpaceRadioButton
      // 
      this.replaceSpaceRadioButton.AutoSize = true;
      this.replaceSpaceRadioButton.Location = new System.Drawing.Point(8, 16);
      this.replaceSpaceRadioButton.Name = "replaceSpaceRadioButton";
      this.replaceSpaceRadioButton.Size = new System.Drawing.Size(68, 17);
      this.replaceSpaceRadioButton.TabIndex = 6;
      this.replaceSpaceRadioButton.TabStop = true;
      this.replaceSpaceRadioButton.Text = "Space ( )";
      this.replaceSpaceRadioButton.UseVisualStyleBackColor = true;
      // 
      // replaceNewLineRadioButton
      // 
      this.replaceNewLineRadioButton.AutoSize = true;
      this.replaceNewLineRadioButton.Location = new System.Drawing.Point(8, 52);
      this.replaceNewLineRadioButton.Name = "replaceNewLineRadioButton";
      this.replaceNewLineRadioButton.Size = new System.Drawing.Size(121, 17);
      this.replaceNewLineRadioButton.TabIndex = 7;
      this.replaceNewLineRadioButton.TabStop = true;
      this.replaceNewLineRadioButton.Text = "New line marker (\\n)";
      this.replaceNewLineRadioButton.UseVisualStyleBackColor = true;
      // 
      // exportButton
      // 
      this.exportButton.Location = new System.Drawing.Point(496, 8);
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
      this.cancelButton.Location = new System.Drawing.Point(496, 40);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 9;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // fieldsButton
      // 
      this.fieldsButton.Location = new System.Drawing.Point(496, 72);
      this.fieldsButton.Name = "fieldsButton";
      this.fieldsButton.Size = new System.Drawing.Size(75, 23);
      this.fieldsButton.TabIndex = 10;
      this.fieldsButton.Text = "Fields...";
      this.fieldsButton.UseVisualStyleBackColor = true;
      this.fieldsButton.Click += new System.EventHandler(this.fieldsButton_Click);
      // 
      // encodingLabel
      // 
      this.encodingLabel.AutoSize = true;
      this.encodingLabel.Location = new System.Drawing.Point(312, 40);
      this.encodingLabel.Name = "encodingLabel";
      this.encodingLabel.Size = new System.Drawing.Size(52, 13);
      this.encodingLabel.TabIndex = 11;
      this.encodingLabel.Text = "Encoding";
      // 
      // encodingComboBox
      // 
      this.encodingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.encodingComboBox.FormattingEnabled = true;
      this.encodingComboBox.Location = new System.Drawing.Point(312, 56);
      this.encodingComboBox.Name = "encodingComboBox";
      this.encodingComboBox.Size = new System.Drawing.Size(168, 21);
      this.encodingComboBox.TabIndex = 12;
      // 
      // TextExportForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(579, 263);
      this.Controls.Add(this.encodingComboBox);
      this.Controls.Add(this.encodingLabel);
      this.Controls.Add(this.fieldsButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.exportButton);
      this.Controls.Add(this.lineBreaksGroupBox);
      this.Controls.Add(this.textQualifierGroupBox);
      this.Controls.Add(this.delimiterGroupBox);
      this.Controls.Add(this.fieldNamesCheckBox);
      this.Controls.Add(this.moviesGroupBox);
      this.Controls.Add(this.browseButton);
      this.Controls.Add(this.fileTextBox);
      this.Controls.Add(this.fileLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TextExportForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Text export";
      this.Load += new System.EventHandler(this.TextExportForm_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TextExportForm_FormClosing);
      this.moviesGroupBox.ResumeLayout(false);
      this.moviesGroupBox.PerformLayout();
      this.delimiterGroupBox.ResumeLayout(false);
      this.delimiterGroupBox.PerformLayout();
      this.textQualifierGroupBox.ResumeLayout(false);
      this.textQualifierGroupBox.PerformLayout();
      this.lineBreaksGroupBox.ResumeLayout(false);
      this.lineBreaksGroupBox.PerformLayout();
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
    private System.Windows.Forms.CheckBox fieldNamesCheckBox;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.GroupBox delimiterGroupBox;
    private System.Windows.Forms.RadioButton spaceRadioButton;
    private System.Windows.Forms.RadioButton tabRadioButton;
    private System.Windows.Forms.RadioButton semicolonRadioButton;
    private System.Windows.Forms.RadioButton commaRadioButton;
    private System.Windows.Forms.GroupBox textQualifierGroupBox;
    private System.Windows.Forms.RadioButton noneRadioButton;
    private System.Windows.Forms.RadioButton doubleQuoteRadioButton;
    private System.Windows.Forms.RadioButton singleQuoteRadioButton;
    private System.Windows.Forms.GroupBox lineBreaksGroupBox;
    private System.Windows.Forms.RadioButton replaceNoneRadioButton;
    private System.Windows.Forms.RadioButton replaceSpaceRadioButton;
    private System.Windows.Forms.RadioButton replaceNewLineRadioButton;
    private System.Windows.Forms.Button exportButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button fieldsButton;
    private System.Windows.Forms.Label encodingLabel;
    private System.Windows.Forms.ComboBox encodingComboBox;
  }
}
