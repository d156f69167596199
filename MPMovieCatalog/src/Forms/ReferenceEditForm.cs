/*
 * A fixed dialog with one text box. The caller sets ReferenceItemName before showing it and reads
 * it back after OK. The text comes back as typed, with no trimming or check for empty.
 */
using System.Drawing;
using System.Windows.Forms;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms
{
    /// <summary>
    /// The name of a genre or actor, for ReferenceForm's add and edit.
    /// </summary>
    public class ReferenceEditForm : Form
    {
        private Label nameLabel;
        private TextBox nameTextBox;
        private Button okButton;
        private Button cancelButton;

        public ReferenceEditForm()
        {
            InitializeComponent();
            nameLabel.Text = ResourceUtils.GetString("lists", 7);
            okButton.Text = ResourceUtils.GetString("common", 6);
            cancelButton.Text = ResourceUtils.GetString("common", 5);
        }

        public string ReferenceItemName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.nameLabel.Location = new Point(12, 15);
            this.nameLabel.Size = new Size(60, 16);
            this.nameTextBox.Location = new Point(78, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(240, 20);
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(162, 45);
            this.okButton.Size = new Size(75, 23);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(243, 45);
            this.cancelButton.Size = new Size(75, 23);

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(330, 80);
            this.Controls.AddRange(new Control[] { this.nameLabel, this.nameTextBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
