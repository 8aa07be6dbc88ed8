using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelvaVex.Director.Setup;

namespace SelvaVex.Director.Client.Track.Common.Setup
{
    /// <summary>
    /// Base of the setup previews: a grid of what the server reports the setup will do, fetched
    /// off the UI thread. Valid is true until Initialize starts a fetch, then tells whether the
    /// fetch succeeded; ValidChanged is raised when the fetch ends.
    /// </summary>
    public class PreviewControlBase : UserControl
    {
        private readonly DataGridView _dgv;
        private readonly Label _label;
        private bool _valid = true;

        public PreviewControlBase()
        {
            _dgv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = System.Drawing.Color.White };
            _label = new Label { Dock = DockStyle.Top, AutoSize = true, Text = "Loading..." };
            Controls.Add(_dgv);
            Controls.Add(_label);
        }

        public event Action ValidChanged;

        public bool Valid
        {
            get { return _valid; }
            set
            {
                if (_valid == value)
                    return;
                _valid = value;
                ValidChanged?.Invoke();
            }
        }

        protected void Fetch(Func<DataTable> fetch)
        {
            _valid = false;
            Task.Run(fetch).ContinueWith(task =>
            {
                if (IsDisposed)
                    return;
                _label.Text = task.IsFaulted ? task.Exception.GetBaseException().Message : task.Result.Rows.Count + " items";
                if (!task.IsFaulted)
                    _dgv.DataSource = task.Result;
                _valid = !task.IsFaulted;
                ValidChanged?.Invoke();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }

    /// <summary>
    /// The source tables a source setup drops or loads again.
    /// </summary>
    public class ExportPreviewControl : PreviewControlBase
    {
        public void Initialize(Model.Track track, ExportDbCode code)
        {
            // Creating the source database anew drops its tables; populating keeps them.
            Fetch(() => track.GetExportSetupPreview(ExportDbCode.CreateAndPopulate == code).Table);
        }
    }
}
