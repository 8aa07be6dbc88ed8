/*
 * User control that pairs a picture with a label text. SetStatus shows the Faulted, Completed or
 * Pending resource image, and any other ProcessState shows the None image.
 */
using System.Drawing;
using System.Windows.Forms;
using SelvaVex.Director.Client.Properties;

namespace SelvaVex.Director.Client.Track
{
    public partial class StatusIndicator : UserControl
    {
        public StatusIndicator()
        {
            InitializeComponent();
        }

        public string Label { get { return _lbl.Text; } set { _lbl.Text = value; } }

        internal void SetStatus(ProcessState status)
        {
            switch (status)
            {
                case ProcessState.Faulted:  _pb.Image = Resources.Faulted;  break;
                case ProcessState.Completed: _pb.Image = Resources.Completed;  break;
                case ProcessState.Pending: _pb.Image = Resources.Pending; break;
                default:  _pb.Image = Resources.None; break;
            }
        }
    }
}
