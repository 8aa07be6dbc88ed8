using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SelvaVex.Director.Client
{
    static class DataGridViewExtensions
    {
        /// <summary>
        /// Lazy: rows are read only while enumerating. Every row must be bound through a
        /// DataRowView.
        /// </summary>
        public static IEnumerable<T> GetTypedRows<T>(this DataGridView grid) where T : DataRow
        {
            foreach (DataGridViewRow r in grid.Rows)
                yield return r.GetTypedRow<T>();
        }

        public static IEnumerable<T> GetTypedRowsSelected<T>(this DataGridView grid) where T : DataRow
        {
            foreach (DataGridViewRow r in grid.SelectedRows)
                yield return r.GetTypedRow<T>();
        }
    }

    public static class DataGridViewRowExtensions
    {
        /// <summary>
        /// Yields null when the bound DataRow is not a T. A row without a DataRowView as its bound
        /// item throws.
        /// </summary>
        public static T GetTypedRow<T>(this DataGridViewRow row) where T : DataRow
        {
            DataRowView drv = row.DataBoundItem as DataRowView;
            return drv.Row as T;
        }
    }

    public static class BindingSourceExtensions
    {
        /// <summary>
        /// Binds a new list. Mono's CurrencyManager keeps its position through the reset that a
        /// new DataSource raises, so a shorter list leaves it past the end and the grid's next
        /// move throws. It follows rows removed one by one, so the old rows are removed first.
        /// </summary>
        public static void Rebind(this BindingSource bs, object dataSource)
        {
            while (0 < bs.Count)
                bs.RemoveAt(0);
            bs.DataSource = dataSource;
        }
    }
}
