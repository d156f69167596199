/*
 * Runs an IWorkable on a background thread while a modal progress form is shown. Start blocks in
 * ShowDialog, and the form's Shown event starts the worker. Progress and completion are handled
 * back on the form's thread. Completion shows the error, cancellation or result message and closes
 * the form, which returns control from Start.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MPMovieCatalog.Forms;

namespace MPMovieCatalog.Util {
	public class ProgressWorker : IDisposable {
		public ProgressWorker(IWorkable workable) {
			m_workable = workable;
			m_progressForm = new ProgressForm();
			m_progressForm.Text = m_workable.Title;
			m_progressForm.Shown += OnShown;
			m_progressForm.Cancel += OnCancel;
			m_backgroundWorker = new BackgroundWorker();
			m_backgroundWorker.WorkerReportsProgress = true;
			m_backgroundWorker.WorkerSupportsCancellation = true;
			m_backgroundWorker.DoWork += DoWork;
			m_backgroundWorker.ProgressChanged += ProgressChanged;
			m_backgroundWorker.RunWorkerCompleted += RunWorkerCompleted;
		}

		public void Start() {
			m_progressForm.ShowDialog();
		}

		/// <summary>
		/// Called by the workable from its DoWork; label must not be null because ProgressChanged
		/// calls ToString on it.
		/// </summary>
		public void OnProgress(int percentProgress, string label) {
				m_backgroundWorker.ReportProgress(percentProgress, label);
		}

	    /// <summary>
	    /// CancelAsync only sets this flag, so the workable has to poll it and stop on its own.
	    /// </summary>
	    public bool CancellationPending {
		    get {
                return m_backgroundWorker.CancellationPending;
			}
		}

		#region BackgroundWorker

		private void DoWork(object sender, DoWorkEventArgs e) {
			// The workable receives this worker so it can report progress and check for
			// cancellation; its IsCancelled value becomes the completion's Cancelled flag.
			e.Result = m_workable.DoWork(this);
			e.Cancel = m_workable.IsCancelled;
		}

		private void ProgressChanged(object sender, ProgressChangedEventArgs e) {
			m_progressForm.Percentage = e.ProgressPercentage;
			m_progressForm.Label = e.UserState.ToString();
		}

		private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// Errors take precedence over cancellation, and the result text is shown only when
			// neither occurred and it is not empty.
			if (e.Error != null) {
				MessageBox.Show(m_progressForm, e.Error.Message, ResourceUtils.GetString("common", 0), MessageBoxButtons.OK, MessageBoxIcon.Error);
			} else if (e.Cancelled) {
				MessageBox.Show(m_progressForm, ResourceUtils.GetString("common", 4), ResourceUtils.GetString("common", 2), MessageBoxButtons.OK, MessageBoxIcon.Information);
			} else if(e.Result != null && !string.IsNullOrEmpty(e.Result.ToString())) {
				MessageBox.Show(m_progressForm, e.Result.ToString(), ResourceUtils.GetString("common", 2), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			m_progressForm.Close();
		}

		#endregion
		#region ProgressForm
		private void OnCancel(object sender, EventArgs e) {
			m_backgroundWorker.CancelAsync();
		}

		private void OnShown(object sender, EventArgs e) {
			m_backgroundWorker.RunWorkerAsync();
		}

		public void Dispose() {
			if (m_progressForm != null) { m_progressForm.Dispose(); }
			if (m_backgroundWorker != null) { m_backgroundWorker.Dispose(); }
		}
		#endregion
		#region Variables

		private ProgressForm m_progressForm;
		private BackgroundWorker m_backgroundWorker;
		private IWorkable m_workable;

		#endregion
	}
}
