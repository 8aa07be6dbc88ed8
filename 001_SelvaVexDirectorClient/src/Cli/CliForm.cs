using System.Windows.Forms;

namespace SelvaVex.Director.Client.Cli
{
    public class CliForm : Form
    {
        public CliForm()
        {
            // Hidden and kept off the taskbar as soon as it loads, so it never stays visible.
            Load += (sender, e) =>
            {
                Visible = false;
                ShowInTaskbar = false;
            };
        }
    }
}
