/*
 * A TreeView used as a menu where tagged nodes are items and untagged nodes are groups. Every
 * selection, by the user or through SelectNode, passes from AfterSelect to _TryNode, which
 * descends first children to the first tagged node and raises TreeMenuItemSelected with that node
 * as sender.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    class TreeMenu : TreeView
    {
        /// <summary>
        /// Wraps the chosen node; Tag and Path read it on each access, and Path follows the tree's
        /// PathSeparator.
        /// </summary>
        public class ItemEventArgs : EventArgs
        {
            private TreeNode _node;

            public object Tag
            {
                get { return _node.Tag; }
            }

            public string Path
            {
                get { return _node.FullPath; }
            }

            public ItemEventArgs(TreeNode node)
            {
                _node = node;
            }
        }

        public event EventHandler<ItemEventArgs> TreeMenuItemSelected;

        public TreeMenu()
        {
            AfterSelect += new TreeViewEventHandler(_TreeMenu_AfterSelect);
        }

        public TreeNode NewNode(string text, object tag)
        {
            return new TreeNode(text) { Tag = tag };
        }

        public TreeNode NewNode(string text)
        {
            return NewNode(text, null);
        }

        /// <summary>
        /// Assigning a different node to SelectedNode raises AfterSelect, which is what delivers
        /// TreeMenuItemSelected.
        /// </summary>
        public void SelectNode(TreeNode node)
        {
            _ExpandParents(node);
            SelectedNode = node;
        }

        protected void OnTreeMenuItemSelected(TreeNode node)
        {
            if (TreeMenuItemSelected != null)
            {
                TreeMenuItemSelected(node, new ItemEventArgs(node));
            }
        }

        private void _ExpandParents(TreeNode node)
        {
            if (node.Parent != null)
            {
                if (!node.Parent.IsExpanded)
                {
                    _ExpandParents(node.Parent);
                }
            }
        }

        private void _TreeMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _TryNode(e.Node);
        }

        /// <summary>
        /// Example: selecting untagged "Servers" whose first child "Alpha" has a tag raises the
        /// event for "Alpha" while SelectedNode stays "Servers"; an untagged leaf raises nothing.
        /// </summary>
        private void _TryNode(TreeNode node)
        {
            if (node.Tag == null)
            {
                if (0 < node.Nodes.Count)
                {
                    _TryNode(node.FirstNode);
                }
            }
            else
            {
                OnTreeMenuItemSelected(node);
            }
        }
    }
}
