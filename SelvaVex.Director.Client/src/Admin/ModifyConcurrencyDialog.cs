/*
 * Shows one tag and a numeric box for its limit. The caller opens the dialog modally and reads
 * Limit once it returns OK; the dialog itself sends nothing.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// Edits the limit of one concurrency tag.
    /// </summary>
    internal class ModifyConcurrencyDialog : Form
    {
        private readonly NumericUpDown _nudLimit;

        public ModifyConcurrencyDialog(string tag, short limit)
        {
            Text = "Modify Concurrency";
            var lblTag = new Label { Text = "Tag: " + tag, Left = 12, Top = 14, AutoSize = true };
            var lblLimit = new Label { Text = "Limit", Left = 12, Top = 46, AutoSize = true };
            // NumericUpDown throws when Value lies outside Minimum and Maximum, so a negative
            // stored limit is shown as 0, for example -3 becomes 0.
            _nudLimit = new NumericUpDown { Left = 90, Top = 44, Width = 90, Minimum = 0, Maximum = short.MaxValue, Value = Math.Max((short)0, limit) };
            // Setting DialogResult on the buttons closes the modal dialog with that result without
            // any click handler.
            var btOk = new Button { Text = "OK", Left = 104, Top = 84, DialogResult = DialogResult.OK };
            var btCancel = new Button { Text = "Cancel", Left = 188, Top = 84, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblTag, lblLimit, _nudLimit, btOk, btCancel });
            AcceptButton = btOk;
            CancelButton = btCancel;
            ClientSize = new System.Drawing.Size(280, 122);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }

        public short Limit
        {
            // The cast cannot overflow because Maximum is short.MaxValue, and the default of zero
            // decimal places keeps the value whole.
            get { return (short)_nudLimit.Value; }
        }
    }
}
