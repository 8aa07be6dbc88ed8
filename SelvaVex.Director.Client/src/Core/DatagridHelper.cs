using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace SelvaVex.Director.Client.Core
{
	public static class DatagridHelper
	{
		/// <summary>
		/// Rebinds the grid to new data, then restores the previous sort and reselects the row at
		/// the same index if it still exists. dg.DataSource must already be a BindingSource.
		/// </summary>
		public static void RefreshList(this DataGridView dg, object dataSource, Action<bool> beforeAfter = null)
		{
			DataGridViewColumn sortedColumn = null;
			var sortOrder = dg.SortOrder;
			if (sortOrder != SortOrder.None)
			{
				sortedColumn = dg.SortedColumn;
			}

			// int.MaxValue stands for no selection and never passes the RowCount check below.
			int selectedRow = int.MaxValue;
			if (0 < dg.SelectedRows.Count)
			{
				selectedRow = dg.SelectedRows[0].Index;
			}

			if (beforeAfter != null)
				beforeAfter(false);

			BindingSource bs = dg.DataSource as BindingSource;
			// Under Mono a bound grid moves to the old position while the new list is bound, before
			// the position is clamped to it, and throws past the new list's end; it is unbound meanwhile.
			dg.DataSource = null;
			bs.DataSource = dataSource;
			dg.DataSource = bs;

			if (sortOrder != SortOrder.None)
			{
				ListSortDirection direction = SortOrder.Ascending == sortOrder ? ListSortDirection.Ascending : ListSortDirection.Descending;
				dg.Sort(sortedColumn, direction);
			}

			if (beforeAfter != null)
				beforeAfter(true);

			if (selectedRow < dg.RowCount)
			{
				dg.Rows[selectedRow].Selected = false;
				dg.Rows[selectedRow].Selected = true;
			}
		}
	}
}
