using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// Grid of job states. Double buffered, so the animated state images do not flicker.
    /// </summary>
    public class DataGridViewStatus : DataGridView
    {
        public DataGridViewStatus()
        {
            DoubleBuffered = true;
        }
    }
}
