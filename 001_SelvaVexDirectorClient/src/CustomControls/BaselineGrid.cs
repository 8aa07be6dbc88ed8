using System;
using System.Data;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// Grid of loaded counts: the rows cell is coloured by how its count compares with the
    /// baseline (WeightedBaseline); a row never loaded shows as NeverLoaded. Under Mono a grid does
    /// not follow a new DataSource of its BindingSource, and a BindingSource given a type at design
    /// time drops its DataMember; this grid rebinds and puts the member back.
    /// </summary>
    public class BaselineGrid : DataGridView
    {
        private BindingSource _bs;
        private string _dataMember;

        public DataGridViewColumn BaselineColumn { get; set; }
        public DataGridViewColumn RowsColumn { get; set; }
        public DataGridViewColumn LoadedColumn { get; set; }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (RowsColumn == null || BaselineColumn == null || e.ColumnIndex != RowsColumn.Index || e.RowIndex < 0)
                return;

            var row = (Rows[e.RowIndex].DataBoundItem as DataRowView)?.Row;
            if (row == null)
                return;

            var loaded = LoadedColumn == null ? null : row[LoadedColumn.DataPropertyName];
            var weight = loaded is DBNull ? WeightedBaseline.NeverLoaded : WeightedBaseline.GetBaseline(row[BaselineColumn.DataPropertyName], row[RowsColumn.DataPropertyName]);
            e.CellStyle.BackColor = weight.Color;
            e.CellStyle.SelectionBackColor = weight.Color;
            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (_bs != null || !(DataSource is BindingSource))
                return;
            _bs = (BindingSource)DataSource;
            _bs.DataMemberChanged += (sender, args) => _dataMember = _bs.DataMember.Length > 0 ? _bs.DataMember : _dataMember;
            _bs.DataSourceChanged += (sender, args) =>
            {
                if (_bs.DataMember.Length == 0 && _dataMember != null && !(_bs.DataSource is Type))
                    _bs.DataMember = _dataMember;
                DataSource = null;
                DataSource = _bs;
            };
        }
    }
}
