/*
 * A two-list picker that moves items between an available list and a selected list, using four
 * buttons or a double-click on either list. LoadLists fills both lists. Every button click goes
 * through _MoveAll or _MoveSelected into _Move, which transfers the items, places the source
 * list's cursor and then calls OnSelectionChanged to reset the buttons and raise SelectionChanged.
 * _SetSize runs on load and on every resize. It splits the width between the two list panels
 * around the fixed-width button panel. Button enabled states are written by SetEnabled,
 * _SetInitState, OnSelectionChanged and both SelectedIndexChanged handlers, so whichever of these
 * runs last decides them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace SelvaVex.Director.Client.CustomControls
{
    public class SelectionControl : UserControl
    {
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        private readonly int _panelButtonsY;

        public SelectionControl()
        {
            InitializeComponent();

            this.Resize += new EventHandler(SelectionControl_Resize);
            this.Load += new EventHandler(SelectionControl_Load);
            // Captured before any resize so _SetSize can keep centring around the designer offset.
            // At the designer size (178 high, Y 17, panel 160) it gives (178 + 17 - 160) / 2 = 17,
            // the designer position.
            _panelButtonsY = _panelButtons.Location.Y;

            _buttonSelectOne.Click += new EventHandler(_buttonSelectOne_Click);
            _buttonSelectAll.Click += new EventHandler(_buttonSelectAll_Click);
            _buttonUnSelectOne.Click += new EventHandler(_buttonUnSelectOne_Click);
            _buttonUnSelectAll.Click += new EventHandler(_buttonUnSelectAll_Click);
            _listBoxSelected.SelectedIndexChanged += new EventHandler(_listBoxSelected_SelectedIndexChanged);
            _listBoxAvailable.SelectedIndexChanged += new EventHandler(_listBoxAvailable_SelectedIndexChanged);

            _listBoxSelected.DoubleClick += new EventHandler(_listBoxSelected_DoubleClick);
            _listBoxAvailable.DoubleClick += new EventHandler(_listBoxAvailable_DoubleClick);
        }

        /// <summary>
        /// Counts every item in the selected list, not just the highlighted rows.
        /// </summary>
        public int SelectedCount { get { return _listBoxSelected.Items.Count; } }

        /// <summary>
        /// Also true when both lists are empty.
        /// </summary>
        public bool AllSelected { get { return 0 == _listBoxAvailable.Items.Count; } }

        /// <summary>
        /// Disabling empties the selected list into the available one, which raises
        /// SelectionChanged with false. Enabling moves nothing back.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            // The selected items go back first: the move sets the buttons from the lists, and the
            // lines below then disable them. A click on a disabled or hidden button does nothing.
            if (!enabled && 0 < SelectedCount)
            {
                _MoveAll(_listBoxSelected, _listBoxAvailable);
            }

            _listBoxSelected.Enabled = enabled;
            _listBoxAvailable.Enabled = enabled;
            _buttonSelectAll.Enabled = enabled;
            _buttonSelectOne.Enabled = enabled;
            _buttonUnSelectAll.Enabled = enabled;
            _buttonUnSelectOne.Enabled = enabled;
        }

        /// <summary>
        /// Lazy: the items are read and cast while the caller enumerates. A T that doesn't match
        /// the stored items throws InvalidCastException.
        /// </summary>
        public IEnumerable<T> GetSelected<T>()
        {
            foreach (var item in _listBoxSelected.Items)
            {
                yield return (T) item;
            }
        }

        /// <summary>
        /// Puts every item on the available side. Because it goes through LoadLists, items already
        /// in either list stay.
        /// </summary>
        public void LoadList<T>(List<T> all)
        {
            LoadLists(all, new List<T>());
        }

        /// <summary>
        /// Items are appended, and nothing already in either list is cleared. Except compares with
        /// default equality and drops duplicates within available. Items in selected are added as
        /// given.
        /// </summary>
        public void LoadLists<T>(List<T> available, List<T> selected)
        {
            foreach (T s in selected)
            {
                _listBoxSelected.Items.Add(s);
            }
            IEnumerable<T> selectable = available.Except(selected);

            foreach (T a in selectable)
            {
                _listBoxAvailable.Items.Add(a);
            }

            if (0 < _listBoxAvailable.Items.Count)
            {
                // Both lists are sorted by the designer settings, so index 0 is the first item in
                // sort order, not the first item passed in.
                _listBoxAvailable.SelectedIndex = 0;
            }

            if (0 < _listBoxSelected.Items.Count)
            {
                // Highlights the last selected item in sort order.
                _listBoxSelected.SelectedIndex = _listBoxSelected.Items.Count - 1;
            }

            // _SetInitState turns the one-item buttons off, but OnSelectionChanged right after
            // sets them again from the highlights made above. So after a load with items on both
            // sides, all four buttons end up enabled.
            _SetInitState();

            OnSelectionChanged();
        }

        /// <summary>
        /// Runs after every load and move, even when nothing moved. The buttons follow the list
        /// contents, and subscribers only learn whether anything is selected.
        /// </summary>
        protected virtual void OnSelectionChanged()
        {
            _buttonSelectOne.Enabled = (0 < _listBoxAvailable.SelectedItems.Count);
            _buttonSelectAll.Enabled = (0 < _listBoxAvailable.Items.Count);
            _buttonUnSelectOne.Enabled = (0 < _listBoxSelected.SelectedItems.Count);
            _buttonUnSelectAll.Enabled = (0 < _listBoxSelected.Items.Count);

            if (null != SelectionChanged)
            {
                SelectionChanged(this, new SelectionChangedEventArgs(0 < SelectedCount));
            }
        }

        /// <summary>
        /// A double-click in the available list moves its highlighted items, the same as the "&gt;"
        /// button.
        /// </summary>
        private void _listBoxAvailable_DoubleClick(object sender, EventArgs e)
        {
            // Goes through the button so that its enabled state decides whether the double-click
            // does anything.
            if (_buttonSelectOne.Enabled) _buttonSelectOne.PerformClick();
        }

        /// <summary>
        /// Mirrors the available side: a double-click moves highlighted selected items back, but
        /// only while "&lt;" is enabled.
        /// </summary>
        private void _listBoxSelected_DoubleClick(object sender, EventArgs e)
        {
            if (_buttonUnSelectOne.Enabled) _buttonUnSelectOne.PerformClick();
        }

        /// <summary>
        /// The first layout pass at load uses the control's real size, not the designer size.
        /// </summary>
        private void SelectionControl_Load(object sender, EventArgs e)
        {
            _SetSize();
        }

        private void SelectionControl_Resize(object sender, EventArgs e)
        {
            _SetSize();
        }

        private void _SetSize()
        {
            // Both lists share whatever width the buttons leave. With width 309 and buttons 68,
            // each panel is 120 wide. An odd remainder loses one pixel.
            int panelWidth = (this.Size.Width - _panelButtons.Size.Width) / 2;

            // Both list panels take the full control height. Their list boxes grow with them
            // because the designer anchors them on all four sides.
            _panelAvailable.Size = new Size(panelWidth, this.Size.Height);
            _panelSelected.Size = new Size(panelWidth, this.Size.Height);
            // The selected panel starts right after the button panel, so the three panels sit side
            // by side from x = 0.
            _panelSelected.Location = new Point(_panelAvailable.Size.Width + _panelButtons.Size.Width, 0);

            int y = (this.Size.Height + _panelButtonsY - _panelButtons.Size.Height) / 2;
            // With height 200 the buttons go to y = (200 + 17 - 160) / 2 = 28, centred vertically
            // and kept against the available panel's right edge.
            _panelButtons.Location = new Point(_panelAvailable.Size.Width, y);
        }

        /// <summary>
        /// Only the one-item button depends on the highlight. The move-all button depends on list
        /// contents and is set elsewhere.
        /// </summary>
        private void _listBoxAvailable_SelectedIndexChanged(object sender, EventArgs e)
        {
            _buttonSelectOne.Enabled = (0 < _listBoxAvailable.SelectedItems.Count);
        }

        private void _listBoxSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            _buttonUnSelectOne.Enabled = (0 < _listBoxSelected.SelectedItems.Count);
        }

        private void _buttonUnSelectAll_Click(object sender, EventArgs e)
        {
            _MoveAll(_listBoxSelected, _listBoxAvailable);
        }

        private void _buttonUnSelectOne_Click(object sender, EventArgs e)
        {
            _MoveSelected(_listBoxSelected, _listBoxAvailable);
        }

        private void _buttonSelectAll_Click(object sender, EventArgs e)
        {
            _MoveAll(_listBoxAvailable, _listBoxSelected);
        }

        private void _buttonSelectOne_Click(object sender, EventArgs e)
        {
            _MoveSelected(_listBoxAvailable, _listBoxSelected);
        }

        /// <summary>
        /// Only LoadLists calls this. It sets the move-all buttons from the item counts and leaves
        /// both one-item buttons off until something is highlighted.
        /// </summary>
        private void _SetInitState()
        {
            _buttonSelectAll.Enabled = (0 < _listBoxAvailable.Items.Count);
            _buttonUnSelectAll.Enabled = (0 < _listBoxSelected.Items.Count);
            _buttonSelectOne.Enabled = false;
            _buttonUnSelectOne.Enabled = false;
        }

        private void _MoveAll(ListBox from, ListBox to)
        {
            List<object> moveList = new List<object>();

            // Copied first because removing from from.Items while enumerating it would throw.
            foreach (object o in from.Items)
            {
                moveList.Add(o);
            }

            _Move(from, to, moveList);
        }

        /// <summary>
        /// Takes the highlighted items only. They are copied for the same reason as in _MoveAll,
        /// since the move removes them from the source.
        /// </summary>
        private void _MoveSelected(ListBox from, ListBox to)
        {
            List<object> moveList = new List<object>();

            foreach (object o in from.SelectedItems)
            {
                moveList.Add(o);
            }

            _Move(from, to, moveList);
        }

        /// <summary>
        /// Shared by all four buttons. Items keep their identity as they move, and the target list
        /// places them in sort order.
        /// </summary>
        private void _Move(ListBox from, ListBox to, List<object> toMove)
        {
            int fromDelIndex = 0;

            // Remember where the first selected item was, so the cursor stays near that spot after
            // the items leave.
            if (0 < from.SelectedItems.Count)
            {
                fromDelIndex = from.SelectedIndices[0];
            }

            // Only the items just moved end up highlighted in the target list.
            to.SelectedItems.Clear();

            foreach (object o in toMove)
            {
                to.Items.Add(o);
                // Each moved item is highlighted as it arrives, so several moved items stay
                // highlighted together in the multi-select target.
                to.SelectedItems.Add(o);
                // Remove takes the first equal item, so duplicates leave one at a time.
                from.Items.Remove(o);
            }

            to.Sorted = true;

            // Counted after the removals, so it is what is left in the source.
            int itemCount = from.Items.Count;

            // Example: the first selection was at index 3, and 3 items remain. The index is out of
            // range, so the last item, index 2, is selected. An empty list keeps no selection.
            if (fromDelIndex < itemCount)
            {
                from.SelectedIndex = fromDelIndex;
            }
            else
            {
                if (0 < itemCount)
                {
                    from.SelectedIndex = itemCount - 1;
                }
            }

            OnSelectionChanged();
        }

        /// <summary>
        /// Releases components when disposing, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout the rest of the class depends on: the available panel at x 0, the
        /// buttons at 120 and the selected panel at 191. Both lists are set to sorted and
        /// multi-extended selection, and the minimum size is 300 by 178.
        /// </summary>
        private void InitializeComponent()
        {
            this._panelButtons = new System.Windows.Forms.Panel();
            this._buttonUnSelectOne = new System.Windows.Forms.Button();
            this._buttonUnSelectAll = new System.Windows.Forms.Button();
            this._buttonSelectOne = new System.Windows.Forms.Button();
            this._buttonSelectAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._listBoxAvailable = new System.Windows.Forms.ListBox();
            this._listBoxSelected = new System.Windows.Forms.ListBox();
            this._panelAvailable = new System.Windows.Forms.Panel();
            this._panelSelected = new System.Windows.Forms.Panel();
            this._panelButtons.SuspendLayout();
            this._panelAvailable.SuspendLayout();
            this._panelSelected.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelButtons
            // 
            this._panelButtons.Controls.Add(this._buttonUnSelectOne);
            this._panelButtons.Controls.Add(this._buttonUnSelectAll);
            this._panelButtons.Controls.Add(this._buttonSelectOne);
            this._panelButtons.Controls.Add(this._buttonSelectAll);
            this._panelButtons.Location = new System.Drawing.Point(120, 17);
            this._panelButtons.Name = "_panelButtons";
            this._panelButtons.Size = new System.Drawing.Size(68, 160);
            this._panelButtons.TabIndex = 16;
            // 
            // _buttonUnSelectOne
            // 
            this._buttonUnSelectOne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonUnSelectOne.Location = new System.Drawing.Point(3, 109);
            this._buttonUnSelectOne.Name = "_buttonUnSelectOne";
            this._buttonUnSelectOne.Size = new System.Drawing.Size(62, 23);
            this._buttonUnSelectOne.TabIndex = 12;
            this._buttonUnSelectOne.Text = "<";
            this._buttonUnSelectOne.UseVisualStyleBackColor = true;
            // 
            // _buttonUnSelectAll
            // 
            this._buttonUnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonUnSelectAll.Location = new System.Drawing.Point(3, 138);
            this._buttonUnSelectAll.Name = "_buttonUnSelectAll";
            this._buttonUnSelectAll.Size = new System.Drawing.Size(62, 23);
            this._buttonUnSelectAll.TabIndex = 11;
            this._buttonUnSelectAll.Text = "<<";
            this._buttonUnSelectAll.UseVisualStyleBackColor = true;
            // 
            // _buttonSelectOne
            // 
            this._buttonSelectOne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonSelectOne.Location = new System.Drawing.Point(3, 1);
            this._buttonSelectOne.Name = "_buttonSelectOne";
            this._buttonSelectOne.Size = new System.Drawing.Size(62, 23);
            this._buttonSelectOne.TabIndex = 10;
            this._buttonSelectOne.Text = ">";
            this._buttonSelectOne.UseVisualStyleBackColor = true;
            // 
            // _buttonSelectAll
            // 
            this._buttonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonSelectAll.Location = new System.Drawing.Point(3, 30);
            this._buttonSelectAll.Name = "_buttonSelectAll";
            this._buttonSelectAll.Size = new System.Drawing.Size(62, 23);
            this._buttonSelectAll.TabIndex = 9;
            this._buttonSelectAll.Text = ">>";
            this._buttonSelectAll.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Available";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(-3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Selected";
            // 
            // _listBoxAvailable
            // 
            this._listBoxAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._listBoxAvailable.FormattingEnabled = true;
            this._listBoxAvailable.Location = new System.Drawing.Point(0, 16);
            this._listBoxAvailable.Name = "_listBoxAvailable";
            this._listBoxAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._listBoxAvailable.Size = new System.Drawing.Size(117, 160);
            this._listBoxAvailable.Sorted = true;
            this._listBoxAvailable.TabIndex = 13;
            // 
            // _listBoxSelected
            // 
            this._listBoxSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._listBoxSelected.FormattingEnabled = true;
            this._listBoxSelected.Location = new System.Drawing.Point(0, 16);
            this._listBoxSelected.Name = "_listBoxSelected";
            this._listBoxSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._listBoxSelected.Size = new System.Drawing.Size(117, 160);
            this._listBoxSelected.Sorted = true;
            this._listBoxSelected.TabIndex = 14;
            // 
            // _panelAvailable
            // 
            this._panelAvailable.Controls.Add(this.label1);
            this._panelAvailable.Controls.Add(this._listBoxAvailable);
            this._panelAvailable.Location = new System.Drawing.Point(0, 0);
            this._panelAvailable.Name = "_panelAvailable";
            this._panelAvailable.Size = new System.Drawing.Size(117, 177);
            this._panelAvailable.TabIndex = 18;
            // 
            // _panelSelected
            // 
            this._panelSelected.Controls.Add(this.label4);
            this._panelSelected.Controls.Add(this._listBoxSelected);
            this._panelSelected.Location = new System.Drawing.Point(191, 0);
            this._panelSelected.Name = "_panelSelected";
            this._panelSelected.Size = new System.Drawing.Size(117, 177);
            this._panelSelected.TabIndex = 19;
            // 
            // SelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelSelected);
            this.Controls.Add(this._panelAvailable);
            this.Controls.Add(this._panelButtons);
            this.MinimumSize = new System.Drawing.Size(300, 178);
            this.Name = "SelectionControl";
            this.Size = new System.Drawing.Size(309, 178);
            this._panelButtons.ResumeLayout(false);
            this._panelAvailable.ResumeLayout(false);
            this._panelAvailable.PerformLayout();
            this._panelSelected.ResumeLayout(false);
            this._panelSelected.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private Panel _panelButtons;
        private Button _buttonUnSelectOne;
        private Button _buttonUnSelectAll;
        private Button _buttonSelectOne;
        private Button _buttonSelectAll;
        private Label label1;
        private Label label4;
        /// <summary>
        /// The items not yet chosen. AllSelected is true exactly when this list is empty.
        /// </summary>
        private ListBox _listBoxAvailable;
        /// <summary>
        /// The chosen items. GetSelected and SelectedCount read this list.
        /// </summary>
        private ListBox _listBoxSelected;
        private Panel _panelAvailable;
        private Panel _panelSelected;
    }

    /// <summary>
    /// Carries one flag, set once in the constructor. OnSelectionChanged sets it to whether the
    /// selected list holds any item.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public bool AnySelected { get; private set; }

        public SelectionChangedEventArgs(bool anySelected)
        {
            AnySelected = anySelected;
        }
    }
}
