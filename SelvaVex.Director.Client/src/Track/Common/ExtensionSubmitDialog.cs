/*
 * Small fixed-size modal form used when submitting a job. It offers a drop-down bound to the given
 * extension usages, showing Name and keyed by ID, plus a wait-for-debugger check box. The caller
 * reads ExtensionUsageID and WaitForDebug after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Common
{
    /// <summary>
    /// Asks which extension usage a job runs with, the default one preselected, and whether the
    /// job waits for a debugger.
    /// </summary>
    internal class ExtensionSubmitDialog : Form
    {
        private readonly ComboBox _cbExtension;
        private readonly CheckBox _cbWaitForDebug;

        public ExtensionSubmitDialog(IEnumerable<ExtensionUsage> usages)
        {
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            ClientSize = new Size(320, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            // The sequence is enumerated once into a list, so the binding and the default lookup
            // below see the same items.
            var list = usages.ToList();
            Controls.Add(new Label { Text = "Extension", Location = new Point(12, 15), AutoSize = true });
            // DropDownList style allows no free text, so the selection is always one of the bound
            // usages or none.
            _cbExtension = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 218, DisplayMember = "Name", ValueMember = "ID", DataSource = list };
            _cbWaitForDebug = new CheckBox { Text = "Wait for debugger", Location = new Point(90, 40), AutoSize = true };
            var submit = new Button { Text = "Submit", DialogResult = DialogResult.OK, Location = new Point(152, 68) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 68) };
            Controls.AddRange(new Control[] { _cbExtension, _cbWaitForDebug, submit, cancel });
            AcceptButton = submit;
            CancelButton = cancel;

            // With several usages marked default, the first one wins.
            var preferred = list.FirstOrDefault(u => u.IsDefault);
            // The default is applied on Load, after the combo box has been bound. With no default,
            // the combo box keeps the selection the binding gave it.
            Load += (s, e) => { if (preferred != null) _cbExtension.SelectedItem = preferred; };
        }

        /// <summary>
        /// The chosen usage, Guid.Empty when the track has none of the type.
        /// </summary>
        public Guid ExtensionUsageID
        {
            // SelectedValue is the ID member of the chosen usage; the type check also covers a
            // null value, so an empty list never throws here.
            get { return _cbExtension.SelectedValue is Guid ? (Guid)_cbExtension.SelectedValue : Guid.Empty; }
        }

        public bool WaitForDebug
        {
            get { return _cbWaitForDebug.Checked; }
        }
    }
}
