/*
 * Modal editor for one SQL statement. A monospace, multi-line, unwrapped text box fills the form,
 * and Cancel and Ok sit in a strip at the bottom. Ok stays disabled until the trimmed text is not
 * empty.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.ItemSet
{
    /// <summary>
    /// Takes the SQL statement whose result becomes a new item set.
    /// </summary>
    internal class AddSqlDialog : Form
    {
        private readonly TextBox _tbSql;

        public AddSqlDialog()
        {
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            Text = "Item Set from Sql";
            ClientSize = new Size(500, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            _tbSql = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9F) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "Ok", DialogResult = DialogResult.OK, Enabled = false };
            // The panel flows right to left, so Cancel, added first, ends up at the right edge
            // with Ok to its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // Tests the trimmed Sql, so text made only of spaces or line breaks keeps Ok disabled.
            _tbSql.TextChanged += (s, e) => ok.Enabled = 0 < Sql.Length;
            Controls.Add(_tbSql);
            Controls.Add(buttons);
            // There is no accept button, so Enter adds a line break in the text box instead of
            // closing the form.
            CancelButton = cancel;
        }

        public string Sql
        {
            // Trimmed on every read, so callers never get leading or trailing white space.
            get { return _tbSql.Text.Trim(); }
        }
    }
}
