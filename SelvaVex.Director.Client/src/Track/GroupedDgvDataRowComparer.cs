/*
 * Sorts DataRows by the string form of one column, with the result negated for descending order.
 * Values compare as text, so "10" sorts before "9".
 */
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace SelvaVex.Director.Client.Track
{
	class GroupedDgvDataRowComparer : IComparer
	{
		private System.ComponentModel.ListSortDirection direction;
		private int columnIndex;
		public GroupedDgvDataRowComparer(int columnIndex, System.ComponentModel.ListSortDirection direction)
		{
			this.columnIndex = columnIndex;
			this.direction = direction;
		}

		#region IComparer Members

		public int Compare(object x, object y)
		{
			// Casting throws if the grid passes anything other than DataRow.
			DataRow rowX = (DataRow)x;
			DataRow rowY = (DataRow)y;

			int compareStringResult = string.Compare(rowX[columnIndex].ToString(), rowY[columnIndex].ToString());
			int directionMultiplyer = this.direction == System.ComponentModel.ListSortDirection.Ascending ? 1 : -1;
			return compareStringResult * directionMultiplyer;
		}

		#endregion IComparer Members
	}
}
