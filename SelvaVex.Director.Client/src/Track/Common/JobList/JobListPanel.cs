/*
 * Lists the jobs returned by Track.JobList in a grid and, for the selected job, shows its
 * parameters, restart area, batch size and priority, with buttons to cancel, restart, list
 * instances and show events. The async refresh button fetches the list, and _Refresh rebinds the
 * grid and then calls the selection handler once, so the detail side always matches the new rows.
 * _currentJobRow is set only by the selection handler and read by the button handlers. Handlers
 * that send changes to the server are detached while the code fills controls itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Client.Properties;
using Message = SelvaVex.Director.Client.CustomControls.Message;
using JobInfoDataSet = SelvaVex.Director.Client.Model.TrackProxy.JobInfoDataSet;

namespace SelvaVex.Director.Client.Track.Common.JobList
{
    internal partial class JobListPanel : TrackPanelBase
    {
        CellStyles _styles;
        /// <summary>
        /// First selected grid row, or null when nothing is selected; reset on every selection
        /// change.
        /// </summary>
        private JobListDataSet.JobRow _currentJobRow;
        /// <summary>
        /// Direction of the last sort made through the state column; None after any other header is
        /// clicked, so the next state click starts ascending.
        /// </summary>
        private SortOrder _lastStateSort;

        /// <summary>
        /// Per JobId, a pair of tree views: Item1 for the parameters, Item2 for the restart area.
        /// Pairs are reused each time the same job is selected again.
        /// </summary>
        private readonly Dictionary<int, Tuple<InfoListTreeView, InfoListTreeView>> _jobTw;

        public JobListPanel()
        {
            InitializeComponent();
            _jobTw = new Dictionary<int, Tuple<InfoListTreeView, InfoListTreeView>>();

            Load += JobList_Load;
            _dgvJob.SelectionChanged += _dgvJob_SelectionChanged;
            _tbBatchSize.TextChanged += _tbBatchSize_TextChanged;
            _btRestart.Click += _buttonRestart_Click;
            _btCancel.Click += _buttonCancelJob_Click;
            _btBatchSize.Click += _btBatchSize_Click;
            _btInstances.Click += _buttonInstance_Click;

            // Run fetches the list and Done hands the result to _Refresh; the "as" cast gives null
            // if the result is not a JobListDataSet.
            _btRefresh.Run += () => Track.JobList();
            _btRefresh.Done += (result) => _Refresh(result as JobListDataSet);
            _btRefresh.Text = "Refresh";
            _btRefresh.Focus();

            _btEvents.Visible = false;
            _btEvents.Click += _btEvents_Click;

            // setup styles

            _styles = new CellStyles(_dgvJob.DefaultCellStyle);

            // Id Job number
            _columnJobId.DefaultCellStyle = _styles.Numeric;
            
            // Runs after every rebind, so the state images are set again for the new rows.
            _dgvJob.DataBindingComplete += _dgvJob_DataBindingComplete;
            _dgvJob.ColumnHeaderMouseClick += _dgvJob_ColumnHeaderMouseClick;

            _lastStateSort = SortOrder.None;

            // Job Status column
            _columnState.CellTemplate = new DataGridViewAnimatedImageCell();
            // Rows without a state image show this image instead of an empty cell.
            _columnState.DefaultCellStyle.NullValue = Resources.None;

            // date formatting
            _columnElapsed.DefaultCellStyle = new DataGridViewCellStyle(_dgvJob.DefaultCellStyle)
            {
                Format = @"hh\:mm\:ss",
                Alignment = DataGridViewContentAlignment.MiddleRight
            };

            // Priorities are listed from the highest numeric value down; for example, values 1, 2,
            // 3 appear as 3, 2, 1. The items are boxed PriorityCode values, which is why
            // SelectedItem is cast back.
            _cbPriority.Items.AddRange(
                Enum.GetValues(typeof(PriorityCode))
                    .Cast<PriorityCode>()
                    .OrderByDescending(p => (int)p)
                    .Cast<object>().ToArray()
                );
            // Attached after the items are added, so filling the list sends nothing to the server.
            _cbPriority.SelectedIndexChanged += _cbPriority_SelectedIndexChanged;

            var dateFormat = "yyyy-MM-dd HH:mm";
            _columnTimeSubmit.DefaultCellStyle.Format = dateFormat;
            _columnTimeStart.DefaultCellStyle.Format = dateFormat;
            _columnTimeEnd.DefaultCellStyle.Format = dateFormat;
        }

        private void _buttonInstance_Click(object sender, EventArgs e)
        {
            // The instance list is fetched from the server before the dialog opens; the button is
            // enabled only while a row is selected.
            JobInstanceList.ShowJob(Track, _currentJobRow.JobId, _currentJobRow.Name, _currentJobRow.Header, Track.JobInstanceList(_currentJobRow.JobId));
        }

        private void _btBatchSize_Click(object sender, EventArgs e)
        {
            // Save is disabled before the null check, so a click with no selected row still turns
            // it off.
            _btBatchSize.Enabled = false;
            if (_currentJobRow == null)
                return;
            Track.JobSetBatchSize(_currentJobRow.JobId, _tbBatchSize.Value);
        }

        private void _tbBatchSize_TextChanged(object sender, EventArgs e)
        {
            // Any edit enables Save, including the text the selection handler writes; that handler
            // disables Save again right after.
            _btBatchSize.Enabled = true;
        }

        private void JobList_Load(object sender, EventArgs e)
        {
            // Skipped in the designer or without a Track, so no server call happens there.
            if (!DesignMode && Track != null)
            {
                // Asks for the full width so the grid gets the larger side, while the detail pane
                // gives the parameters the upper third. For example, a detail height of 900 puts
                // its splitter at 300.
                _scMain.SplitterDistance = _scMain.Size.Width;
                _scDetail.SplitterDistance = _scDetail.Size.Height / 3;

                // fetch list
                _btRefresh.PerformClick();
            }
        }

        protected override void DomainAccessChanged(Domain domain)
        {
            // Restart and Cancel are shown only with CancelAny; whether they are enabled is
            // decided per selection.
            var hasAccess = domain.CheckAccess(DirectorPermission.CancelAny);
            _btRestart.Visible = hasAccess;
            _btCancel.Visible = hasAccess;
        }

        void _cbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_currentJobRow != null)
                Track.JobSetPriority(_currentJobRow.LastInstanceId, (PriorityCode) _cbPriority.SelectedItem);
        }

        private void _Refresh(JobListDataSet ds)
        {
            // Detached so the rebind does not raise the handler; the single direct call afterwards
            // loads details for whatever is selected, and finally reattaches it even if the rebind
            // throws.
            _dgvJob.SelectionChanged -= _dgvJob_SelectionChanged;

            try
            {
                DatagridHelper.RefreshList(_dgvJob, ds);
                _dgvJob_SelectionChanged(_dgvJob, EventArgs.Empty);
            }
            finally
            {
                _dgvJob.SelectionChanged += _dgvJob_SelectionChanged;
            }
        }

        void _dgvJob_SelectionChanged(object sender, EventArgs e)
        {
            var rows = _dgvJob.GetTypedRowsSelected<JobListDataSet.JobRow>().ToList();
            // Only the first selected row drives the detail panes; the other selected rows only
            // affect Cancel and Restart.
            if (0 < rows.Count)
            {
                _currentJobRow = rows[0];
                // Creates the tree pair the first time a JobId is selected.
                if (!_jobTw.TryGetValue(_currentJobRow.JobId, out var jobTrees))
                    _jobTw.Add(_currentJobRow.JobId, jobTrees = new Tuple<InfoListTreeView, InfoListTreeView>(new InfoListTreeView(), new InfoListTreeView()));
                var inputTw = jobTrees.Item1;
                var restartTw = jobTrees.Item2;

                JobInfoDataSet.JobRow jobInfoRow;
                try
                {
                    jobInfoRow = Track.JobGet(_currentJobRow.JobId)
                        .Job[0];
                }
                catch (Exception x)
                {
                    // A job the list still shows can be gone from the server, e.g. after a setup
                    // cleared the jobs; the list shows it until it is refreshed.
                    Message.Show(x);
                    return;
                }
                _tbBatchSize.Text = jobInfoRow.BatchSize.ToString();
                _btBatchSize.Enabled = false;
                // The batch size stays editable only while the job's execution state allows
                // cancelling.
                _tbBatchSize.Enabled = _currentJobRow.ExecutionState.CanCancel();

                // Setting SelectedItem here would otherwise send the shown priority back to the
                // server.
                _cbPriority.SelectedIndexChanged -= _cbPriority_SelectedIndexChanged;
                try
                {
                    // A job with no priority gets an empty, disabled box; otherwise the priority
                    // can be changed only while the job is Queued.
                    if (_currentJobRow.IsPriorityNumNull())
                    {
                        _cbPriority.SelectedItem = null;
                        _cbPriority.Enabled = false;
                    }
                    else
                    {
                        _cbPriority.SelectedItem = (PriorityCode) _currentJobRow.PriorityNum;
                        _cbPriority.Enabled = _currentJobRow.ExecutionState == ExecutionStateCode.Queued;
                    }
                }
                finally
                {
                    _cbPriority.SelectedIndexChanged += _cbPriority_SelectedIndexChanged;
                }

                inputTw.Load(jobInfoRow.Parameters);
                // Without a restart area, the cached restart tree keeps whatever it last loaded
                // for this job.
                if (!jobInfoRow.IsRestartAreaNull()) restartTw.Load(jobInfoRow.RestartArea);
                _dispParameters.LoadTreeView(inputTw);
                _dispDetails.LoadTreeView(restartTw);

                _btInstances.Enabled = true;
                // Enabled if any selected row qualifies; the click handlers filter the rows again.
                _btCancel.Enabled = rows.Any(j => j.Cancelable);
                _btRestart.Enabled = rows.Any(j => j.Restartable);
                _btEvents.Visible = _currentJobRow.JobTypeId == 3 || _currentJobRow.JobTypeId == 10 || _currentJobRow.JobTypeId == 11;
            }
            else
            {
                _dispParameters.LoadTreeView(null);
                _dispDetails.LoadTreeView(null);
                _currentJobRow = null;
                _cbPriority.SelectedItem = null;
                _cbPriority.Enabled = false;
                _btInstances.Enabled = false;
                _btCancel.Enabled = false;
                _btRestart.Enabled = false;
                _btEvents.Visible = false;
            }
        }

        private void _buttonCancelJob_Click(object sender, EventArgs e)
        {
            // Cancels by last instance id, with one confirmation for all eligible rows; rows that
            // are not cancelable are skipped without notice.
            var ids =  _dgvJob.GetTypedRowsSelected<JobListDataSet.JobRow>()
                .Where(r => r.Cancelable)
                .Select(r => r.LastInstanceId)
                .ToList();

            if (ids.Count == 0)
            {
                Message.Show("None of the selected jobs were eligible for Cancel");
                return;
            }

            var question = ids.Count > 1 ? "Cancel jobs?" : "Cancel job?";
            if (Confirmation.Ask(question))
            {
                foreach (var id in ids)
                    Track.CancelJob(id);
            }
        }

        private void _buttonRestart_Click(object sender, EventArgs e)
        {
            // Restarts by JobId through SubmitJobDialog, which passes a submitter to the callback.
            // The question includes the count, for example "Restart 3 jobs?".
            var jobIds = _dgvJob.GetTypedRowsSelected<JobListDataSet.JobRow>()
                .Where(r => r.Restartable)
                .Select(r => r.JobId)
                .ToList();

            if (jobIds.Count == 0)
            {
                Message.Show("None of the selected jobs were eligible for Restart");
                return;
            }

            var question = jobIds.Count > 1 ? $"Restart {jobIds.Count} jobs?" : "Restart job?";
            SubmitJobDialog.Ask(Track,
                submitter =>
                {
                    foreach (var jobId in jobIds)
                        submitter.RestartJob(jobId);
                }, question);
        }

        private void _btEvents_Click(object sender, EventArgs e)
        {
            if (_currentJobRow != null)
            {
                // Modal dialog, disposed once it closes.
                using (var jobEventList = new JobEventList())
                {
                    jobEventList.Text = $@"Events in job {_currentJobRow.JobId} {_currentJobRow.Name} {_currentJobRow.Header}";
                    jobEventList.Initialize(Track, _currentJobRow.JobId);

                    jobEventList.ShowDialog();
                }
            }
        }


        private void _dgvJob_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The image is chosen from the hidden JobStateNum column.
            _dgvJob.SetExecutionStateImage(_columnState.Index, _columnJobStateNum.Index);
        }

        private void _dgvJob_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The image column has programmatic sorting, so clicks on it sort by the hidden
            // JobStateSort column instead. Ascending switches to descending; any other state
            // switches to ascending.
            if (e.ColumnIndex == _columnState.Index)
            {
                switch (_lastStateSort)
                {
                    case SortOrder.Ascending:
                        _dgvJob.Sort(_columnJobStateSort, ListSortDirection.Descending);
                        _lastStateSort = SortOrder.Descending;
                        break;
                    case SortOrder.Descending:
                    case SortOrder.None:
                    default:
                        _dgvJob.Sort(_columnJobStateSort, ListSortDirection.Ascending);
                        _lastStateSort = SortOrder.Ascending;
                        break;
                }
            }
            else
                _lastStateSort = SortOrder.None;
        }
    }
}
