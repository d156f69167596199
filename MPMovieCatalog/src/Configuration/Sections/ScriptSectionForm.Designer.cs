namespace MPMovieCatalog.Configuration.Sections
{
  partial class ScriptSectionForm
  {
    /// <summary> 
    /// Требуется переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      this.scriptsListView = new System.Windows.Forms.ListView();
      this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.languageColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.limitColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.panel1 = new System.Windows.Forms.Panel();
      this.addScriptButton = new System.Windows.Forms.Button();
      this.availScriptsComboBox = new System.Windows.Forms.ComboBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.deleteScriptButton = new System.Windows.Forms.Button();
      this.downScriptButton = new System.Windows.Forms.Button();
      this.upScriptButton = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // scriptsListView
      // 
      this.scriptsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.languageColumnHeader,
            this.limitColumnHeader});
      this.scriptsListView.FullRowSelect = true;
      this.scriptsListView.GridLines = true;
      this.scriptsListView.HideSelection = false;
      this.scriptsListView.Location = new System.Drawing.Point(0, 0);
      this.scriptsListView.MultiSelect = false;
      this.scriptsListView.Name = "scriptsListView";
      this.scriptsListView.Size = new System.Drawing.Size(368, 240);
      this.scriptsListView.TabIndex = 0;
      this.scriptsListView.UseCompatibleStateImageBehavior = false;
      this.scriptsListView.View = System.Windows.Forms.View.Details;
      // 
      // nameColumnHeader
      // 
      this.nameColumnHeader.Text = "Название";
      this.nameColumnHeader.Width = 154;
      // 
      // languageColumnHeader
      // 
      this.languageColumnHeader.Text = "Язык";
      this.languageColumnHeader.Width = 149;
      // 
      // limitColumnHeader
      // 
      this.limitColumnHeader.Text = "Лимит";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.addScriptButton);
      this.panel1.Controls.Add(this.availScriptsComboBox);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 240);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(408, 40);
      this.panel1.TabIndex = 1;
      // 
      // addScriptButton
      // 
      this.addScriptButton.Image = global::MPMovieCatalog.Properties.Resources.add;
      this.addScriptButton.Location = new System.Drawing.Point(376, 8);
      this.addScriptButton.Name = "addScriptButton";
      this.addScriptButton.Size = new System.Drawing.Size(27, 23);
      this.addScriptButton.TabIndex = 1;
      this.addScriptButton.UseVisualStyleBackColor = true;
      this.addScriptButton.Click += new System.EventHandler(this.addScriptButton_Click);
      // 
      // availScriptsComboBox
      // 
      this.availScriptsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.availScriptsComboBox.FormattingEnabled = true;
      this.availScriptsComboBox.Location = new System.Drawing.Point(0, 8);
      this.availScriptsComboBox.Name = "availScriptsComboBox";
      this.availScriptsComboBox.Size = new System.Drawing.Size(368, 21);
      this.availScriptsComboBox.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.deleteScriptButton);
      this.panel2.Controls.Add(this.downScriptButton);
      this.panel2.Controls.Add(this.upScriptButton);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel2.Location = new System.Drawing.Point(368, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(40, 240);
      this.panel2.TabIndex = 2;
      // 
      // deleteScriptButton
      // 
      this.deleteScriptButton.Image = global::MPMovieCatalog.Properties.Resources.delete;
      this.deleteScriptButton.Location = new System.Drawing.Point(8, 64);
      this.deleteScriptButton.Name = "deleteScriptButton";
      this.deleteScriptButton.Size = new System.Drawing.Size(24, 23);
      this.deleteScriptButton.TabIndex = 2;
      this.deleteScriptButton.UseVisualStyleBackColor = true;
      this.deleteScriptButton.Click += new System.EventHandler(this.deleteScriptButton_Click);
      // 
      // downScriptButton
      // 
      this.downScriptButton.Image = global::MPMovieCatalog.Properties.Resources.arrow_down_blue;
      this.downScriptButton.Location = new System.Drawing.Point(8, 32);
      this.downScriptButton.Name = "downScriptButton";
      this.downScriptButton.Size = new System.Drawing.Size(24, 23);
      this.downScriptButton.TabIndex = 1;
      this.downScriptButton.UseVisualStyleBackColor = true;
      this.downScriptButton.Click += new System.EventHandler(this.downScriptButton_Click);
      // 
      // upScriptButton
      // 
      this.upScriptButton.Image = global::MPMovieCatalog.Properties.Resources.arrow_up_blue;
      this.upScriptButton.Location = new System.Drawing.Point(8, 0);
      this.upScriptButton.Name = "upScriptButton";
      this.upScriptButton.Size = new System.Drawing.Size(24, 23);
      this.upScriptButton.TabIndex = 0;
      this.upScriptButton.UseVisualStyleBackColor = true;
      this.upScriptButton.Click += new System.EventHandler(this.upScriptButton_Click);
      // 
      // ScriptSectionForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.scriptsListView);
      this.Name = "ScriptSectionForm";
      this.Size = new System.Drawing.Size(408, 280);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ListView scriptsListView;
    private System.Windows.Forms.ColumnHeader nameColumnHeader;
    private System.Windows.Forms.ColumnHeader languageColumnHeader;
    private System.Windows.Forms.ColumnHeader limitColumnHeader;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button addScriptButton;
    private System.Windows.Forms.ComboBox availScriptsComboBox;
    private System.Windows.Forms.Button deleteScriptButton;
    private System.Windows.Forms.Button downScriptButton;
    private System.Windows.Forms.Button upScriptButton;

  }
}
