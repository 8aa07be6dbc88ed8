/*
 * Shows a log of cleanup runs and their per-table details, and lets the user switch the feature on
 * or off. On Load the log refresh button is clicked, whose Run delegate asks the track for the log
 * and whose Done delegate binds the result. Selecting a log row stores it in _currentLog and
 * clicks the detail refresh, which asks for the details of that run by its LogTime. PanelPulse
 * re-reads the enabled state while the process runs, and a user toggle writes it; both take the
 * same lock before updating the button and label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Common
{
	partial class GarbagePanel : TrackPanelBase
	{
		/// <summary>
		/// Shared by all instances. _imgNone is the state column's null value, so a row shows it
		/// until DataBindingComplete sets the ok or error image.
		/// </summary>
		private static readonly Bitmap _imgNone = Properties.Resources.None;
		private static readonly Bitmap _imgOk = Properties.Resources.Completed;
		private static readonly Bitmap _imgError = Properties.Resources.Faulted;

		/// <summary>
		/// Taken by both PanelPulse and the toggle click, so a polled state and a user-set state
		/// never update the button and label at the same time.
		/// </summary>
		private object _synchRoot;
		/// <summary>
		/// The selected log run, or null when nothing is selected; _RefreshDetail reads its
		/// LogTime.
		/// </summary>
		private GarbageLogDataSet.LogRow _currentLog;

		public GarbagePanel()
		{
			InitializeComponent();
			_synchRoot = new object();
			Load += new EventHandler(_Load);

			// Stays hidden until ProcessStateChange sees a responsive state.
			_btToggle.Visible = false;
			_btToggle.Text = "Disable";
			_btToggle.Click += new EventHandler(_btToggle_Click);

			_btRefreshLog.Text = "Refresh";
			_btRefreshLog.Run += () => _RefreshLog();
			_btRefreshLog.Done += result => _UpdateLog(result);

			_btRefreshDetail.Text = "Refresh";
			_btRefreshDetail.Run += () => _RefreshDetail();
			_btRefreshDetail.Done += result => _UpdateDetail(result);

			_dgvLogDetail.CellContentClick += new DataGridViewCellEventHandler(_dgvLogDetail_CellContentClick);
			_dgvLogDetail.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(_dgvLogDetail_DataBindingComplete);
			// Cells with no value show _imgNone instead of an empty image.
			_dgvLogDetailState.DefaultCellStyle.NullValue = _imgNone;

			DataGridViewCellStyle elapsedStyle = new DataGridViewCellStyle(_dgvLog.DefaultCellStyle);
			// Colons and the dot are escaped for the TimeSpan format, so 1 h 2 min 3.5 s shows as
			// "01:02:03.5000000".
			elapsedStyle.Format = "hh\\:mm\\:ss\\.fffffff";
			DataGridViewCellStyle timeStyle = new DataGridViewCellStyle(_dgvLog.DefaultCellStyle);
			timeStyle.Format = "yyyy-MM-dd HH:mm:ss.fffffff";
			CellStyles cellStyles = new CellStyles(_dgvLog.DefaultCellStyle);

			_dgvLogStartTime.DefaultCellStyle = timeStyle;
			_dgvLogEndTime.DefaultCellStyle = timeStyle;
			_dgvLogDeletedRowCount.DefaultCellStyle = cellStyles.Numeric;
			_dgvLogElapsed.DefaultCellStyle = elapsedStyle;
			_dgvLog.SelectionChanged += new EventHandler(_dgvLog_SelectionChanged);

			_dgvLogDetailStartTime.DefaultCellStyle = timeStyle;
			_dgvLogDetailEndTime.DefaultCellStyle = timeStyle;
			_dgvLogDetailDeletedRowCount.DefaultCellStyle = cellStyles.Numeric;
			_dgvLogDetailElapsed.DefaultCellStyle = elapsedStyle;
		}

		protected override void ProcessStateChange(ProcessState newState)
		{
			// The toggle is shown or hidden on each state change, not only at startup.
			_btToggle.Visible = newState.IsResponsive(true);
		}

		protected override void PanelPulse()
		{
			// Only a running process is asked for its state; otherwise the label keeps the last
			// value shown.
			if (ProcessState.Running == Track.ProcessState)
			{
				lock (_synchRoot)
				{
					_Toggle(Track.Garbage_EnabledGet());
				}
			}
		}

		private void _Load(object sender, EventArgs e)
		{
			_btRefreshLog.PerformClick();
		}

		private void _btToggle_Click(object sender, EventArgs e)
		{
			lock (_synchRoot)
			{
				using (PausePulse(false))
				{
					// The button text names the action, so "Enable" asks to enable. The UI then
					// shows the value the track returns, not the one requested.
					_Toggle(Track.Garbage_EnabledSet(string.Equals("Enable", _btToggle.Text)));
				}
			}
		}

		private void _Toggle(bool isEnabled)
		{
			// The button offers the opposite of the current state.
			_btToggle.Text = isEnabled ? "Disable" : "Enable";
			_lblState.Text = "Current state: " + (isEnabled ? "Enabled" : "Disabled");
		}

		private void _dgvLog_SelectionChanged(object sender, EventArgs e)
		{
			// With no selection the detail grid is unbound and its refresh disabled, since there
			// is no LogTime to query.
			if (_dgvLog.SelectedRows.Count == 0)
			{
				_currentLog = null;
				_dgvLogDetail.DataSource = null;
				_btRefreshDetail.Enabled = false;
				return;
			}

			_currentLog = _dgvLog.SelectedRows[0].GetTypedRow<GarbageLogDataSet.LogRow>();
			_btRefreshDetail.Enabled = true;
			// Each new selection fetches its details at once.
			_btRefreshDetail.PerformClick();
		}

		private void _dgvLogDetail_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			foreach (DataGridViewRow row in _dgvLogDetail.Rows)
			{
				// Runs after every rebind, so icons always match the bound rows: ok when no error
				// message was recorded, error otherwise.
				row.Cells[_dgvLogDetailState.Index].Value =
					row.GetTypedRow<GarbageLogDetailDataSet.LogDetailRow>().IsErrorMessageNull() ? _imgOk : _imgError;
			}
		}

		private void _dgvLogDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Only clicks on the state icon of a row open a message: the SQL text, or the error
			// text when an error was recorded. Its header reports row -1.
			if (e.ColumnIndex == _dgvLogDetailState.Index && 0 <= e.RowIndex)
			{
				GarbageLogDetailDataSet.LogDetailRow detailRow = _dgvLogDetail.Rows[e.RowIndex].GetTypedRow<GarbageLogDetailDataSet.LogDetailRow>();
				string text = detailRow.IsErrorMessageNull() ? detailRow.StatementText : detailRow.ErrorMessage;
				string caption = detailRow.IsErrorMessageNull() ? "Sql statement" : "Sql error";
				CustomControls.Message.Show(text, caption, ScrollBars.Both, new Size(550, 350));
			}
		}

		private object _RefreshLog()
		{
			return Track.Garbage_ListLog();
		}

		private void _UpdateLog(object result)
		{
			GarbageLogDataSet dataSet = result as GarbageLogDataSet;
			// A null or unexpected result sets the source to null, which empties the log grid.
			_bsLog.DataSource = dataSet?.Log;
		}

		private object _RefreshDetail()
		{
			// Null here reaches _UpdateDetail, which ignores it and leaves the grid as it is.
			if (_currentLog == null)
				return null;

			return Track.Garbage_ListLogDetail(_currentLog.LogTime);
		}

		private void _UpdateDetail(object result)
		{
			GarbageLogDetailDataSet dataSet = result as GarbageLogDetailDataSet;
			// Unlike _UpdateLog, a null or unexpected result keeps the previous detail rows.
			if (dataSet != null)
			{
				_dgvLogDetail.DataSource = dataSet.LogDetail;
			}
		}
	}
}
