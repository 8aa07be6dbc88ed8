using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// A grid over a DataView whose new row adds a data row as soon as it is entered. Mono's own
    /// handling removes the new row while it holds the current cell, which cancels the row it adds:
    /// typing then lands in another row, is lost, or ends the client.
    /// </summary>
    public class NewRowDataGridView : DataGridView
    {
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            var view = (DataSource as BindingSource)?.List as DataView;
            if (view != null && 0 <= rowIndex && rowIndex == NewRowIndex && Rows[rowIndex].DataBoundItem == null)
            {
                // The new row is taken away while the data row is added, and follows it again.
                AllowUserToAddRows = false;
                var row = view.Table.NewRow();
                view.Table.Rows.Add(row);
                AllowUserToAddRows = true;
                rowIndex = view.Cast<DataRowView>().TakeWhile(r => r.Row != row).Count();
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }
    }
}
