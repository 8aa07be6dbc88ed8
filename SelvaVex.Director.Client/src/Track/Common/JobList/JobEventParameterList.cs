using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.JobList
{
    /// <summary>
    /// Samples of one event of a job: the parameters it was raised with, up to a limit. Initialize
    /// must be called before the form is shown.
    /// </summary>
    public class JobEventParameterList : Form
    {
        private readonly DataGridView _dgv;

        public JobEventParameterList()
        {
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            StartPosition = FormStartPosition.CenterParent;
            _dgv = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
            };
            Controls.Add(_dgv);
        }

        internal void Initialize(Model.Track track, int jobId, Guid entityID, Guid eventID, string msg, int limit, SelvaVex.EventSeverity severity, SelvaVex.EventReceiver receiver)
        {
            var ds = track.JobEventParameterList(jobId, entityID, eventID, msg, limit, severity, receiver);
            _dgv.DataSource = ds;
            _dgv.DataMember = ds.Tables[0].TableName;
        }
    }
}
