using System;
using System.Data;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// Grid of loaded counts: the rows cell is coloured by how its count compares with the
    /// baseline (WeightedBaseline); a row never loaded shows as NeverLoaded.
    /// </summary>
    public class BaselineGrid : RebindingDataGridView
    {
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
    }
}
