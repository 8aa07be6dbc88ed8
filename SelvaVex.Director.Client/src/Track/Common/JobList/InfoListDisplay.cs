using SelvaVex.Director.Client.CustomControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SelvaVex.Director.Public;

namespace SelvaVex.Director.Client.Track.Common.JobList
{
    /// <summary>
    /// Shows one InfoListTreeView at a time. The caller owns the tree views: a removed one is not
    /// disposed, so it can be loaded again later.
    /// </summary>
    public class InfoListDisplay : UserControl
    {
        InfoListTreeView _tw;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoListDisplay"/> class.
        /// </summary>
        public InfoListDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the current tree view, restores the saved when not null, and replaces the existing tree view.
        /// </summary>
        /// <param name="tw">The tw.</param>
        internal void LoadTreeView(InfoListTreeView tw)
        {
            // Loading the same tree again is a no-op, which keeps its stored scroll position.
            // Passing null leaves the control empty.
            if (_tw != null)
            {
                // Dont do anything if theres no change. 
                if (tw != null && tw.ID == _tw.ID)
                    return;

                // Store the top visible node of the current list. 
                _tw.Store();
            }                

            this.Controls.Clear();

            // Update current. 
            _tw = tw;
            if (_tw != null)
            {
                this.Controls.Add(_tw);
                _tw.Dock = DockStyle.Fill;
                // Restore runs after docking, so the stored node is scrolled into view at the
                // final size.
                _tw.Restore();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InfoListDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "InfoListDisplay";
            this.Size = new System.Drawing.Size(244, 268);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Tree of values and nested lists, merged in place on each Load so expansion and scroll state
    /// survive a refresh.
    /// </summary>
    class InfoListTreeView : SmartTreeView
    {
        TreeNode _topNode;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoListTreeView"/> class.
        /// </summary>
        public InfoListTreeView()
        {
            DoubleClickSelect += _DoubleClickSelect;
            ShowNodeToolTips = true;
            // A new ID per instance; LoadTreeView uses it to detect a reload of the same tree.
            ID = Guid.NewGuid();
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        internal Guid ID { get; private set; }


        /// <summary>
        /// Stores the top visible node of the tree view.
        /// </summary>
        internal void Store()
        {
            // The node at the client origin is the top visible one; this is null when the tree is
            // empty.
            _topNode = GetNodeAt(0, 0);
        }

        /// <summary>
        /// Scrolls the stored top node back into view.
        /// </summary>
        internal void Restore()
        {
            if (_topNode != null)
                _topNode.EnsureVisible();
        }

        /// <summary>
        /// Loads the info list in the specified info list XML.
        /// When list xml is null, the list is cleared.
        /// </summary>
        /// <param name="listXml">The list XML.</param>
        internal void Load(string listXml = null)
        {
            BeginUpdate();
            if (listXml == null)
            {
                Nodes.Clear();
            }
            else 
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(listXml);
                var list = new InfoList(doc);
                _ProcessList(this.Nodes, list);
            }
            EndUpdate();
        }

        /// <summary>
        /// Values come first, in ValueKeys order, tagged "Value#key"; sublists follow, tagged
        /// "List#key". Existing nodes are matched by tag and updated, never recreated.
        /// </summary>
        void _ProcessList(TreeNodeCollection nodes, InfoList list)
        {
            int idx = -1;
            foreach (var k in list.ValueKeys)
            {
                idx += 1;
                var tag = $"Value#{k}";
                var n = nodes.Cast<TreeNode>().FirstOrDefault(
                    m => tag.Equals(m.Tag));

                var text = $"{k}: {list.GetString(k)}";
                if (n == null)
                {
                    n = new TreeNode(text)
                    {
                        Tag = tag,
                        ToolTipText = "Double click if text too long",
                    };
                    // An index past the end appends: with 2 nodes and idx 5 the node is added
                    // last.
                    if (nodes.Count <= idx)
                        nodes.Add(n);
                    else
                        nodes.Insert(idx, n);
                }
                else
                {
                    n.Text = text;
                }
            }

            // List nodes start after all value nodes: with 3 value nodes idx becomes 2, so the
            // first list lands at position 3. Every node Tag must be a string, or StartsWith
            // throws.
            idx = nodes.Cast<TreeNode>().Count(n => (n.Tag as string).StartsWith("Value")) - 1;

            foreach (var k in list.ListKeys)
            {
                idx += 1;

                var tag = $"List#{k}";
                var n = nodes.Cast<TreeNode>().FirstOrDefault(m =>
                    tag.Equals(m.Tag));

                if (n == null)
                {
                    n = new TreeNode(k)
                    {
                        Tag = tag,
                    };
                    if (nodes.Count <= idx)
                        nodes.Add(n);
                    else
                        nodes.Insert(idx, n);
                }

                // Expands only when a list first gains children, so a list the user collapsed
                // stays collapsed on later loads.
                var isFirstTime = n.Nodes.Count == 0;
                _ProcessList(n.Nodes, list.GetList(k));

                if (isFirstTime && 0 < n.Nodes.Count)
                    n.Expand();
            }
        }

        /// <summary>
        /// Node text may be clipped, so a double click shows it in full in a dialog.
        /// </summary>
        void _DoubleClickSelect(object sender, EventArgs e)
        {
            var n = SelectedNode;
            if (n != null)
                new InfoDialog().ShowDialog(n.Text);
        }
    }
}
