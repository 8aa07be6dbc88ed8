/*
 * Manages a track's baselines in a modal window where a grid shows the list. Each button opens a
 * BaselineDialog, then sends one server call whose returned data set replaces the grid's source.
 * _Ask runs the dialog, _Call makes the call and rebinds, and _SetState turns the buttons on or
 * off from the selected row. The first fetch goes through the same _Call on Load, so a failure
 * then is shown as a message rather than thrown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;
using Message = SelvaVex.Director.Client.CustomControls.Message;

namespace SelvaVex.Director.Client.Track.Common
{
    /// <summary>
    /// Lists the track's baselines; saves a new one and modifies, makes current or deletes the
    /// selected one, each through a BaselineDialog. Every server call gives back the new list.
    /// </summary>
    public class BaselineManager : Form
    {
        private readonly Model.Track _track;
        private readonly DataGridView _dgv;
        private readonly Button _btModify;
        private readonly Button _btSetCurrent;
        private readonly Button _btDelete;

        public BaselineManager(Model.Track track)
        {
            _track = track;
            Text = "Baselines";
            Icon = global::SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            Size = new System.Drawing.Size(640, 360);

            // MultiSelect is off, so _Selected sees at most one row.
            _dgv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, MultiSelect = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = System.Drawing.Color.White };
            var btSave = new Button { Text = "Save...", AutoSize = true };
            _btModify = new Button { Text = "Modify...", AutoSize = true };
            _btSetCurrent = new Button { Text = "Set current...", AutoSize = true };
            _btDelete = new Button { Text = "Delete...", AutoSize = true };
            var btClose = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btSave, _btModify, _btSetCurrent, _btDelete, btClose });
            Controls.Add(_dgv);
            Controls.Add(buttons);
            CancelButton = btClose;

            // Save passes no row, so its dialog opens with empty fields; the other three pass the
            // selection, which fills the dialog.
            btSave.Click += (sender, e) => _Ask(BaselineDialog.Mode.Save, null, dialog => _track.SaveBaseline(dialog.Time, dialog.Title, dialog.Comment, dialog.SetCurrent));
            // The row id is read again from the current selection when the call runs, after the
            // dialog has closed with OK.
            _btModify.Click += (sender, e) => _Ask(BaselineDialog.Mode.Modify, _Selected(), dialog => _track.ModifyBaseline(_Selected().BaselineId, dialog.Time, dialog.Title, dialog.Comment));
            _btSetCurrent.Click += (sender, e) => _Ask(BaselineDialog.Mode.SetCurrent, _Selected(), dialog => _track.SetBaselineCurrent(_Selected().BaselineId));
            _btDelete.Click += (sender, e) => _Ask(BaselineDialog.Mode.Delete, _Selected(), dialog => _track.DeleteBaseline(_Selected().BaselineId));
            // Every selection change re-evaluates which buttons are enabled.
            _dgv.SelectionChanged += (sender, e) => _SetState();

            // The first fetch happens when the window loads, not when it is constructed.
            Load += (sender, e) => _Call(() => _track.GetBaselineList());
        }

        private BaselineDataSet.BaselineRow _Selected()
        {
            return _dgv.GetTypedRowsSelected<BaselineDataSet.BaselineRow>().FirstOrDefault();
        }

        private void _SetState()
        {
            var selected = _Selected();
            _btModify.Enabled = null != selected;
            _btDelete.Enabled = null != selected;
            // With no row selected, for example on an empty list, all three are off; Set current
            // also stays off for the row that is already current.
            _btSetCurrent.Enabled = null != selected && !selected.IsCurrent;
        }

        /// <summary>
        /// Opens the dialog in the mode, filled from the baseline when one is given; on Ok runs
        /// the call and shows the list it gives back.
        /// </summary>
        private void _Ask(BaselineDialog.Mode mode, BaselineDataSet.BaselineRow baseline, Func<BaselineDialog, BaselineDataSet> call)
        {
            using (var dialog = new BaselineDialog())
            {
                dialog.SetMode(mode);
                if (null != baseline)
                {
                    dialog.Time = baseline.Time;
                    dialog.Title = baseline.Title;
                    dialog.Comment = baseline.Comment;
                }
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    // Only an OK result reaches the server; Cancel leaves the grid as it was.
                    _Call(() => call(dialog));
                }
            }
        }

        private void _Call(Func<BaselineDataSet> call)
        {
            try
            {
                // The returned data set's Baseline table becomes the new source, so after each
                // call the grid shows the server's list and not a local edit.
                _dgv.DataSource = new BindingSource(call(), "Baseline");
                // The selected row, and whether it is current, may differ after a rebind, so the
                // buttons are re-evaluated.
                _SetState();
            }
            catch (Exception ex)
            {
                // When the call throws, the message is shown and the grid keeps its previous
                // source, because the assignment above never ran.
                Message.Show(ex);
            }
        }
    }
}
