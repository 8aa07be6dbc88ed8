// Stand-in for the third-party OutlookStyleControls grid: a table's rows, sorted, under one header row per value of the grouping column that collapses and expands them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookStyleControls
{
    /// <summary>
    /// The grouping of an OutlookGrid: the column whose values make the groups, and whether new
    /// groups start collapsed.
    /// </summary>
    public class OutlookGridGroupTemplate
    {
        public DataGridViewColumn Column { get; set; }

        public bool Collapsed { get; set; }
    }

    /// <summary>
    /// A row of an OutlookGrid: a data row, or the header row of a group.
    /// </summary>
    public class OutlookGridRow : DataGridViewRow
    {
        public bool IsGroupRow { get; set; }

        internal object GroupValue { get; set; }

        internal int GroupCount { get; set; }

        internal bool Collapsed { get; set; }

        public override object Clone()
        {
            var row = (OutlookGridRow)base.Clone();
            row.IsGroupRow = IsGroupRow;
            return row;
        }
    }

    /// <summary>
    /// An unbound grid filled from a table by BindData: one text column per table column, in the
    /// table's order, one row per table row. Sort orders the table rows with a comparer of
    /// DataRows and puts a header row before each run of equal values of the grouping column;
    /// clicking a header collapses or expands its rows.
    /// </summary>
    public class OutlookGrid : DataGridView
    {
        private DataTable _table;
        private IComparer _comparer;

        public OutlookGrid()
        {
            GroupTemplate = new OutlookGridGroupTemplate();
            RowTemplate = new OutlookGridRow();
        }

        public OutlookGridGroupTemplate GroupTemplate { get; private set; }

        public Image CollapseIcon { get; set; }

        public Image ExpandIcon { get; set; }

        public void BindData(object dataSource, string dataMember)
        {
            _table = dataSource is DataSet ? ((DataSet)dataSource).Tables[dataMember] : (DataTable)dataSource;
            _comparer = null;
            GroupTemplate.Column = null;
            Rows.Clear();
            Columns.Clear();
            foreach (DataColumn column in _table.Columns)
            {
                Columns.Add(new DataGridViewTextBoxColumn { Name = column.ColumnName, HeaderText = column.ColumnName, ValueType = column.DataType, SortMode = DataGridViewColumnSortMode.NotSortable });
            }
            _Fill();
        }

        public void Sort(IComparer comparer)
        {
            _comparer = comparer;
            _Fill();
        }

        private void _Fill()
        {
            Rows.Clear();
            var dataRows = _table.Rows.Cast<DataRow>().ToList();
            if (_comparer != null)
                dataRows.Sort(_comparer.Compare);
            var groupIndex = GroupTemplate.Column == null ? -1 : GroupTemplate.Column.Index;
            OutlookGridRow group = null;
            foreach (var dataRow in dataRows)
            {
                if (groupIndex >= 0 && (group == null || !Equals(group.GroupValue, dataRow[groupIndex])))
                {
                    group = new OutlookGridRow { IsGroupRow = true, GroupValue = dataRow[groupIndex], Collapsed = GroupTemplate.Collapsed };
                    group.CreateCells(this);
                    Rows.Add(group);
                }
                var row = new OutlookGridRow { Visible = group == null || !group.Collapsed };
                row.CreateCells(this, dataRow.ItemArray);
                Rows.Add(row);
                if (group != null)
                    group.GroupCount++;
            }
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            var group = 0 <= e.RowIndex ? Rows[e.RowIndex] as OutlookGridRow : null;
            if (group == null || !group.IsGroupRow)
                return;
            group.Collapsed = !group.Collapsed;
            for (int i = e.RowIndex + 1; i < Rows.Count && !((OutlookGridRow)Rows[i]).IsGroupRow; i++)
            {
                Rows[i].Visible = !group.Collapsed;
            }
            InvalidateRow(e.RowIndex);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            var group = Rows[e.RowIndex] as OutlookGridRow;
            if (group == null || !group.IsGroupRow)
                return;
            var bounds = new Rectangle(e.RowBounds.X, e.RowBounds.Y, e.RowBounds.Width - 1, e.RowBounds.Height - 1);
            using (var back = new SolidBrush(group.Selected ? DefaultCellStyle.SelectionBackColor : SystemColors.ControlLight))
                e.Graphics.FillRectangle(back, bounds);
            var icon = group.Collapsed ? ExpandIcon : CollapseIcon;
            var x = bounds.X + 4;
            if (icon != null)
            {
                e.Graphics.DrawImage(icon, x, bounds.Y + (bounds.Height - icon.Height) / 2);
                x += icon.Width + 4;
            }
            using (var font = new Font(Font, FontStyle.Bold))
            using (var fore = new SolidBrush(group.Selected ? DefaultCellStyle.SelectionForeColor : ForeColor))
                e.Graphics.DrawString(string.Format("{0} ({1})", group.GroupValue, group.GroupCount), font, fore, x, bounds.Y + 2);
        }
    }
}
