/*
 * Lists the master's concurrency limits per tag in a read-only grid and lets the user change one.
 * Loading the panel reloads the list through the Refresh button. The Modify button is enabled only
 * while a row is selected. A confirmed change is written to the master and followed by another
 * refresh, so the grid shows the stored value.
 */
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model.MasterProxy;

namespace SelvaVex.Director.Client.Admin
{
    internal partial class ConcurrencyPanel : AdminPanelBase
    {
        public ConcurrencyPanel()
        {
            this.InitializeComponent();

            var styles = new CellStyles(this._dgv.DefaultCellStyle);
            this._columnLimitMaster.DefaultCellStyle = styles.Numeric;

            this._btRefresh.Click += this._btRefresh_Click;
            this._btModify.Click += this._btModify_Click;
            this._dgv.SelectionChanged += this._dgv_SelectionChanged;
            this.Load += ConcurrencyPanel_Load;
        }

        private void ConcurrencyPanel_Load(object sender, System.EventArgs e)
        {
            // Skipped in the designer, where there is no parent admin form to supply the master.
            if( !this.DesignMode)
            this._btRefresh.PerformClick();
        }

        private void _dgv_SelectionChanged(object sender, System.EventArgs e)
        {
            // The grid allows only one full-row selection, so this is true exactly when a row is
            // chosen.
            this._btModify.Enabled = 0 < this._dgv.SelectedRows.Count;
        }

        private void _btModify_Click(object sender, System.EventArgs e)
        {
            if( 0 < this._dgv.SelectedRows.Count)
            {
                // With MultiSelect off, First returns the only selected row.
                PipelineConcurrencyDataSet.ConcurrencyRow row = this._dgv.GetTypedRowsSelected<PipelineConcurrencyDataSet.ConcurrencyRow>().First();

                // The dialog starts from the row's tag and current default limit; nothing is
                // written unless it returns OK.
                using( var dialog = new ModifyConcurrencyDialog( row.Tag, row.LimitMaster))
                {
                    if( DialogResult.OK == dialog.ShowDialog())
                    {
                        this.Master.Concurrency_Set( row.Tag, dialog.Limit);
                        this._btRefresh.PerformClick();
                    }
                }
            }
        }

        void _btRefresh_Click(object sender, System.EventArgs e)
        {
            // Replaces the binding source's data with a freshly fetched list instead of updating
            // rows in place.
            this._bs.DataSource = this.Master.Concurrency_List();
        }
    }
}
