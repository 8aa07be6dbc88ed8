/*
 * Shows a track's event list in a grid, filtered by a lowest-severity choice, and turns selected
 * events into export or item-set jobs. The refresh button's Run fetches the list through Track and
 * its Done rebinds the grid, while the error-list control fetches its own copy with the same
 * severity filter. Selecting a row enables the two job buttons, and both read the selected rows to
 * build their jobs. Their panel, with the limit box, is shown only to users with Master
 * permission.
 */
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Client.Track.Common;
using SelvaVex.Director.Client.Track.ErrorList;
using SelvaVex.Director.JobParameters;
using System;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Export {
    internal partial class EventPanel : TrackPanelBase {

        #region Constructor

        public EventPanel () {
            InitializeComponent();
            // SelectedValue is unboxed as int because the combo's items carry the enum value as an
            // int in their Value member.
            _btRefresh.Run += () => this.Track.EventList(true, (int)_cbSeverity.SelectedValue);
            _btRefresh.Done += result => _dgv.RefreshList(result as EventListDataSet);
            _btRefresh.Text = "Refresh";
            _btExport.Click += _btExport_Click;
            _btItemSet.Click += _btItemSet_Click;
            _errorList.DataSetRequested += _errorList_DataSetRequested;
            _dgv.DoubleClick += _dgv_DoubleClick;
            _dgv.SelectionChanged += _dgv_SelectionChanged;
            var cellStyle = new CellStyles(_dgv.DefaultCellStyle).Numeric;
            _columnCount.DefaultCellStyle = cellStyle;
            _columnItems.DefaultCellStyle = cellStyle;

            _cbSeverity.DisplayMember = "Text";
            _cbSeverity.ValueMember = "Value";
            // Each entry pairs a severity code's numeric value with its enum name, and the combo
            // shows the name.
            _cbSeverity.DataSource = Enum.GetValues(typeof(SeverityLevelCode))
                .Cast<int>()
                .Select(i => new { Value = i, Text = ((SeverityLevelCode)i).ToString() })
                .ToList();
        }

        #endregion

        #region TrackPanel implementation 

        /// <summary>
        /// Loads the list automatically the first time the panel is shown, using the default
        /// severity selection.
        /// </summary>
        protected override void FirstDisplay () {
            _btRefresh.PerformClick();
        }

        /// <summary>
        /// Hides the limit box and both job buttons unless the domain grants Master permission.
        /// </summary>
        protected override void DomainAccessChanged (Domain domain) {
            _panelLaunch2.Visible = domain.CheckAccess(DirectorPermission.Master);
        }
        #endregion

        #region Event handlers 

        /// <summary>
        /// The grid allows only one selected row, so this shows that row's message.
        /// </summary>
        private void _dgv_DoubleClick (object sender, EventArgs e) {
            var selected = _dgv.GetTypedRowsSelected<EventListDataSet.EventRow>().FirstOrDefault();
            if (selected != null)
                new InfoDialog().ShowDialog(selected.Message);
        }

        private void _dgv_SelectionChanged (object sender, EventArgs e) {
            var valid = _dgv.SelectedRows.Count > 0;
            _btExport.Enabled = valid;
            _btItemSet.Enabled = valid;
        }

        /// <summary>
        /// Fetches a fresh list with the current severity filter rather than reusing the grid's
        /// bound data.
        /// </summary>
        private void _errorList_DataSetRequested (object sender, ErrorList.ExportControl.DataSetRequestEventArgs e) {
            e.DataSet = this.Track.EventList(true, (int)_cbSeverity.SelectedValue);
            e.ProjectType = "Export";
            e.ProjectName = this.Track.Project.ProjectName;
        }

        private void _btExport_Click (object sender, EventArgs e) {
            using (var dlg = new ExtensionSubmitDialog(this.Track.ExtensionUsageTypeList(ExtensionType.ExportEntity))) {
                dlg.Text = "Export";
                if (DialogResult.OK == dlg.ShowDialog()) {
                    var limit = _tbLimit.GetValueOrDefault();
                    var job = new ExportEntityExport {
                        Action = "ExportByEvent",
                        Limit = limit,
                        ExtensionUsageID = dlg.ExtensionUsageID,
                    };
                    // Selected rows are grouped by entity ID and name and ordered by entity name,
                    // so each entity gets one event block in the job.
                    foreach (var grp in _dgv.GetTypedRowsSelected<EventListDataSet.EventRow>().GroupBy(r => new { r.EntityID, r.EntityName }).Select(g => new { g.Key.EntityID, g.Key.EntityName, Rows = g }).OrderBy(g => g.EntityName))
                    {
                        var entityEvents = job.AddEntityEvents(grp.EntityID, grp.EntityName);
                        foreach (var r in grp.Rows) {
                            // An empty EventID marks a system event, which is added without an ID.
                            if (Guid.Empty == r.EventID) {
                                entityEvents.AddSystemEvent(r.EngineLabel, r.Message);
                            } else {
                                entityEvents.AddUserEvent(r.EngineLabel, r.EventID, r.Message);
                            }
                        }
                    }
                    // The job name carries the limit, so a limit of 50 gives "Event 50", and a
                    // limit of 0 gives "Event" once Trim removes the trailing space.
                    this.Track.JobSubmit(job, ("Event " + (0 == limit ? string.Empty : limit.ToString())).Trim(), dlg.WaitForDebug);
                }
            }
        }

        private void _btItemSet_Click (object sender, EventArgs e) {
            // Submits one item-set job per selected row, all through the same submitter.
            SubmitJobDialog.Ask(this.Track, submitter => {
                foreach (var row in _dgv.GetTypedRowsSelected<EventListDataSet.EventRow>()) {
                    var itemSet = new JobParameters.ItemSet {
                        EntityID = row.EntityID,
                        Message = row.Message,
                        Engine = row.EngineLabel,
                    };
                    // As in export, an empty EventID picks the system-event action, and only user
                    // events carry their ID.
                    if (Guid.Empty == row.EventID) {
                        itemSet.Action = "CreateEventSystem";
                    } else {
                        itemSet.Action = "CreateEventUser";
                        itemSet.EventID = row.EventID;
                    }
                    submitter.SubmitJob(itemSet, "Create from event");
                }
            }, "Create Item Set(s)");
        }
        #endregion
    }
}
