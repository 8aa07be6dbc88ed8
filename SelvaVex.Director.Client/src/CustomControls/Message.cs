/*
 * Every overload leads to one private routine, which picks the caption and icon, falling back to
 * the client's own caption when none is given. A plain message box is used when the size is empty;
 * otherwise a modal form with a read-only text box and an OK button is built, shown and disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// Message boxes of the client. An empty size shows a plain message box; a given size shows the
    /// text in a read-only box of that size.
    /// </summary>
    public static class Message
    {
        public static void Show(Exception ex)
        {
            // Only the exception's Message is shown; its type, stack and inner exceptions are not.
            Show(true, ex.Message, default(Size));
        }

        public static void Show(string text)
        {
            Show(false, text, default(Size));
        }

        public static void Show(bool isError, string text, Size size)
        {
            // A null caption means no error and is replaced by the default caption in _Show.
            _Show(text, isError ? "Error" : null, ScrollBars.Vertical, size, isError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        public static void Show(string text, string caption, ScrollBars scroll, Size size)
        {
            _Show(text, caption, scroll, size, MessageBoxIcon.Information);
        }

        public static void SubmitBox()
        {
            Show("Job submitted");
        }

        private static void _Show(string text, string caption, ScrollBars scroll, Size size, MessageBoxIcon icon)
        {
            caption = caption ?? "SelvaVex Director";
            // default(Size) is 0 by 0, which IsEmpty reports as empty, so the short overloads
            // always use a plain message box.
            if (size.IsEmpty)
            {
                MessageBox.Show(text, caption, MessageBoxButtons.OK, icon);
                return;
            }
            // using disposes the form after the modal call returns, which closing a dialog shown
            // with ShowDialog does not do.
            using (var form = new Form { Text = caption, ClientSize = size, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, ShowInTaskbar = false })
            {
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                // Wrapping is turned off whenever horizontal scrolling is asked for, since wrapped
                // lines would never need a horizontal bar.
                var box = new TextBox { Text = text, Multiline = true, ReadOnly = true, ScrollBars = scroll, WordWrap = scroll != ScrollBars.Both && scroll != ScrollBars.Horizontal, Dock = DockStyle.Fill };
                form.Controls.Add(box);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog();
            }
        }
    }
}
