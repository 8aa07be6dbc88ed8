/*
 * A TreeView that swallows the native left-button double-click and raises DoubleClickSelect in its
 * place. It also exposes the default TreeView font as a shared static.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelvaVex.Director.Client.CustomControls
{
    public class SmartTreeView : TreeView
    {
        private static Font _treeFont;
        public static Font TreeFont
        {
            get
            {
                if (null == _treeFont)
                {
                    // The font is read once from a new TreeView and cached, so every later caller
                    // gets the same Font instance.
                    _treeFont = new TreeView().Font;
                }

                return _treeFont;
            }
        }

        public event EventHandler DoubleClickSelect;

        private const int WM_LBUTTONDBLCLK = 0x203;
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The double-click message is handled here and never passed to base.WndProc, so the
            // base control's own double-click handling does not run. All other messages go through
            // unchanged.
            if (WM_LBUTTONDBLCLK == m.Msg)
            {
                if (DoubleClickSelect != null)
                {
                    DoubleClickSelect(this, EventArgs.Empty);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
