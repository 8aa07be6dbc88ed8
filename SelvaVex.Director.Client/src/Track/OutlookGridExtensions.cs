/*
 * Gives the non-group rows of an OutlookGrid, either the selected ones or all of them, and throws
 * on a null grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OutlookStyleControls;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track
{
	static class OutlookGridExtensions
	{
		internal static IEnumerable<DataGridViewRow> GetSelected(this OutlookGrid dgv)
		{
			if (dgv == null)
				throw new ArgumentNullException("dgv");

			// The query is lazy, and Cast throws if a row is not an OutlookGridRow.
			return dgv.SelectedRows.Cast<OutlookGridRow>().Where(row => !row.IsGroupRow);
		}

		internal static IEnumerable<DataGridViewRow> GetAll(this OutlookGrid dgv)
		{
			if (dgv == null)
				throw new ArgumentNullException("dgv");

			return dgv.Rows.Cast<OutlookGridRow>().Where(row => !row.IsGroupRow);
		}
	}
}
