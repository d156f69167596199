/*
 * Shows a label, a progress bar and a cancel button, with no control box. Cancel disables itself
 * and raises the Cancel event, leaving the subscriber to stop the work and close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms {
	/// <summary>
	/// Modal progress dialog shown by ProgressWorker while its work runs.
	/// </summary>
	public class ProgressForm : Form {
		private Label progressLabel;
		private ProgressBar progressBar;
		private Button cancelButton;

		public event EventHandler Cancel;

		public ProgressForm() {
			InitializeComponent();
			cancelButton.Text = ResourceUtils.GetString("common", 5);
		}

		public int Percentage {
			get { return progressBar.Value; }
			// Clamps to the bar's range; with the default 0–100, 130 becomes 100 and -5 becomes 0,
			// instead of the bar throwing.
			set { progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value)); }
		}

		public string Label {
			get { return progressLabel.Text; }
			set { progressLabel.Text = value; }
		}

		private void cancelButton_Click(object sender, EventArgs e) {
			// Disabled first so a second click cannot raise Cancel again.
			cancelButton.Enabled = false;
			if (Cancel != null) {
				Cancel(this, e);
			}
		}

		private void InitializeComponent() {
			this.progressLabel = new Label();
			this.progressBar = new ProgressBar();
			this.cancelButton = new Button();
			this.SuspendLayout();

			this.progressLabel.Location = new Point(12, 12);
			this.progressLabel.Size = new Size(360, 20);

			this.progressBar.Location = new Point(12, 38);
			this.progressBar.Size = new Size(360, 20);

			this.cancelButton.Location = new Point(297, 68);
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);

			this.ClientSize = new Size(384, 102);
			this.ControlBox = false;
			this.Controls.AddRange(new Control[] { this.progressLabel, this.progressBar, this.cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
