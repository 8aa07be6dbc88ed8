/*
 * Modal picker over a list of export entities. The list is loaded into a ClassSelectionControl
 * that fills the window, and Show returns that control's Selected list when OK closes the window,
 * or null for Cancel or any other close.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.ClassSelection
{
    /// <summary>
    /// Lets the user pick export entities of the track; null when cancelled.
    /// </summary>
    internal class ClassSelectionForm : Form
    {
        private readonly ClassSelectionControl _selection = new ClassSelectionControl { Dock = DockStyle.Fill };

        private ClassSelectionForm(string title, List<MigExportEntityBase> list)
        {
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            Text = title;
            ClientSize = new Size(700, 450);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;

            // Both buttons carry a DialogResult, so a click closes the modal window with that
            // result without any click handler.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Top, Location = new Point(530, 8) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Top, Location = new Point(615, 8) };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.Add(_selection);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            // The list is loaded in the constructor, so the items are in place before ShowDialog.
            _selection.LoadList(list);
        }

        internal static List<MigExportEntityBase> Show(string title, List<MigExportEntityBase> list)
        {
            using (var form = new ClassSelectionForm(title, list))
            {
                // Selected is read before the using block disposes the form, so the result is
                // taken while the control still exists.
                return form.ShowDialog() == DialogResult.OK ? form._selection.Selected : null;
            }
        }
    }
}
