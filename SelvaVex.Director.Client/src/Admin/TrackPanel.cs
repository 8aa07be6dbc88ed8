/*
 * Admin panel that lists tracks in a read-only grid and opens dialogs to add, modify, delete, set
 * usage or set the archive target of the selected track. Every list load goes through the refresh
 * button: Run asks Master for the track list and Done rebinds the binding source. Each successful
 * dialog ends with PerformClick to reload, and the first load happens on Load. A filter drop-down
 * sets the binding source's row filter on IsArchive, and grid selection drives which row buttons
 * are enabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using Message = SelvaVex.Director.Client.CustomControls.Message;

namespace SelvaVex.Director.Client.Admin
{
    internal partial class TrackPanel : AdminPanelBase
    {
        private int _btX;

        #region Construction

        public TrackPanel()
        {
            InitializeComponent();

            // Done receives the result and rebinds _bs; all reloads below reuse this pair through
            // PerformClick.
            _btRefresh.Run += () => Master.Track_List();
            _btRefresh.Done += result => _bs.Rebind(result);
            _btRefresh.Text = "Refresh";

            _btAdd.Click += _BtAdd_Click;
            _btModify.Click += _BtModify_Click;
            _btDelete.Click += _BtDelete_Click;
            _btUsage.Click += _BtUsage_Click;
            _btArchiveLink.Click += _BtArchiveLink_Click;

            ActiveControl = _btRefresh;

            Load += (sender, e) =>
                {
                    _btX = _btDelete.Location.X;
                    _btRefresh.PerformClick();
                };

            _dgv.SelectionChanged += _Dgv_SelectionChanged;

            _cbFilter.ValueMember = "Value";
            _cbFilter.DisplayMember = "Display";
            // One pair per Filter value, named by its ToString, in declaration order: All,
            // Runtime, Archive.
            _cbFilter.DataSource = Enum.GetValues(typeof(Filter)).Cast<Filter>()
                .Select(f => new ValueDisplayPair<Filter, string>(f, f.ToString())).ToList();

            // All clears the row filter. Runtime yields "IsArchive=False" and Archive yields
            // "IsArchive=True", since bool formats as True/False.
            _cbFilter.SelectedValueChanged += (sender, e) =>
                {
                    var filter = (Filter)_cbFilter.SelectedValue;
                    if (Filter.All == filter)
                    {
                        _bs.Filter = null;
                    }
                    else
                    {
                        var isArchive = (Filter.Archive == filter);
                        _bs.Filter = $"IsArchive={isArchive}";
                    }
                };
            // This is set after the handler is attached, so the handler runs and the grid starts
            // showing non-archive tracks only.
            _cbFilter.SelectedValue = Filter.Runtime;
        }

        #endregion

        #region Private members

        /// <summary>
        /// The dialog opens only when the read returns at least one link row, otherwise the click
        /// does nothing. On OK, the chosen target is saved (null meaning none) and the list
        /// reloads. Any exception is shown through Message.Show.
        /// </summary>
        private void _BtArchiveLink_Click(object sender, EventArgs e)
        {
            try
            {
                var trackID = _GetSelected();

                var ds = Master.TrackLink_Modify_Read(trackID);
                if (0 < ds.Link.Count)
                {
                    using (var dialog = new TrackLinkDialog(ds))
                        if (DialogResult.OK == dialog.ShowDialog())
                        {
                            Master.TrackLink_Modify_CreateOrUpdate(trackID, dialog.ArchiveToID);
                            _btRefresh.PerformClick();
                        }
                }
            }
            catch (Exception x)
            {
                Message.Show(x);
            }
        }

        /// <summary>
        /// The dialog opens only when the read returns usage rows. On OK, the same dataset the
        /// dialog edited is sent back.
        /// </summary>
        private void _BtUsage_Click(object sender, EventArgs e)
        {
            try
            {
                var ds = Master.TrackUsage_Modify_Read(_GetSelected());
                if (0 < ds.TrackUsage.Count)
                {
                    using (var dialog = new TrackUsageDialog(ds))
                        if (DialogResult.OK == dialog.ShowDialog())
                        {
                            // Clear removes the project rows outright, and AcceptChanges then
                            // marks every remaining row, including the dialog's TrackUsage edits,
                            // as unchanged before the whole set is sent.
                            ds.Projects.Clear(); // First remove all projects 
                            ds.AcceptChanges();
                            Master.TrackUsage_Modify_CreateOrUpdate(ds);
                            _btRefresh.PerformClick();
                        }
                }
            }
            catch (Exception x)
            {
                Message.Show(x);
            }
        }

        private void _BtModify_Click(object sender, EventArgs e)
        {
            _AddOrModify(_GetSelected());
        }

        private void _BtAdd_Click(object sender, EventArgs e)
        {
            _AddOrModify();
        }

        /// <summary>
        /// A null trackID means add, and it also chooses the title. TrackDialog gets Master and the
        /// read dataset; this method itself only reloads after OK.
        /// </summary>
        private void _AddOrModify(Guid? trackID = null)
        {
            try
            {
                var ds = Master.Track_Modify_Read(trackID);

                using (var dialog = new TrackDialog(Master, ds))
                {
                    dialog.Text = trackID.HasValue ? "Modify Track" : "Add Track";
                    if (DialogResult.OK == dialog.ShowDialog())
                    {
                        _btRefresh.PerformClick();
                    }
                }
            }
            catch (Exception x)
            {
                Message.Show(x);
            }
        }

        /// <summary>
        /// This reads the selected row directly rather than through _GetSelected; for example,
        /// server S1, number 3 gives "Delete Track S1 - 3?". A true result from Execute triggers a
        /// reload.
        /// </summary>
        private void _BtDelete_Click(object sender, EventArgs e)
        {
            if (0 < _dgv.SelectedRows.Count)
            {
                var trk = _dgv.SelectedRows[0].GetTypedRow<TracksDataSet.TracksRow>();

                using (var dialog = new DeleteDialog {Text = @"Track in use"})
                    if (dialog.Execute(string.Format("Delete Track {0} - {1}?", trk.Server, trk.NumberOnServer),
                        () => Master.Track_Delete(trk.TrackID)))
                    {
                        _btRefresh.PerformClick();
                    }
            }
        }

        /// <summary>
        /// Modify, Usage and Delete follow the selection alone. Archiving also requires a
        /// non-archive track whose Usage is not null.
        /// </summary>
        private void _Dgv_SelectionChanged(object sender, EventArgs e)
        {
            var hasSelected = (0 < _dgv.SelectedRows.Count);

            _btModify.Enabled = hasSelected;
            _btUsage.Enabled = hasSelected;
            _btDelete.Enabled = hasSelected;

            // Under Mono a row being removed is still selected but no longer bound.
            if (hasSelected && null != _dgv.SelectedRows[0].DataBoundItem)
            {
                var trk = _dgv.SelectedRows[0].GetTypedRow<TracksDataSet.TracksRow>();
                _btArchiveLink.Enabled = !trk.IsArchive && !trk.IsUsageNull();
            }
            else
            {
                _btArchiveLink.Enabled = false;
            }
        }

        /// <summary>
        /// Returns Guid.Empty when no row is selected or the row does not convert; callers pass
        /// that value on to Master as is.
        /// </summary>
        private Guid _GetSelected()
        {
            if (0 < _dgv.SelectedRows.Count)
            {
                var trk = _dgv.SelectedRows[0].GetTypedRow<TracksDataSet.TracksRow>();
                if (null != trk)
                {
                    return trk.TrackID;
                }
            }
            return Guid.Empty;
        }

        #endregion

        #region internal

        private enum Filter
        {
            All,
            Runtime,
            Archive
        }

        #endregion
    }
}
