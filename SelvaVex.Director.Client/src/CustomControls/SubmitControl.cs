/*
 * A user control whose Ok button runs a caller-supplied routine on a BackgroundWorker, passing the
 * control itself as the ISubmitter. That routine calls SubmitJob or RestartJob, which forward to
 * the track with the wait-for-debug flag and report a running count as progress. When the work
 * ends or Cancel is pressed, _Done raises Done with a summary of the counts and leaves only a
 * Close button. Setup must be called before Ok or Execute.
 */
using System;
using System.Windows.Forms;

using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.CustomControls;
using System.ComponentModel;

namespace SelvaVex.Director.Client.CustomControls
{
    using Track = SelvaVex.Director.Client.Model.Track;

    public partial class SubmitControl : UserControl, ISubmitter
    {
        /// <summary>
        /// _onOk calls SubmitJob and RestartJob from the worker thread. The lock keeps the counters
        /// and the one-time _first call consistent. After a Cancel both throw, so nothing more is
        /// submitted or restarted.
        /// </summary>
        private object _synchRoot;
        private Track _track;
        /// <summary>
        /// This runs just before the first job submit and is then cleared, so later submits skip
        /// it. RestartJob never calls it.
        /// </summary>
        private Action _first;
        private Action<ISubmitter> _onOk;
        /// <summary>
        /// These counters are raised only while a worker exists; _Done builds the status text from
        /// them.
        /// </summary>
        private int _submitCount;
        private int _restartCount;
        /// <summary>
        /// This stays null until Ok is pressed. While it is null, submits and restarts skip the
        /// cancellation check and progress reports, as when Execute calls onOk directly.
        /// </summary>
        private BackgroundWorker _worker;

        public SubmitControl()
        {
            InitializeComponent();
            _synchRoot = new object();
            _submitCount = 0;
            _restartCount = 0;
            _labelSubmitting.Visible = false;

            _buttonOk.Click += new EventHandler(_buttonOk_Click);
            _buttonCancel.Click += new EventHandler(_buttonCancel_Click);
        }

        public event Action<string> Done;

        public Panel InfoPanel
        {
            get { return _pnlInfo; }
        }

        public Button OkButton
        {
            get { return _buttonOk; }
        }

        public SelvaVex.Director.IJobInstance SubmitJob(JobParameters.JobParameters jobPrm, string header)
        {
            lock (_synchRoot)
            {
                if (null != _worker && _worker.CancellationPending)
                {
                    throw new OperationCanceledException();
                }

                if (_first != null)
                {
                    _first();
                    _first = null;
                }

                // Every submitted job carries the current state of the wait-for-debug checkbox.
                var job = _track.JobSubmit(jobPrm, header, _checkBoxWaitForDebug.Checked);

                if (null != _worker)
                {
                    // The counter is pre-incremented, so the first submit reports 1. The value is
                    // a count, not a percentage, and worker_ProgressChanged shows it as plain
                    // text.
                    _worker.ReportProgress(++_submitCount);
                }
                return job;
            }
        }

        public void RestartJob(int jobId)
        {
            lock (_synchRoot)
            {
                if (null != _worker && _worker.CancellationPending)
                {
                    throw new OperationCanceledException();
                }

                _track.JobRestart(jobId, _checkBoxWaitForDebug.Checked);


                if (null != _worker)
                {
                    _worker.ReportProgress(++_restartCount);
                }
            }
        }

        public void Setup(Track track, Action<ISubmitter> onOk, Action first)
        {
            _track = track;
            _first = first;
            _onOk = onOk;
        }

        /// <summary>
        /// onOk runs synchronously on the caller's thread. Without a worker the counts stay at
        /// zero, no progress is shown and Done is not raised.
        /// </summary>
        public void Execute()
        {
            _onOk(this);
        }

        private void _buttonOk_Click(object sender, EventArgs e)
        {
            // Ok is disabled before any work starts so a second click cannot start another worker.
            // If onOk is null, _Done runs at once with zero counts, so Done receives a null
            // status.
            _buttonOk.Enabled = false;

            if (null != _onOk)
            {
                _labelSubmitting.Text = string.Empty;
                // A new worker is made per run. It must exist before onOk starts, because
                // SubmitJob and RestartJob check it for a cancellation request.
                _worker = new BackgroundWorker();
                _worker.WorkerReportsProgress = true;
                _worker.WorkerSupportsCancellation = true;
                _worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                _worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
                _worker.RunWorkerAsync();
            }
            else
            {
                _Done();
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // This runs on the UI thread. The first report hides the checkbox and shows the count
            // in its place, e.g. "3" after three submits.
            _checkBoxWaitForDebug.Visible = false;
            _labelSubmitting.Visible = true;
            _labelSubmitting.Text = e.ProgressPercentage.ToString();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised on the UI thread once DoWork ends, including when _onOk throws; the error is
            // shown before the counts.
            if (null != e.Error)
            {
                Message.Show(e.Error);
            }

            _Done();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            _onOk(this);
        }

        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets a request, which stops the next submit or restart. _Done runs at
            // once here, so the worker's completion no longer raises it.
            if (null != _worker && _worker.IsBusy)
            {
                _worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                _worker.CancelAsync();
            }

            _Done();
        }

        /// <summary>
        /// Restarts take precedence over submits: with 2 restarts and 5 submits the status is "2
        /// jobs restarted". With both counts at zero, Done receives null.
        /// </summary>
        private void _Done()
        {
            if (null != Done)
            {
                string status = null;

                if (1 == _restartCount)
                {
                    status = "Job restarted";
                }
                else if (1 < _restartCount)
                {
                    status = string.Format("{0} jobs restarted", _restartCount);
                }
                else if (1 == _submitCount)
                {
                    status = "Job submitted";
                }
                else if (1 < _submitCount)
                {
                    status = string.Format("{0} jobs submitted", _submitCount);
                }

                Done(status);
            }

            // After any finish only Close remains, so the control cannot be run again.
            _buttonOk.Visible = false;
            _buttonCancel.Text = "Close";
        }
    }
}
