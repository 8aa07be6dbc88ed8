using System.Collections.Generic;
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
    internal class DependencyForm : DependencyTreeForm
    {
        private readonly ExportEntityStatusList _ds;

        public DependencyForm(ExportEntityStatusList ds)
        {
            _ds = ds;
        }

        public void Display(string entityId)
        {
            var entity = _ds.Entity.Single(e => e.EntityID.ToString() == entityId);
            ShowTree("Dependencies of " + entity.EntityName, entity.BusinessEntityName,
                _ds.Entity.Where(e => e.BusinessEntityName == entity.BusinessEntityName).OrderBy(e => e.EntityName)
                    .Select(e => new KeyValuePair<string, bool>(string.Format("{0}: source {1:N0}, exported {2:N0}, rejected {3:N0}", e.EntityName, e.Source, e.Exported, e.Rejected), e == entity)));
        }
    }

    /// <summary>
    /// A dialog with one tree: a root and its items, one of them selected.
    /// </summary>
    internal class DependencyTreeForm : Form
    {
        private readonly TreeView _tree;

        protected DependencyTreeForm()
        {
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

        /// <summary>
        /// Each item is its text and whether it is the one the dialog was opened for.
        /// </summary>
        protected void ShowTree(string title, string rootText, IEnumerable<KeyValuePair<string, bool>> items)
        {
            Text = title;
            var root = _tree.Nodes.Add(rootText);
            foreach (var item in items)
            {
                var node = root.Nodes.Add(item.Key);
                if (item.Value)
                    _tree.SelectedNode = node;
            }
            root.Expand();
            ShowDialog();
        }
    }
}
