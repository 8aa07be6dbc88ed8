using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// Check box column of the deploy grid (Restart, Run setup).
    /// </summary>
    public class DgvCheckBoxColumn : DataGridViewCheckBoxColumn
    {
    }
}
