/*
 * Holds one read-only, scrolling, word-wrapped text box filling the window above a docked Ok
 * button. ShowDialog(string) loads the text and opens the dialog modally.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// Shows a text that is too long for its cell or node, read-only, with an Ok button.
    /// </summary>
    public class InfoDialog : Form
    {
        private readonly TextBox _text;

        public InfoDialog()
        {
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            Text = "Info";
            ClientSize = new Size(600, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            var ok = new Button { Text = "Ok", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            _text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = true, Dock = DockStyle.Fill };
            Controls.Add(_text);
            // Added after the Fill box so it claims the bottom edge first and the text takes the
            // rest.
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public DialogResult ShowDialog(string text)
        {
            _text.Text = text;
            // Placing the caret at the start leaves nothing selected, so the text is not shown
            // highlighted.
            _text.Select(0, 0);
            return ShowDialog();
        }
    }
}
