/*
 * Shows the master's engines in a read-only grid and lets the user add, modify or delete one
 * through dialogs. The refresh button's Run fetches the list from Master, and its Done handler
 * rebinds the grid and then fills the unbound Type column with each row's EngineCode label.
 * Loading the panel starts a refresh, and so does a confirmed add, modify or delete. The selection
 * decides whether Modify and Delete are enabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.MasterProxy;

namespace SelvaVex.Director.Client.Admin
{
    internal partial class EnginePanel : AdminPanelBase
    {
        public EnginePanel()
        {
            InitializeComponent();

            // Run supplies the refresh work and Done receives its result. The result is cast with
            // as, so any object that is not an EnginesDataSet reaches _Refresh as null.
            _btRefresh.Run += () => this.Master.Engine_List();
            _btRefresh.Done += (result) => _Refresh(result as EnginesDataSet);
            _btRefresh.Text = "Refresh";

            _btAdd.Click += _BtAdd_Click;
            _btModify.Click += _BtModify_Click;
            _btDelete.Click += _BtDelete_Click;

            this.Load += (sender, e) =>
            {
                // Simulating a click makes the first load go through the same Run/Done path as a
                // manual refresh.
                _btRefresh.PerformClick();
            };

            _dgv.SelectionChanged += _Dgv_SelectionChanged;
            // A sort rebuilds the rows as well, which leaves the unbound Type column empty again.
            _dgv.Sorted += (sender, e) =>
            {
                foreach (var row in _dgv.Rows.Cast<DataGridViewRow>())
                {
                    row.Cells[_columnCode.Index].Value = row.GetTypedRow<EnginesDataSet.EnginesRow>().EngineCode.GetLabel();
                }
            };
        }

        private void _BtModify_Click(object sender, EventArgs e)
        {
            // MultiSelect is off in the grid, so at most one row is selected and index 0 is that
            // row.
            if (0 < _dgv.SelectedRows.Count)
            {
                var engine = _dgv.SelectedRows[0].GetTypedRow<EnginesDataSet.EnginesRow>();
                // A selected row that yields no EnginesRow is ignored, and no dialog opens.
                if (null != engine)
                {
                    this._AddOrModify(engine.EngineID, engine.EngineName, engine.EngineCode, engine.InstallationPath, engine.LoadLibrary);
                }
            }
        }

        private void _BtDelete_Click(object sender, EventArgs e)
        {
            if (0 < this._dgv.SelectedRows.Count)
            {
                var engine = this._dgv.SelectedRows[0].GetTypedRow<EnginesDataSet.EnginesRow>();

                using (var dlg = new DeleteDialog())
                {
                    dlg.Text = "Engine in use";
                    // Execute receives the prompt text and the delete call. The grid is refreshed
                    // only when Execute returns true.
                    if (dlg.Execute(
                            $"Delete {engine.EngineCode.GetLabel()} Engine {engine.EngineName}?",
                            () => this.Master.Engine_Delete(engine.EngineID)
                        ))
                    {
                        _btRefresh.PerformClick();
                    }
                }
            }
        }

        private void _BtAdd_Click(object sender, EventArgs e)
        {
            this._AddOrModify();
        }

        /// <summary>
        /// With every argument left null this adds an engine. The title depends only on engineID,
        /// so a call that passes an ID is titled as a modify. An exception thrown while building or
        /// showing the dialog is shown in a message box and does not propagate.
        /// </summary>
        private void _AddOrModify(
            Guid? engineID = null,
            string engineName = null,
            SelvaVex.EngineCode? engineCode = null,
            string installationPath = null,
            string loadLibrary = null)
        {
            try
            {
                using (var dlg = new EngineDialog(this.Master, engineID, engineName, engineCode, installationPath, loadLibrary))
                {
                    dlg.Text = (engineID.HasValue) ? "Modify Engine" : "Add Engine";

                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        _btRefresh.PerformClick();
                    }
                }
            }
            catch (Exception ex)
            {
                SelvaVex.Director.Client.CustomControls.Message.Show(ex);
            }
        }

        private void _Dgv_SelectionChanged(object sender, EventArgs e)
        {
            var selected = (this._dgv.SelectedRows.Count != 0);

            // Modify and Delete can only be used while a row is selected.
            _btModify.Enabled = selected;
            _btDelete.Enabled = selected;
        }

        private void _Refresh(EnginesDataSet ds)
        {
            // Rebinding has to come first because the loop reads the new rows. The Type column has
            // no data property, so its labels are written by hand after every rebind.
            _bs.Rebind(ds);
            foreach (var row in _dgv.Rows.Cast<DataGridViewRow>())
            {
                row.Cells[_columnCode.Index].Value = row.GetTypedRow<EnginesDataSet.EnginesRow>().EngineCode.GetLabel();
            }
        }
    }
}
