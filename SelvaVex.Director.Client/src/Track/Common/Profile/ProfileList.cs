/*
 * Modal profile view of one job instance. The frame table is fetched once from the track, and the
 * top grid lists every item by inclusive elapsed time, largest first. Each change of the current
 * row there refills the two lower grids with that item's parent and child items from the same
 * table. _NewGrid builds the three identical read-only grids.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Common.Profile
{
    /// <summary>
    /// Profile of one job instance: every frame type and scope summed, and for the selected one
    /// the frames it was called from and the frames it called.
    /// </summary>
    class ProfileList : Form
    {
        private readonly ProfileFrameDataSet.FrameDataTable _frames;
        private readonly DataGridView _dgvAll, _dgvParents, _dgvChildren;

        private ProfileList(Model.Track track, int jobId, int jobInstanceId)
        {
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            Text = $"Profile of job {jobId}, instance {jobInstanceId}";
            ClientSize = new Size(1000, 600);
            StartPosition = FormStartPosition.CenterParent;

            // Fetched once in the constructor: the window never refreshes, and a failing call
            // escapes before the window exists.
            _frames = track.Profile_ListAll(jobInstanceId).Frame;

            // Horizontal orientation stacks the two panels: all frames on top, and below them a
            // side-by-side split for callers and callees.
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            var lower = new SplitContainer { Dock = DockStyle.Fill };
            _dgvAll = _NewGrid(split.Panel1, "All frames");
            _dgvParents = _NewGrid(lower.Panel1, "Called from");
            _dgvChildren = _NewGrid(lower.Panel2, "Calls");
            split.Panel2.Controls.Add(lower);
            Controls.Add(split);

            // ToList fixes the sorted order once; the grid is bound to this list, not to the
            // table.
            _dgvAll.DataSource = _frames.GetAllItems().OrderByDescending(i => i.ElapsedInclusive).ToList();
            _dgvAll.SelectionChanged += (s, e) => _ShowRelated();
        }

        internal static void Show(Model.Track track, int jobId, int jobInstanceId)
        {
            using (var dialog = new ProfileList(track, jobId, jobInstanceId))
            {
                dialog.ShowDialog();
            }
        }

        private void _ShowRelated()
        {
            // CurrentRow is null when there are no rows, and the cast yields null for any other
            // bound type; either way both lower grids are cleared.
            var item = _dgvAll.CurrentRow?.DataBoundItem as FrameListItem;
            _dgvParents.DataSource = item == null ? null : _frames.GetParentItems(item).ToList();
            _dgvChildren.DataSource = item == null ? null : _frames.GetChildItems(item).ToList();
        }

        /// <summary>
        /// The grid is added before the label. With both docked, the control added last is laid out
        /// first, so the Top label takes its strip and the Fill grid gets the rest.
        /// </summary>
        private static DataGridView _NewGrid(Control parent, string title)
        {
            var dgv = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
            };
            parent.Controls.Add(dgv);
            parent.Controls.Add(new Label { Text = title, Dock = DockStyle.Top });
            return dgv;
        }
    }
}
