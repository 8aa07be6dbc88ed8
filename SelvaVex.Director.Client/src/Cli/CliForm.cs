using System.Windows.Forms;

namespace SelvaVex.Director.Client.Cli
{
    public class CliForm : Form
    {
        public CliForm()
        {
            // Kept off the taskbar from the start (changing it in Load recreates the handle, and Mono then
            // raises Load again) and hidden as soon as it loads, so it never stays visible.
            ShowInTaskbar = false;
            Load += (sender, e) =>
            {
                Visible = false;
            };
        }
    }
}
