using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using SelvaVex;
using SelvaVex.Director;
using SelvaVex.Director.Client;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using SelvaVex.Utilities.SqlOptions;

namespace SelvaVex.Director.Client.Admin
{
    internal partial class ConfigPanel : AdminPanelBase
    {
        public ConfigPanel()
        {
            InitializeComponent();
            // Run fetches the configuration list; Done passes the result to _Refresh, where a
            // result that is not a ConfigDataSet arrives as null.
            _btRefresh.Run += delegate
            {
                return this.Master.Config_List();
            };
            _btRefresh.Done += delegate (object result)
            {
                _Refresh(result as ConfigDataSet);
            };
            _btRefresh.Text = "Refresh";
            _btSave.Click += _BtSave_Click;

            _rbMachineName.Checked = true;
            _sqlOptions.Changed += _SqlOptions_Changed;
            _tbSchemaServiceUrl.TextChanged += _SomethingChanged;
            _tbPulseInterval.TextChanged += _SomethingChanged;
            _rbDescription.CheckedChanged += _SomethingChanged;

            _dgvSettings.UserAddedRow += _DgvSettings_SomethingChanged;
            _dgvSettings.UserDeletedRow += _DgvSettings_SomethingChanged;
            _dgvSettings.CurrentCellDirtyStateChanged += _SomethingChanged;
            _dgvSettings.CellValueChanged += _DgvSettings_CellValueChanged;
            _dgvSettings.DataError += delegate { /* this is needed to avoid exception when user enter's incorrect value in cells with combo box editor */ };

            _columnType.CellTemplate = new DataGridViewLookupComboBoxCell();
            _columnType.ValueMember = "Value";
            _columnType.DisplayMember = "Display";
            // The Type column shows each SettingType's label but stores its byte value, so the
            // bound Type field holds a byte, not the enum.
            _columnType.DataSource = Enum.GetValues(typeof(SettingType)).Cast<SettingType>().Select(t => new { Value = (byte)t, Display = t.GetLabel() }).ToList();
            // The panel fetches its settings as soon as it loads.
            Load += delegate { _btRefresh.PerformClick(); };
        }

        private void _SqlOptions_Changed()
        {
            _SomethingChanged(null, null);
        }

        /// <summary>
        /// when the user clears the name of a setting, the whole row is deleted
        /// </summary>
        void _DgvSettings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_columnName.Index == e.ColumnIndex)
            {
                if (string.IsNullOrEmpty(_dgvSettings[e.ColumnIndex, e.RowIndex].Value?.ToString()))
                {
                    // Deleted once the grid has ended the edit, from no current cell: Mono's grid
                    // writes a pending edit into whichever row takes the removed row's place.
                    var row = (_dgvSettings.Rows[e.RowIndex].DataBoundItem as DataRowView)?.Row;
                    BeginInvoke((Action)(() =>
                    {
                        if (row != null && row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted)
                        {
                            _dgvSettings.CurrentCell = null;
                            row.Delete();
                        }
                    }));
                }
            }
        }

        void _DgvSettings_SomethingChanged(object sender, DataGridViewRowEventArgs e)
        {
            _SomethingChanged(null, null);
        }

        void _SomethingChanged(object sender, EventArgs e)
        {
            // Save is enabled only when connection options exist and the URL and interval boxes
            // are non-empty; their content is not checked here.
            _btSave.Enabled =
                _sqlOptions.HasContent
                && 0 < _tbSchemaServiceUrl.Text.Length
                && 0 < _tbPulseInterval.Text.Length;
        }

        void _Refresh(global::SelvaVex.Director.Client.Model.MasterProxy.ConfigDataSet ds)
        {
            _ds = ds;
            var parameters = ds.Parameter;
            // Change handlers are detached while the loaded values are written, so filling the
            // controls does not count as an edit. They are reattached afterwards, and Save starts
            // disabled.
            _sqlOptions.Changed -= _SqlOptions_Changed;
            _tbSchemaServiceUrl.TextChanged -= _SomethingChanged;
            _tbPulseInterval.TextChanged -= _SomethingChanged;
            _rbMachineName.CheckedChanged -= _SomethingChanged;
            _dgvSettings.UserAddedRow -= _DgvSettings_SomethingChanged;
            _dgvSettings.UserDeletedRow -= _DgvSettings_SomethingChanged;
            _dgvSettings.CurrentCellDirtyStateChanged -= _SomethingChanged;
            _dgvSettings.CellValueChanged -= _DgvSettings_CellValueChanged;
            _sqlOptions.CsFormat = (parameters.FindByParameterName("CSFormat").ParameterValue) ?? string.Empty;

            _tbSchemaServiceUrl.Text = parameters.FindByParameterName("SchemaServiceUrl").ParameterValue ?? string.Empty;
            // A stored null falls back to 2500 ms for the interval and to True for the description
            // choice.
            _tbPulseInterval.Text = parameters.FindByParameterName("PulseInterval").ParameterValue ?? "2500";

            // The comparison ignores case, so "true" and "TRUE" both select Description.
            _rbDescription.Checked = string.Equals("True", parameters.FindByParameterName("ServerDescriptionInTrackWindow").ParameterValue ?? "True", StringComparison.OrdinalIgnoreCase);

            // Mono's grid loses the new rows when the cell being edited is removed under it, so it
            // is unbound while they are replaced; the edit it begins on binding, from cells not yet
            // filled, is cancelled.
            _dgvSettings.CurrentCell = null;
            _dgvSettings.DataSource = null;
            _bs.Rebind(ds);
            _dgvSettings.DataSource = _bs;
            _dgvSettings.CancelEdit();
            _dgvSettings.CurrentCell = null;
            // Mono's grid raises neither CurrentCellDirtyStateChanged nor UserDeletedRow for the Delete key.
            ds.Setting.RowChanged += (sender, e) => _SomethingChanged(null, null);
            ds.Setting.RowDeleted += (sender, e) => { _dgvSettings.CancelEdit(); _SomethingChanged(null, null); };
            _sqlOptions.Changed += _SqlOptions_Changed;
            _tbSchemaServiceUrl.TextChanged += _SomethingChanged;
            _tbPulseInterval.TextChanged += _SomethingChanged;
            _rbMachineName.CheckedChanged += _SomethingChanged;
            _dgvSettings.UserAddedRow += _DgvSettings_SomethingChanged;
            _dgvSettings.UserDeletedRow += _DgvSettings_SomethingChanged;
            _dgvSettings.CurrentCellDirtyStateChanged += _SomethingChanged;
            _dgvSettings.CellValueChanged += _DgvSettings_CellValueChanged;
            _btSave.Enabled = false;
        }

        void _BtSave_Click(object sender, EventArgs e)
        {
            // Nothing is written or sent unless the connection options validate.
            if (_sqlOptions.ValidateCsFormat())
            {
                // The grid's pending edit goes into the data set first, so a name cleared just now counts.
                _dgvSettings.EndEdit();
                _dgvSettings.CurrentCell = null;
                _bs.EndEdit();
                var parameters = _ds.Parameter;
                parameters.FindByParameterName("CSFormat").ParameterValue = _sqlOptions.CsFormat;
                parameters.FindByParameterName("SchemaServiceUrl").ParameterValue = _tbSchemaServiceUrl.Text;
                parameters.FindByParameterName("PulseInterval").ParameterValue = _tbPulseInterval.Value.ToString();
                // bool.ToString gives "True" or "False", which the load comparison reads back.
                parameters.FindByParameterName("ServerDescriptionInTrackWindow").ParameterValue = _rbDescription.Checked.ToString();
                // A row without a name is no setting, as a cleared name deletes its row; the grid
                // adds such a row as soon as its new row is entered.
                // Each is deleted from no current cell: Mono's grid moves a current cell off a removed
                // row, onto the new row when it was the last, and the grid then adds another such row.
                foreach (var r in _ds.Setting.Where(r => r.RowState != DataRowState.Deleted && string.IsNullOrEmpty(r.Name)).ToList())
                {
                    _dgvSettings.CurrentCell = null;
                    r.Delete();
                }
                _ds.AcceptChanges();

                try
                {
                    this.Master.Config_Set(_ds);
                    // Reloading after a successful save shows the stored state and disables Save
                    // again; on failure the error is shown and no reload happens.
                    _btRefresh.PerformClick();
                }
                catch (Exception x)
                {
                    CustomControls.Message.Show(x);
                }
            }
        }

        /// <summary>
        /// Set by the last refresh; Save writes the edited values into it and sends it.
        /// </summary>
        SelvaVex.Director.Client.Model.MasterProxy.ConfigDataSet _ds;
    }
}
