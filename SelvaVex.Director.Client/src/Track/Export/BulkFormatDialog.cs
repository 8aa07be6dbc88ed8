/*
 * Modal picker that lists the given extension usages in a drop-down, showing Name and keeping ID
 * as the value, and returns the ID of the one chosen. The usage marked as default is looked up in
 * the same list the combo box is bound to and is selected when the form loads. Ok and Cancel close
 * the form through their DialogResult, and Enter and Esc act as those buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Export
{
    /// <summary>
    /// Asks for the reformatter that the selected source tables are set to, the default one
    /// preselected.
    /// </summary>
    internal class BulkFormatDialog : Form
    {
        private readonly ComboBox _cbReformat;

        public BulkFormatDialog(IEnumerable<ExtensionUsage> usages)
        {
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            Text = "Set Reformat";
            ClientSize = new Size(320, 75);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            // Read once into a list so the combo box and the default lookup hold the same objects,
            // which lets SelectedItem find the default by reference; an empty input gives an empty
            // drop-down.
            var list = usages.ToList();
            Controls.Add(new Label { Text = "Reformat", Location = new Point(12, 15), AutoSize = true });
            _cbReformat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 218, DisplayMember = "Name", ValueMember = "ID", DataSource = list };
            var ok = new Button { Text = "Ok", DialogResult = DialogResult.OK, Location = new Point(152, 43) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 43) };
            Controls.AddRange(new Control[] { _cbReformat, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            // With several defaults the first wins; with none, the combo box keeps the item that
            // binding selected.
            var preferred = list.FirstOrDefault(u => u.IsDefault);
            Load += (s, e) => { if (preferred != null) _cbReformat.SelectedItem = preferred; };
        }

        /// <summary>
        /// The chosen reformatter, Guid.Empty when there is none.
        /// </summary>
        public Guid ExtensionUsageID
        {
            // SelectedValue is the ID of the selected usage; with nothing selected it is null, so
            // the type test fails and Guid.Empty is returned.
            get { return _cbReformat.SelectedValue is Guid ? (Guid)_cbReformat.SelectedValue : Guid.Empty; }
        }
    }
}
