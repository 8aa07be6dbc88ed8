using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.Setup
{
    /// <summary>
    /// The export entities the portal tracks, all checked at the start. Valid is true until
    /// Initialize starts loading the list; then it is true once the list is loaded and one entity
    /// at least is checked.
    /// </summary>
    public class RuntrackingControl : UserControl
    {
        private readonly CheckedListBox _list;
        private bool _valid = true;

        public RuntrackingControl()
        {
            _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
            Controls.Add(_list);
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

        public IEnumerable<MigExportEntityBase> Entities
        {
            get { return _list.CheckedItems.Cast<MigExportEntityBase>().ToList(); }
        }

        public void Initialize(Model.Track track)
        {
            _valid = false;
            Task.Run(() => track.GetExportEntityList()).ContinueWith(task =>
            {
                if (IsDisposed)
                    return;
                if (!task.IsFaulted)
                {
                    foreach (var entity in task.Result)
                        _list.Items.Add(entity, true);
                    // The checked items do not hold the change yet while it is being made.
                    _list.ItemCheck += (sender, e) => Valid = 0 < _list.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0);
                }
                _valid = !task.IsFaulted && 0 < _list.Items.Count;
                ValidChanged?.Invoke();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
