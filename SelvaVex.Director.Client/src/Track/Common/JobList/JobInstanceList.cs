/*
 * Shows one job's instances in a modal grid and the colored log of whichever instance is selected.
 * ShowJob builds the form through the private constructor, which first runs the public one to wire
 * handlers and styles, then sets the title and binds the given data set. Selecting a row triggers
 * a refresh that fetches that instance's log set from the track, copies its latest values into the
 * grid row, redraws the state images and writes each message in a color chosen by its log type.
 * The last fetched log set stays in _ds, and the run parameters dialog reads it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Client.Properties;
using SelvaVex.Director.Client.Track.Common.Profile;

namespace SelvaVex.Director.Client.Track.Common.JobList {
  public partial class JobInstanceList : Form {
    /// <summary>
    /// Set only by the private constructor, so the refresh and profile handlers depend on the form
    /// having been created through ShowJob.
    /// </summary>
    private Model.Track _track;

    public JobInstanceList () {
      InitializeComponent();

      Icon = Branding.NorretraGraphics.SelvaVex.Director.Icon;

      _dgvInstance.SelectionChanged += _dgvInstance_SelectionChanged;
      _dgvInstance.DataBindingComplete += _dgvInstance_DataBindingComplete;
      _dgvInstance.CellContentClick += _dgvInstance_CellContentClick;
      _btRefreshLog.Click += _btRefreshLog_Click;
      _btRunParameters.Click += _btRunParameters_Click;

      _styles = new CellStyles(_dgvInstance.DefaultCellStyle);

      // State cells use animated image cells, and a row with no image shows the None resource.
      _columnState.CellTemplate = new DataGridViewAnimatedImageCell();
      _columnState.DefaultCellStyle.NullValue = SelvaVex.Director.Client.Properties.Resources.None;

      var elapsedStyle = new DataGridViewCellStyle(_dgvInstance.DefaultCellStyle);
      elapsedStyle.Format = @"hh\:mm\:ss";
      elapsedStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      _columnElapsed.DefaultCellStyle = elapsedStyle;

      var dateFormat = "yyyy-MM-dd HH:mm";

      _columnTimeStart.DefaultCellStyle.Format = dateFormat;
      _columnTimeEnd.DefaultCellStyle.Format = dateFormat;

      // Overrides the designer's client size. Mono moves only visible controls with their anchors,
      // so the run parameters button is hidden after the resize.
      _btRunParameters.Visible = true;
      Size = new System.Drawing.Size(800, 550);
      _btRunParameters.Visible = false;
    }

    /// <summary>
    /// Chains to this() so the handlers, styles and resize are in place before the title and data
    /// source are set.
    /// </summary>
    private JobInstanceList (Model.Track track, int jobId, string name, string header, JobInstanceDataSet ds) : this() {
      _track = track;

      Text = string.Format("Job {0} {1} - {2}", jobId, name, header);

      _bs.DataSource = ds;
    }

    internal static void ShowJob (Model.Track track, int jobId, string name, string header, JobInstanceDataSet ds) {
      using (var jl = new JobInstanceList(track, jobId, name, header, ds)) {
        jl.ShowDialog();
      }
    }


    private CellStyles _styles;
    private JobInstanceLogDataSet _ds;

    void _dgvInstance_SelectionChanged (object sender, EventArgs e) {
      if (0 < _dgvInstance.SelectedRows.Count) {
        var executionState = (ExecutionStateCode)_dgvInstance.SelectedRows[0].GetTypedRow<JobInstanceDataSet.JobInstanceRow>().ExecutionStateNum;

        // PerformClick does nothing on a disabled button, so the button is enabled for the forced
        // refresh and then left enabled only when the instance is Active.
        _btRefreshLog.Enabled = true;
        _btRefreshLog.PerformClick();
        _btRefreshLog.Enabled = ExecutionStateCode.Active == executionState;
      }
      else {
        _log.Clear();
        _btRefreshLog.Enabled = false;
      }
    }

    private void _btRunParameters_Click (object sender, EventArgs e) {
      using (var rpl = new RunParameterList(_ds)) {
        rpl.ShowDialog();
      }
    }

    private void _btRefreshLog_Click (object sender, EventArgs e) {
      if (0 < _dgvInstance.SelectedRows.Count) {
        _log.Clear();

        var dgvRow = _dgvInstance.SelectedRows[0].GetTypedRow<JobInstanceDataSet.JobInstanceRow>();
        _ds = _track.JobInstanceListLog(dgvRow.ClientID);
        _btRunParameters.Visible = 0 < _ds.RunParameter.Count;

        // Expects the fetched set to hold the instance at index 0; an empty JobInstance table
        // throws here.
        var insRow = _ds.JobInstance[0];

        // Only non-null fetched values overwrite the grid row, so missing fields keep their
        // earlier values.
        if (!insRow.IsElapsedSecondsNull())
          dgvRow.Elapsed = insRow.Elapsed;
        if (!insRow.IsTimeEndNull())
          dgvRow.TimeEnd = insRow.TimeEnd;
        if (!insRow.IsProfileNull())
          dgvRow.Profile = insRow.Profile;
        dgvRow.JobStateNum = insRow.JobStateNum;
        _dgvInstance.SetExecutionStateImage(_columnState.Index, _columnJobStateNum.Index);

        _btRefreshLog.Enabled = ExecutionStateCode.Active == (ExecutionStateCode)dgvRow.ExecutionStateNum;

        var log = _ds.JobInstanceLog;

        var lineBegin = 0;
        var sb = new StringBuilder();
        foreach (var row in log) {
          var color = Color.Black;
          var logtype = (LogTypeCode)row.LogTypeNum;
          // Any other log type stays black.
          switch (logtype) {
            case LogTypeCode.Information: color = Color.Green;
              break;
            case LogTypeCode.Warning: color = Color.DarkOrange;
              break;
            case LogTypeCode.Error: color = Color.Red;
              break;
          }

          sb.Clear();
          // Trimming first leaves each message ending in exactly one newline, e.g. "done\r\n\r\n"
          // becomes "done" plus one line break.
          sb.AppendLine(row.Message.TrimEnd('\r', '\n'));
          var txt = sb.ToString();
          // Records where this message starts, then selects only the appended text so the color
          // applies to that line alone.
          lineBegin = _log.TextLength;
          _log.AppendText(txt);
          _log.Select(lineBegin, txt.Length);

          _log.SelectionColor = color;
        }
        // Collapses the selection at the start of the last message and scrolls there; with no log
        // rows it stays at the top.
        _log.Select(lineBegin, 0);
        _log.ScrollToCaret();
      }
    }

    void _dgvInstance_DataBindingComplete (object sender, DataGridViewBindingCompleteEventArgs e) {
      _dgvInstance.SetExecutionStateImage(_columnState.Index, _columnJobStateNum.Index);
    }

    void _dgvInstance_CellContentClick (object sender, DataGridViewCellEventArgs e) {
      // Only profile link clicks with a non-empty profile open the profile list for that instance.
      if (_columnProfile.Index == e.ColumnIndex) {
        var row = _dgvInstance.Rows[e.RowIndex];
        var profile = row.Cells[e.ColumnIndex].Value as String;
        if (!String.IsNullOrEmpty(profile)) {
          var jobInstance = row.GetTypedRow<JobInstanceDataSet.JobInstanceRow>();
          ProfileList.Show(_track, jobInstance.JobId, jobInstance.JobInstanceId);
        }
      }
    }
  }
}
