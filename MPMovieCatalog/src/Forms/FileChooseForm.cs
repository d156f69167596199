/*
 * Builds a folder tree from the service's shares when created, tagging each node with its Share
 * and nesting nodes for its Children. Selecting a node asks the service for that share path's
 * files with a null filter and replaces the list. Files returns whatever is selected in the list,
 * where several items can be chosen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Service;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms
{
    /// <summary>
    /// Shows the server's shares as a folder tree and the files of the chosen folder; Files holds
    /// the ShareFiles chosen on OK.
    /// </summary>
    public class FileChooseForm : Form
    {
        private TreeView foldersTreeView;
        private ListBox filesListBox;
        private Button okButton;
        private Button cancelButton;

        public FileChooseForm()
        {
            InitializeComponent();
            Text = ResourceUtils.GetString("files", 0);
            okButton.Text = ResourceUtils.GetString("common", 6);
            cancelButton.Text = ResourceUtils.GetString("common", 5);

            // The service is called during construction, so a failure there propagates to whoever
            // creates the form.
            foreach (Share share in MovieServiceFactory.getMovieService().GetShares())
            {
                foldersTreeView.Nodes.Add(CreateNode(share));
            }
        }

        public ArrayList Files
        {
            // Only files of the current folder can be returned, because the list is cleared on
            // every folder change.
            get { return new ArrayList(filesListBox.SelectedItems); }
        }

        private TreeNode CreateNode(Share share)
        {
            TreeNode node = new TreeNode(share.Name);
            node.Tag = share;
            foreach (Share child in share.Children)
            {
                node.Nodes.Add(CreateNode(child));
            }
            return node;
        }

        private void foldersTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            filesListBox.Items.Clear();
            // Every node carries its Share in Tag, set by CreateNode, so this cast holds for any
            // selected node.
            foreach (ShareFile file in MovieServiceFactory.getMovieService().GetFiles(((Share)e.Node.Tag).Path, null))
            {
                filesListBox.Items.Add(file);
            }
        }

        private void InitializeComponent()
        {
            this.foldersTreeView = new TreeView();
            this.filesListBox = new ListBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.foldersTreeView.HideSelection = false;
            this.foldersTreeView.Location = new Point(12, 12);
            this.foldersTreeView.Size = new Size(220, 300);
            this.foldersTreeView.AfterSelect += new TreeViewEventHandler(this.foldersTreeView_AfterSelect);

            this.filesListBox.Location = new Point(240, 12);
            this.filesListBox.SelectionMode = SelectionMode.MultiExtended;
            this.filesListBox.Size = new Size(300, 300);

            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(384, 320);
            this.okButton.Size = new Size(75, 23);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(465, 320);
            this.cancelButton.Size = new Size(75, 23);

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(552, 355);
            this.Controls.AddRange(new Control[] { this.foldersTreeView, this.filesListBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
