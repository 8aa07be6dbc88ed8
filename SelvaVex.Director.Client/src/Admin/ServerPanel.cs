/*
 * Shows the registered servers in a read-only grid bound through _bs, and offers add, modify and
 * delete through dialogs. The refresh button fetches Master.Server_List and rebinds the grid with
 * the result. Refresh runs on load and after each add, modify or delete that succeeds. Selection
 * changes enable or disable the modify and delete buttons.
 */
using SelvaVex.Director.AsyncException;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// Admin grid of registered servers with add, modify and delete.
    /// </summary>
    internal class ServerPanel : AdminPanelBase
    {
        private IContainer components;
        private Button _btDelete;
        private Button _btModify;
        private Button _btAdd;
        private AsyncButton _btRefresh;
        private DataGridView _dgv;
        private BindingSource _bs;
        private DataGridViewTextBoxColumn _columnMachineName;
        private DataGridViewTextBoxColumn _columnDescription;
        private DataGridViewTextBoxColumn _columnDataSource;

        public ServerPanel()
        {
            InitializeComponent();

            // The list result replaces the designer's typed schema as the grid's source.
            _btRefresh.Run += () => Master.Server_List();
            // The grid columns pick their values by DataPropertyName, so the rebound list must
            // carry MachineName, Description and DataSource.
            _btRefresh.Done += (result) => _bs.Rebind(result);
            _btRefresh.Text = "Refresh";
            _btAdd.Click += _BtAdd_Click;
            _btModify.Click += _BtModify_Click;
            _btDelete.Click += _BtDelete_Click;
            // The grid is filled when the panel first loads.
            Load += (sender, e) => _btRefresh.PerformClick();
            // Modify and delete keep their designer state, which is enabled, until the first
            // selection change fires.
            _dgv.SelectionChanged += _Dgv_SelectionChanged;
        }

        private void _BtModify_Click(object sender, EventArgs e)
        {
            // Nothing happens with no selection; only the first selected row is used.
            if (0 < _dgv.SelectedRows.Count)
            {
                var row = _dgv.SelectedRows[0].GetTypedRow<ServersDataSet.ServersRow>();
                // Rows that are not typed server rows are ignored.
                if (row != null)
                {
                    // The catch covers building the dialog, which already queries the data source
                    // preview, as well as the save and the refresh, and reports any failure
                    // through Message.Show.
                    try
                    {
                        // Nullable columns are checked first; reading a null column through its
                        // typed property throws.
                        using (var dlg = new ServerDialog(Master, row.ServerId, row.MachineName, row.Description, row.IsQualifiedNameNull() ? null : row.QualifiedName, row.IsInstanceNameNull() ? null : row.InstanceName, row.IsPortNull() ? default(int?) : row.Port, row.IsDefaultTrackPathNull() ? null : row.DefaultTrackPath))
                        {
                            dlg.Text = "Modify Server";
                            if (DialogResult.OK == dlg.ShowDialog())
                            {
                                Master.Server_Modify(row.ServerId, dlg.ComputerName, dlg.Description, dlg.QualifiedName, dlg.InstanceName, dlg.Port, dlg.DefaultTrackPath);
                                // Reloads the grid so that it shows the stored values.
                                _btRefresh.PerformClick();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CustomControls.Message.Show(ex);
                    }
                }
            }
        }

        private void _BtDelete_Click(object sender, EventArgs e)
        {
            if (0 < _dgv.SelectedRows.Count)
            {
                var srv = _dgv.SelectedRows[0].GetTypedRow<ServersDataSet.ServersRow>();
                // The prompt built below names the server by its description, not its computer
                // name, and the title is set before Execute is called.
                using (var dlg = new DeleteDialog())
                {
                    dlg.Text = "Server in use";
                    // The grid is refreshed only when the delete reports success.
                    if (dlg.Execute($"Delete Server {srv.Description}?", () => Master.Server_Delete(srv.ServerId)))
                    {
                        _btRefresh.PerformClick();
                    }
                }
            }
        }

        private void _BtAdd_Click(object sender, EventArgs e)
        {
            // The dialog saves the new server itself; the panel only refreshes on OK.
            using (var dlg = new ServerDialog(Master))
            {
                dlg.Text = "Add Server";
                try
                {
                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        _btRefresh.PerformClick();
                    }
                }
                catch (Exception ex)
                {
                    CustomControls.Message.Show(ex);
                }
            }
        }

        private void _Dgv_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row counts; modify and delete need it.
            var enabled = 0 != _dgv.SelectedRows.Count;
            _btModify.Enabled = enabled;
            _btDelete.Enabled = enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The binding source starts on the Servers table of an empty typed dataset.
        /// AutoGenerateColumns is off, so only the three declared columns show, in the order
        /// description, computer name, data source. The grid is read-only with whole-row,
        /// single-row selection, which _Dgv_SelectionChanged relies on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _btDelete = new Button();
            _btModify = new Button();
            _btAdd = new Button();
            _btRefresh = new AsyncButton();
            _dgv = new DataGridView();
            _bs = new BindingSource(components);
            _columnMachineName = new DataGridViewTextBoxColumn();
            _columnDescription = new DataGridViewTextBoxColumn();
            _columnDataSource = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)_dgv).BeginInit();
            ((ISupportInitialize)_bs).BeginInit();
            SuspendLayout();
            //
            // _btDelete
            //
            _btDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btDelete.Location = new Point(330, 836);
            _btDelete.Margin = new Padding(6);
            _btDelete.Name = "_btDelete";
            _btDelete.Size = new Size(150, 44);
            _btDelete.TabIndex = 14;
            _btDelete.Text = "Delete...";
            _btDelete.UseVisualStyleBackColor = true;
            //
            // _btModify
            //
            _btModify.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btModify.Location = new Point(168, 836);
            _btModify.Margin = new Padding(6);
            _btModify.Name = "_btModify";
            _btModify.Size = new Size(150, 44);
            _btModify.TabIndex = 13;
            _btModify.Text = "Modify...";
            _btModify.UseVisualStyleBackColor = true;
            //
            // _btAdd
            //
            _btAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btAdd.Location = new Point(6, 836);
            _btAdd.Margin = new Padding(6);
            _btAdd.Name = "_btAdd";
            _btAdd.Size = new Size(150, 44);
            _btAdd.TabIndex = 12;
            _btAdd.Text = "Add...";
            _btAdd.UseVisualStyleBackColor = true;
            //
            // _btRefresh
            //
            _btRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btRefresh.BusyText = null;
            _btRefresh.Location = new Point(1198, 836);
            _btRefresh.Margin = new Padding(6);
            _btRefresh.Name = "_btRefresh";
            _btRefresh.Size = new Size(150, 44);
            _btRefresh.TabIndex = 11;
            //
            // _dgv
            //
            _dgv.AllowUserToAddRows = false;
            _dgv.AllowUserToDeleteRows = false;
            _dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _dgv.AutoGenerateColumns = false;
            _dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dgv.Columns.AddRange(new DataGridViewColumn[] { _columnDescription, _columnMachineName, _columnDataSource });
            _dgv.DataSource = _bs;
            _dgv.Location = new Point(6, 4);
            _dgv.MultiSelect = false;
            _dgv.Name = "_dgv";
            _dgv.ReadOnly = true;
            _dgv.RowHeadersVisible = false;
            _dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _dgv.Size = new Size(1342, 823);
            _dgv.TabIndex = 10;
            //
            // _bs
            //
            _bs.AllowNew = false;
            _bs.DataMember = "Servers";
            _bs.DataSource = new ServersDataSet();
            //
            // _columnMachineName
            //
            _columnMachineName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _columnMachineName.DataPropertyName = "MachineName";
            _columnMachineName.HeaderText = "Computer Name";
            _columnMachineName.MinimumWidth = 150;
            _columnMachineName.Name = "_columnMachineName";
            _columnMachineName.ReadOnly = true;
            _columnMachineName.Width = 195;
            //
            // _columnDescription
            //
            _columnDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _columnDescription.DataPropertyName = "Description";
            _columnDescription.HeaderText = "Description";
            _columnDescription.Name = "_columnDescription";
            _columnDescription.ReadOnly = true;
            //
            // _columnDataSource
            //
            _columnDataSource.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _columnDataSource.DataPropertyName = "DataSource";
            _columnDataSource.HeaderText = "Data Source";
            _columnDataSource.MinimumWidth = 150;
            _columnDataSource.Name = "_columnDataSource";
            _columnDataSource.ReadOnly = true;
            _columnDataSource.Width = 162;
            //
            // ServerPanel
            //
            AutoScaleDimensions = new SizeF(12F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_btDelete);
            Controls.Add(_btModify);
            Controls.Add(_btAdd);
            Controls.Add(_btRefresh);
            Controls.Add(_dgv);
            Margin = new Padding(6);
            Name = "ServerPanel";
            Size = new Size(1354, 885);
            ((ISupportInitialize)_dgv).EndInit();
            ((ISupportInitialize)_bs).EndInit();
            ResumeLayout(false);
        }
    }
}
