using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Export
{
    /// <summary>
    /// Shows an entity among the entities of its business entity, which are exported together,
    /// with their export counts.
    /// </summary>
    internal class DependencyForm : Form
    {
        private readonly ExportEntityStatusList _ds;
        private readonly TreeView _tree;

        public DependencyForm(ExportEntityStatusList ds)
        {
            _ds = ds;
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            ClientSize = new Size(400, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            var ok = new Button { Text = "Ok", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(_tree);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }

        public void Display(string entityId)
        {
            var entity = _ds.Entity.Single(e => e.EntityID.ToString() == entityId);
            Text = "Dependencies of " + entity.EntityName;
            var root = _tree.Nodes.Add(entity.BusinessEntityName);
            foreach (var e in _ds.Entity.Where(e => e.BusinessEntityName == entity.BusinessEntityName).OrderBy(e => e.EntityName))
            {
                var node = root.Nodes.Add(string.Format("{0}: source {1:N0}, exported {2:N0}, rejected {3:N0}", e.EntityName, e.Source, e.Exported, e.Rejected));
                if (e == entity)
                    _tree.SelectedNode = node;
            }
            root.Expand();
            ShowDialog();
        }
    }
}
