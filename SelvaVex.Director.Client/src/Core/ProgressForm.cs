/*
 * Shows a modal progress dialog for a BackgroundWorker. Display starts the worker if idle, shows
 * reported progress or a marquee, and blocks in ShowDialog until the worker's completion closes
 * the form; Cancel only requests cancellation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Core
{
	public partial class ProgressForm : Form
	{
		BackgroundWorker _worker;

		public ProgressForm()
		{
			InitializeComponent();
		}

		public void Display(BackgroundWorker worker, string text)
		{
			// The default maximum of 100 matches a percentage.
			Display(worker, text, 100);
		}

		public void Display(BackgroundWorker worker, string text, int maximum)
		{
			_worker = worker;
			_label.Text = text;

			if (_worker.WorkerReportsProgress)
			{
				_progressBar.Maximum = maximum;
				_worker.ProgressChanged += new ProgressChangedEventHandler(_worker_ProgressChanged);
			}
			else
			{
				_progressBar.Style = ProgressBarStyle.Marquee;
			}

			if (_worker.WorkerSupportsCancellation)
			{
				// Cancel (or Escape) only asks the worker to stop; its completion closes the form.
				_buttonCancel.DialogResult = DialogResult.None;
				_buttonCancel.Click += new EventHandler(_buttonCancel_Click);
			}
			else
			{
				_buttonCancel.Visible = false;
				ControlBox = false;
			}

			_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);

			// An already running worker is not restarted, only waited for.
			if (!_worker.IsBusy)
				_worker.RunWorkerAsync();

			ShowDialog();
		}

		private void _buttonCancel_Click(object sender, EventArgs e)
		{
			_worker.CancelAsync();
		}

		private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (InvokeRequired)
			{
				// Completion may be raised off the UI thread; Invoke reruns this on the form's
				// thread.
				Invoke(new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted), new object[] { sender, e });
				return;
			}

			// Stops progress updates from reaching the form once it closes.
			_worker.ProgressChanged -= new ProgressChangedEventHandler(_worker_ProgressChanged);
			Close();
		}

		private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new ProgressChangedEventHandler(_worker_ProgressChanged), new object[] { sender, e });
				return;
			}

			// ProgressBar.Value throws outside 0..Maximum; e.g. with maximum 10 a report of 50
			// throws.
			_progressBar.Value = e.ProgressPercentage;
		}
	}
}
