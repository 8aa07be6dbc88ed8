/*
 * Shows the valuesets for this track's project type in three grids that all bind to the one list
 * from Track.ValuesetList, each BindingSource filtering it by ValuesetType (0 static, 1 dynamic, 2
 * translation). Loading or Refresh fetches the list again and hands it to all three sources.
 * Column 0 of the dynamic and translation grids is a Select checkbox, which drives Select All,
 * Clear All and Update Selected. Update Selected submits one DataservicesUpdateValuesets job for
 * the checked rows. Access rights and process state decide which launch controls are shown and
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.FileServices;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.JobParameters;

namespace SelvaVex.Director.Client.Track.Common
{
    partial class ValuesetPanel : TrackPanelBase
    {
        public ValuesetPanel()
        {
            // Must run first, because every control and column wired below is created here.
            this.InitializeComponent();
            
            this.Load += Valuesets_Load;
            this._dgvDynamic.DoubleClick += _Dgv_DoubleClick;
            this._dgvSchema.DoubleClick += _Dgv_DoubleClick;
            this._dgvStatic.DoubleClick += _Dgv_DoubleClick;

            // Each BaselineGrid gets the baseline, row-count and last-update columns of its own
            // set, never those of another grid.
            this._dgvDynamic.BaselineColumn = this._columnDynamicBaseline;
            this._dgvDynamic.RowsColumn = this._columnDynamicRows;
            this._dgvDynamic.LoadedColumn = this._columnDynamicLastUpdateDate;

            this._dgvSchema.BaselineColumn = this._columnSchemaBaseline;
            this._dgvSchema.RowsColumn = this._columnSchemaRows;
            this._dgvSchema.LoadedColumn = this._columnSchemaLastUpdateDate;

            this._dgvStatic.BaselineColumn = this._columnStaticBaseline;
            this._dgvStatic.RowsColumn = this._columnStaticRows;
            this._dgvStatic.LoadedColumn = this._columnStaticLastUpdateDate;

            // One style copied from the static grid's default and shared by six columns, so a
            // change to it shows in all six; "N0" shows 12345 as "12,345" in an English culture.
            DataGridViewCellStyle cellStyleRight = new DataGridViewCellStyle(this._dgvStatic.DefaultCellStyle);
            cellStyleRight.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyleRight.Format = "N0";

            this._columnStaticBaseline.DefaultCellStyle = cellStyleRight;
            this._columnStaticRows.DefaultCellStyle = cellStyleRight;
            this._columnDynamicBaseline.DefaultCellStyle = cellStyleRight;
            this._columnDynamicRows.DefaultCellStyle = cellStyleRight;
            this._columnSchemaBaseline.DefaultCellStyle = cellStyleRight;
            this._columnSchemaRows.DefaultCellStyle = cellStyleRight;

            this._buttonRefresh.Click += _buttonRefresh_Click;
            this._buttonSelectAll.Click += _buttonSelectAll_Click;
            this._buttonClearAll.Click += _buttonClearAll_Click;
            this._buttonUpdate.Click += _buttonUpdate_Click;
            this._buttonBaseline.Click += _buttonBaseline_Click;
            this._btTransfer.Click += _BtTransferOnClick;
        }

        protected override void ProcessStateChange(ProcessState newState)
        {
            // Update and Transfer both start server work, so they are turned off while the process
            // state is not responsive.
            bool newStateResponsive = newState.IsResponsive();
            this._buttonUpdate.Enabled = newStateResponsive;
            this._btTransfer.Enabled = newStateResponsive;
        }
        
        protected override void DomainAccessChanged(Domain domain)
        {
            // Without MigrationAdministrator the launch buttons and both Select columns are
            // hidden, so nothing can be checked or submitted.
            var pnlLaunchVisible = domain.CheckAccess(DirectorPermission.MigrationAdministrator);
            
            this._pnlLaunch.Visible = pnlLaunchVisible;
            this._columnDynamicSelect.Visible = pnlLaunchVisible;
            this._columnSchemaSelect.Visible = pnlLaunchVisible;

            // Sets Format on each column's existing DefaultCellStyle.
            var dateFormat = "yyyy-MM-dd HH:mm";
            this._columnDynamicLastUpdateDate.DefaultCellStyle.Format = dateFormat;
            this._columnSchemaLastUpdateDate.DefaultCellStyle.Format = dateFormat;
            this._columnStaticLastUpdateDate.DefaultCellStyle.Format = dateFormat;
        }

        private void _BtTransferOnClick(object sender, EventArgs e)
        {
            using (var dlg = new FileUploadDialog(this.Track, MigTrackFolder.Valueset, null))
            {
                dlg.Text = "Valuesets files";
                dlg.ShowDialog();
            }
        }

        private void Valuesets_Load(object sender, EventArgs e)
        {
            // Skipped in the designer and when no Track is set, because everything below calls
            // into Track.
            if (false == this.DesignMode && this.Track != null)
            {
                // Widens the static grid to the panel minus its left offset on both sides, e.g.
                // 628 - 3*2 = 622.
                this._dgvStatic.Size = new System.Drawing.Size(this._pnlStatic.Width - this._dgvStatic.Location.X * 2, this._dgvStatic.Size.Height);
                // Splits the height evenly, e.g. 401 gives 200.
                this._splitContainer.SplitterDistance = this._splitContainer.Height / 2;

                this._RefreshList();
            }
        }

        private void _RefreshList()
        {
            // All three sources get the same list object, and each keeps its designer Filter to
            // pick its own type.
            var list = this.Track.ValuesetList(this._ProjectType);
            this._bsDynamic.DataSource = list;
            this._bsStatic.DataSource = list;
            this._bsSchema.DataSource = list;
        }

        private void _buttonBaseline_Click(object sender, EventArgs e)
        {
            if (Confirmation.Ask("Save baseline for Valuesets?"))
            {
                // Passes true only when Parameter is exactly "Source" (case-sensitive); the list
                // is read again afterwards to show the new baseline.
                this.Track.ValuesetSaveBaseline(string.Equals("Source", this.Parameter));
                this._RefreshList();
            }
        }

        private void _buttonRefresh_Click(object sender, EventArgs e)
        {
            this._RefreshList();
        }

        private void _buttonClearAll_Click(object sender, EventArgs e)
        {
            this._SetAllChecks(false);
        }

        private void _buttonSelectAll_Click(object sender, EventArgs e)
        {
            this._SetAllChecks(true);
        }

        /// <summary>
        /// Touches column 0 only in the two grids that have a Select column; the static grid has
        /// none.
        /// </summary>
        private void _SetAllChecks(bool value)
        {
            foreach (DataGridViewRow row in this._dgvDynamic.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = value;
            }

            foreach (DataGridViewRow row in this._dgvSchema.Rows)
            {
                (row.Cells[0] as DataGridViewCheckBoxCell).Value = value;
            }
        }

        private void _buttonUpdate_Click(object sender, EventArgs e)
        {
            // Rows from two different grids are distinct objects, so the Union keeps all of them.
            var selectableRows = this._dgvDynamic.Rows.Cast<DataGridViewRow>().Union(this._dgvSchema.Rows.Cast<DataGridViewRow>());

            var selected = selectableRows.Aggregate(new List<ValuesetListDataSet.ValuesetRow>(), (list, row) =>
            {
                var cell = row.Cells[0];
                // A checkbox cell that was never set holds null, so it is tested before the cast
                // and counts as unchecked.
                if (cell.Value != null && (bool)cell.Value)
                {
                    list.Add(row.GetTypedRow<ValuesetListDataSet.ValuesetRow>());
                }

                return list;
            });

            // Does nothing when no row is checked.
            if (0 < selected.Count)
            {
                SubmitJobDialog.Ask(this.Track, submitter =>
                {

                    var parms = new DataservicesUpdateValuesets
                    {
                        ProjectType = this._ProjectType,
                    };

                    foreach (var entry in selected)
                    {
                        // Each checked row adds its project ID, item ID and name to the one job.
                        parms.AddValueset(entry.ProjectID, entry.ItemID, entry.Name);
                    }

                    submitter.SubmitJob(parms, "Update Valuesets");
                });

                // Clears the checks once SubmitJobDialog.Ask returns.
                this._SetAllChecks(false);
            }
        }

        private void _Dgv_DoubleClick(object sender, EventArgs e)
        {
            var dgv = sender as DataGridView;
            // Takes the first selected row; a double-click with no selection does nothing.
            var entry = dgv.GetTypedRowsSelected<ValuesetListDataSet.ValuesetRow>().FirstOrDefault();
            if (null != entry)
            {
                using (var frm = new ShowValuesetForm(entry.Name))
                {
                    // Fetches the valueset's content by project and item ID only when the form is
                    // shown.
                    frm.ShowDialog(this.Track.ValuesetGet(entry.ProjectID, entry.ItemID));
                }
            }
        }

        private string _ProjectType
        {
            get
            {
                // Any value other than exactly "Source", null included, gives "Target".
                return string.Equals("Source", this.Parameter) ? "Source" : "Target";
            }
        }
    }
}
