using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Export
{
    /// <summary>
    /// Shows a source view among the views of its schema, with their scope and load counts.
    /// </summary>
    internal class ViewDependencyForm : Form
    {
        private readonly ExportSourceViewStatusList _ds;
        private readonly TreeView _tree;

        public ViewDependencyForm(ExportSourceViewStatusList ds)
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

        public void Display(string viewFullName)
        {
            var view = _ds.SourceView.Single(v => v.FullName == viewFullName);
            var schema = view.FullName.Substring(0, view.FullName.Length - view.ViewName.Length).TrimEnd('.');
            Text = "Dependencies of " + view.FullName;
            var root = _tree.Nodes.Add(schema);
            foreach (var v in _ds.SourceView.Where(v => v.FullName.StartsWith(schema + ".")).OrderBy(v => v.ViewName))
            {
                var node = root.Nodes.Add(string.Format("{0}: {1}, loaded {2:N0}, baseline {3:N0}", v.ViewName, v.InScope || v.ForceInScope ? "in scope" : "out of scope", v.LoadedCount, v.BaselineCount));
                if (v == view)
                    _tree.SelectedNode = node;
            }
            root.Expand();
            ShowDialog();
        }
    }
}
