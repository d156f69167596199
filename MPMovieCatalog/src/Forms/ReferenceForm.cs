/*
 * Shows an editable list of genres or actors in a grid, with a combo box choosing which list. Each
 * combo entry bundles the movie service's find, insert-or-update and delete calls for its list, so
 * the handlers work on whichever list is selected without knowing its type. Selecting an entry
 * reloads the grid through the binding source, while adding, editing and deleting go through a
 * modal edit form and the entry's delegates. Buttons start disabled: a load enables add,
 * select-unused and refresh, and a row selection enables edit and delete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Forms.Grid;
using MPMovieCatalog.Service;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms {
  public class ReferenceForm : Form {
    /// <summary>
    /// Pairs a display name with the three service calls for one list; ToString supplies the text
    /// the combo box shows.
    /// </summary>
    internal class Reference {
      public Reference(string name, 
                       SelectDelegate selectDelegate,
                       InsertOrUpdateDelegate insertOrUpdateDelegate,
                       DeleteDelegate deleteDelegate) {
        Name = name;

        SelectDelegate = selectDelegate;
        InsertOrUpdateDelegate = insertOrUpdateDelegate;
        DeleteDelegate = deleteDelegate;
      }

      public override string ToString() {
        return Name;
      }

      public string Name { get; set; }

      public SelectDelegate SelectDelegate { get; set; }
      public InsertOrUpdateDelegate InsertOrUpdateDelegate { get; set; }
      public DeleteDelegate DeleteDelegate { get; set; }
    }

    /// <summary>
    /// Owns the binding source and context menu, which Dispose releases.
    /// </summary>
    private IContainer components = null;

    private IMovieService m_movieService;

    public ReferenceForm() {
      InitializeComponent();
      UpdateUI();

      m_movieService = MovieServiceFactory.getMovieService();

      referenceComboBox.Items.Add(new Reference(ResourceUtils.GetString("lists", 16),
        m_movieService.FindAllGenres, m_movieService.InsertOrUpdateGenre, m_movieService.DeleteGenres));
      referenceComboBox.Items.Add(new Reference(ResourceUtils.GetString("lists", 17),
        m_movieService.FindAllActors, m_movieService.InsertOrUpdateActor, m_movieService.DeleteActors));
      // Entries must be added before this, since setting the index raises SelectedIndexChanged,
      // which loads the first list and enables the load-dependent buttons.
      referenceComboBox.SelectedIndex = 0;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// The grid binds to bindingSource through its Name, Used and Id columns, every action starts
    /// disabled, and the context menu items reuse the toolbar click handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceForm));
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.referenceLabel = new System.Windows.Forms.ToolStripLabel();
      this.referenceComboBox = new System.Windows.Forms.ToolStripComboBox();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.addButton = new System.Windows.Forms.ToolStripButton();
      this.editButton = new System.Windows.Forms.ToolStripButton();
      this.deleteButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.selectUnusedButton = new System.Windows.Forms.ToolStripButton();
      this.refreshButton = new System.Windows.Forms.ToolStripButton();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.referenceGridView = new System.Windows.Forms.DataGridView();
      this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.usedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.referenceGridViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.addContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.deleteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.referenceGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      this.referenceGridViewContextMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip
      // 
      this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.referenceLabel,
            this.referenceComboBox,
            this.toolStripSeparator1,
            this.addButton,
            this.editButton,
            this.deleteButton,
            this.toolStripSeparator2,
            this.selectUnusedButton,
            this.refreshButton});
      this.toolStrip.Location = new System.Drawing.Point(0, 0);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Size = new System.Drawing.Size(632, 39);
      this.toolStrip.TabIndex = 0;
      this.toolStrip.Text = "List";
      // 
      // referenceLabel
      // 
      this.referenceLabel.Name = "referenceLabel";
      this.referenceLabel.Size = new System.Drawing.Size(25, 36);
      this.referenceLabel.Text = "List";
      // 
      // referenceComboBox
      // 
      this.referenceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.referenceComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.referenceComboBox.Name = "referenceComboBox";
      this.referenceComboBox.Size = new System.Drawing.Size(121, 39);
      this.referenceComboBox.SelectedIndexChanged += new System.EventHandler(this.referenceComboBox_SelectedIndexChanged);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
      // 
      // addButton
      // 
      this.addButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.addButton.Enabled = false;
      this.addButton.Image = global::MPMovieCatalog.Properties.Resources.document_add32;
      this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.addButton.Name = "addButton";
      this.addButton.Size = new System.Drawing.Size(36, 36);
      this.addButton.ToolTipText = "Add item";
      this.addButton.Click += new System.EventHandler(this.addButton_Click);
      // 
      // editButton
      // 
      this.editButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.editButton.Enabled = false;
      this.editButton.Image = global::MPMovieCatalog.Properties.Resources.document_edit32;
      this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.editButton.Name = "editButton";
      this.editButton.Size = new System.Drawing.Size(36, 36);
      this.editButton.ToolTipText = "Edit item";
      this.editButton.Click += new System.EventHandler(this.editButton_Click);
      // 
      // deleteButton
      // 
      this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.deleteButton.Enabled = false;
      this.deleteButton.Image = global::MPMovieCatalog.Properties.Resources.document_delete32;
      this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.deleteButton.Name = "deleteButton";
      this.deleteButton.Size = new System.Drawing.Size(36, 36);
      this.deleteButton.ToolTipText = "Delete selected items";
      this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
      //
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
      // 
      // selectUnusedButton
      // 
      this.selectUnusedButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.selectUnusedButton.Enabled = false;
      this.selectUnusedButton.Image = global::MPMovieCatalog.Properties.Resources.document_check32;
      this.selectUnusedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.selectUnusedButton.Name = "selectUnusedButton";
      this.selectUnusedButton.Size = new System.Drawing.Size(36, 36);
      this.selectUnusedButton.ToolTipText = "Select unused";
      this.selectUnusedButton.Click += new System.EventHandler(this.selectUnusedButton_Click);
      // 
      // refreshButton
      // 
      this.refreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.refreshButton.Enabled = false;
      this.refreshButton.Image = global::MPMovieCatalog.Properties.Resources.document_refresh32;
      this.refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.refreshButton.Name = "refreshButton";
      this.refreshButton.Size = new System.Drawing.Size(36, 36);
      this.refreshButton.ToolTipText = "Refresh";
      this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
      // 
      // statusStrip
      // 
      this.statusStrip.Location = new System.Drawing.Point(0, 431);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(632, 22);
      this.statusStrip.TabIndex = 1;
      this.statusStrip.Text = "statusStrip1";
      // 
      // referenceGridView
      // 
      this.referenceGridView.AllowUserToAddRows = false;
      this.referenceGridView.AllowUserToDeleteRows = false;
      this.referenceGridView.AllowUserToResizeRows = false;
      this.referenceGridView.AutoGenerateColumns = false;
      this.referenceGridView.BackgroundColor = System.Drawing.SystemColors.Window;
      this.referenceGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.referenceGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.usedColumn,
            this.idColumn});
      this.referenceGridView.ContextMenuStrip = this.referenceGridViewContextMenu;
      this.referenceGridView.DataSource = this.bindingSource;
      this.referenceGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.referenceGridView.Location = new System.Drawing.Point(0, 39);
      this.referenceGridView.Name = "referenceGridView";
      this.referenceGridView.RowHeadersVisible = false;
      this.referenceGridView.RowTemplate.Height = 18;
      this.referenceGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.referenceGridView.Size = new System.Drawing.Size(632, 392);
      this.referenceGridView.TabIndex = 2;
      this.referenceGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.referenceGridView_CellDoubleClick);
      this.referenceGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.referenceGridView_KeyDown);
      this.referenceGridView.SelectionChanged += new System.EventHandler(this.referenceGridView_SelectionChanged);
      
      //
      // nameColumn
      //
      this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.nameColumn.DataPropertyName = "Name";
      this.nameColumn.HeaderText = "Name";
      this.nameColumn.Name = "nameColumn";
      this.nameColumn.ReadOnly = true;
      // 
      // usedColumn
      // 
      this.usedColumn.DataPropertyName = "Used";
      this.usedColumn.HeaderText = "Used";
      this.usedColumn.Name = "usedColumn";
      this.usedColumn.ReadOnly = true;
      // 
      // idColumn
      // 
      this.idColumn.DataPropertyName = "Id";
      this.idColumn.HeaderText = "Id";
      this.idColumn.Name = "idColumn";
      this.idColumn.ReadOnly = true;
      // 
      // referenceGridViewContextMenu
      // 
      this.referenceGridViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContextMenuItem,
            this.editContextMenuItem,
            this.deleteContextMenuItem});
      this.referenceGridViewContextMenu.Name = "referenceGridViewContextMenu";
      this.referenceGridViewContextMenu.Size = new System.Drawing.Size(132, 70);
      // 
      // addContextMenuItem
      //       
      this.addContextMenuItem.Enabled = false;
      this.addContextMenuItem.Image = global::MPMovieCatalog.Properties.Resources.document_add32;
      this.addContextMenuItem.Name = "addContextMenuItem";
      this.addContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
      this.addContextMenuItem.Size = new System.Drawing.Size(131, 22);
      this.addContextMenuItem.Text = "Add";
      this.addContextMenuItem.Click += new System.EventHandler(this.addButton_Click);
      // 
      // editContextMenuItem
      // 
      this.editContextMenuItem.Enabled = false;
      this.editContextMenuItem.Image = global::MPMovieCatalog.Properties.Resources.document_edit;
      this.editContextMenuItem.Name = "editContextMenuItem";
      this.editContextMenuItem.ShortcutKeyDisplayString = "Enter";
      this.editContextMenuItem.Size = new System.Drawing.Size(131, 22);
      this.editContextMenuItem.Text = "Edit";
      this.editContextMenuItem.Click += new System.EventHandler(this.editButton_Click);
      // 
      // deleteContextMenuItem
      // 
      this.deleteContextMenuItem.Enabled = false;
      this.deleteContextMenuItem.Image = global::MPMovieCatalog.Properties.Resources.document_delete32;
      this.deleteContextMenuItem.Name = "deleteContextMenuItem";
      this.deleteContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
      this.deleteContextMenuItem.Size = new System.Drawing.Size(131, 22);
      this.deleteContextMenuItem.Text = "Delete";
      this.deleteContextMenuItem.Click += new System.EventHandler(this.deleteButton_Click);
      // 
      // ReferenceForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(632, 453);
      this.Controls.Add(this.referenceGridView);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.toolStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ReferenceForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Lists";
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.referenceGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
      this.referenceGridViewContextMenu.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripLabel referenceLabel;
    private System.Windows.Forms.ToolStripComboBox referenceComboBox;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.DataGridView referenceGridView;
    private System.Windows.Forms.BindingSource bindingSource;
    private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn usedColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn idColumn;
    private System.Windows.Forms.ToolStripButton addButton;
    private System.Windows.Forms.ToolStripButton editButton;
    private System.Windows.Forms.ToolStripButton deleteButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton selectUnusedButton;
    private System.Windows.Forms.ToolStripButton refreshButton;
    private System.Windows.Forms.ContextMenuStrip referenceGridViewContextMenu;
    private System.Windows.Forms.ToolStripMenuItem addContextMenuItem;
    private System.Windows.Forms.ToolStripMenuItem editContextMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deleteContextMenuItem;
    #endregion

    private void referenceComboBox_SelectedIndexChanged(object sender, EventArgs e) {
      RefreshBindingSource();
    }

    private void editButton_Click(object sender, EventArgs e) {
      EditItem();
    }

    private void addButton_Click(object sender, EventArgs e) {
      using (ReferenceEditForm referenceEditForm = new ReferenceEditForm()) {
        referenceEditForm.Text = ResourceUtils.GetString("lists", 14);

        if (referenceEditForm.ShowDialog(this) == DialogResult.OK) {
          ReferenceItem referenceItem = new ReferenceItem();
          referenceItem.Name = referenceEditForm.ReferenceItemName;
          // The delegate stores the new item and returns the value that becomes its Id; the index
          // returned by Add becomes the current row, so the new item ends up selected.
          referenceItem.Id = ((Reference)referenceComboBox.SelectedItem).InsertOrUpdateDelegate(referenceItem);
          bindingSource.Position = bindingSource.Add(referenceItem);
        }
      }
    }

    private void deleteButton_Click(object sender, EventArgs e) {
      if (referenceGridView.SelectedRows != null && referenceGridView.SelectedRows.Count > 0) {

        if (MessageBox.Show(String.Format(ResourceUtils.GetString("lists", 13), referenceGridView.SelectedRows.Count),
                           ResourceUtils.GetString("common", 1),
                           MessageBoxButtons.YesNo,
                           MessageBoxIcon.Question) == DialogResult.Yes) {

          // The Ids of every selected row go to the list's delete call in one batch; the grid is
          // then reloaded from the service rather than pruned row by row.
          ArrayList ids = new ArrayList();

          foreach (DataGridViewRow row in referenceGridView.SelectedRows) {
            ReferenceItem referenceItem = (ReferenceItem)row.DataBoundItem;
            ids.Add(referenceItem.Id);
          }

          ((Reference)referenceComboBox.SelectedItem).DeleteDelegate(ids);

          RefreshBindingSource();
        }
      }
    }

    private void selectUnusedButton_Click(object sender, EventArgs e) {
      foreach (DataGridViewRow row in referenceGridView.Rows) {
        ReferenceItem referenceItem = (ReferenceItem)row.DataBoundItem;
        // Every row is set, so rows that are selected but in use get deselected and only items
        // with Used equal to 0 stay selected.
        row.Selected = referenceItem.Used == 0;
      }
    }

    private void refreshButton_Click(object sender, EventArgs e) {
      RefreshBindingSource();
    }

    private void referenceGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
      // RowIndex is -1 for the column header, which must not open the editor.
      if (e.RowIndex >= 0) {
        EditItem();
      }
    }

    private void referenceGridView_KeyDown(object sender, KeyEventArgs e) {
      // Marking Enter as handled keeps the grid from moving to the next row before the editor
      // opens; with no current item the key is left to the grid.
      if (e.KeyCode == Keys.Return && bindingSource.Current != null) {
        e.Handled = true;
        EditItem();
      }
    }

    private void referenceGridView_SelectionChanged(object sender, EventArgs e) {
      // Edit and delete follow the selection; add and refresh stay enabled once a list is loaded.
      int numItems = referenceGridView.SelectedRows.Count;

      editButton.Enabled = numItems > 0;
      deleteButton.Enabled = numItems > 0;

      editContextMenuItem.Enabled = numItems > 0;
      deleteContextMenuItem.Enabled = numItems > 0;
    }

    private void EditItem() {
      using (ReferenceEditForm referenceEditForm = new ReferenceEditForm()) {
        // Edits only the binding source's current item, even when several rows are selected; the
        // item is changed in place and saved through the list's update call.
        ReferenceItem referenceItem = (ReferenceItem)bindingSource.Current;
        referenceEditForm.Text = ResourceUtils.GetString("lists", 15);
        referenceEditForm.ReferenceItemName = referenceItem.Name;

        if (referenceEditForm.ShowDialog(this) == DialogResult.OK) {
          referenceItem.Name = referenceEditForm.ReferenceItemName;
          ((Reference)referenceComboBox.SelectedItem).InsertOrUpdateDelegate(referenceItem);

          // In a sorted list the renamed item is removed and re-added, then Position is set from
          // IndexOf so the current row is that item wherever it now sits.
          if (bindingSource.IsSorted) {
            bindingSource.RemoveCurrent();
            bindingSource.Position = bindingSource.Add(referenceItem);
            bindingSource.Position = bindingSource.IndexOf(referenceItem);
          }
        }
      }
    }

    private void RefreshBindingSource() {
      // Needs a selected entry; the constructor selects the first one before any refresh can run.
      Reference reference = referenceComboBox.SelectedItem as Reference;
      // Mono's grid moves to its old current row in the new list, which may be shorter.
      bindingSource.DataSource = null;
      // A new sortable list wraps the rows that the entry's find call returns.
      bindingSource.DataSource = new SortableBindingList<ReferenceItem>(reference.SelectDelegate());

      // Edit and delete are not enabled here; they follow the grid selection.
      addButton.Enabled = true;
      selectUnusedButton.Enabled = true;
      refreshButton.Enabled = true;

      addContextMenuItem.Enabled = true;
    }

    #region Private methods

    /// <summary>
    /// Replaces the designer texts with strings from the "lists" section of the current language,
    /// looked up by number.
    /// </summary>
    private void UpdateUI() {
      Text = ResourceUtils.GetString("lists", 0);

      referenceLabel.Text = ResourceUtils.GetString("lists", 1);
      
      addButton.ToolTipText = ResourceUtils.GetString("lists", 2);
      editButton.ToolTipText = ResourceUtils.GetString("lists", 3);
      deleteButton.ToolTipText = ResourceUtils.GetString("lists", 4);
      selectUnusedButton.ToolTipText = ResourceUtils.GetString("lists", 5);
      refreshButton.ToolTipText = ResourceUtils.GetString("lists", 6);
      
      nameColumn.HeaderText = ResourceUtils.GetString("lists", 7);
      usedColumn.HeaderText = ResourceUtils.GetString("lists", 8);
      idColumn.HeaderText = ResourceUtils.GetString("lists", 9);
      
      addContextMenuItem.Text = ResourceUtils.GetString("lists", 10);
      editContextMenuItem.Text = ResourceUtils.GetString("lists", 11);
      deleteContextMenuItem.Text = ResourceUtils.GetString("lists", 12);     
    }

    #endregion
  }
}
