/*
 * A fixed-size dialog whose text box Port reads and sets as unchecked text; Enter and Esc press OK
 * and Cancel, which close it with that DialogResult.
 */
using System.Windows.Forms;

namespace MPMovieCatalog.Plugin.Forms
{
	/// <summary>
	/// Setup dialog of the plug-in: the port the server listens on.
	/// </summary>
	public class SetupForm : Form
	{
		private Label portLabel;
		private TextBox portTextBox;
		private Button okButton;
		private Button cancelButton;

		public SetupForm()
		{
			InitializeComponent();
		}

		public string Port
		{
			get { return portTextBox.Text; }
			set { portTextBox.Text = value; }
		}

		private void InitializeComponent()
		{
			this.portLabel = new Label();
			this.portTextBox = new TextBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();

			this.portLabel.AutoSize = true;
			this.portLabel.Location = new System.Drawing.Point(12, 15);
			this.portLabel.Text = "Port:";

			this.portTextBox.Location = new System.Drawing.Point(60, 12);
			this.portTextBox.Name = "portTextBox";
			this.portTextBox.Size = new System.Drawing.Size(100, 20);

			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(12, 45);
			this.okButton.Text = "OK";

			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(95, 45);
			this.cancelButton.Text = "Cancel";

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(184, 80);
			this.Controls.AddRange(new Control[] { this.portLabel, this.portTextBox, this.okButton, this.cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "MPMovieCatalog server setup";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
