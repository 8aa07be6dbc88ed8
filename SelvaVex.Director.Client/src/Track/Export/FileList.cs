/*
 * Modal grid of the files received for one source table, with a drop-down column for the
 * reformatter of each file. Display finds the table by full name in the shared status set and
 * reads the files of the export source root folder for the table's schema. It keeps the files
 * whose name starts with the table name and then shows the form. When editing is allowed, every
 * change in the drop-down is committed and sent to the track at once for that file, so there is no
 * save step, and Ok only closes the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Export
{
    /// <summary>
    /// The received files of one source table (the files of its alias folder named after the
    /// table) and the reformatter each one is formatted with; the reformat can be changed only
    /// when canEdit.
    /// </summary>
    internal class FileList : Form
    {
        private readonly Model.Track _track;
        private readonly bool _canEdit;
        private readonly ExportSourceTableStatusList _ds;
        private readonly DataGridView _dgv;

        public FileList(Model.Track track, bool canEdit, ExportSourceTableStatusList ds)
        {
            _track = track;
            _canEdit = canEdit;
            _ds = ds;
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            ClientSize = new Size(600, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            _dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, EditMode = DataGridViewEditMode.EditOnEnter };
            _dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "File", HeaderText = "File", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            _dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "Size", HeaderText = "Size", ReadOnly = true });
            _dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "Date", HeaderText = "Date", ReadOnly = true });
            // Choices are "Not set", which carries Guid.Empty, followed by every reformatter in
            // the set, so a cell value of Guid.Empty means no reformatter.
            _dgv.Columns.Add(new DataGridViewComboBoxColumn
            {
                Name = "Reformat",
                HeaderText = "Reformat",
                ReadOnly = !canEdit,
                ValueMember = "ID",
                DisplayMember = "Name",
                DataSource = new[] { new ListItem<Guid, string>(Guid.Empty, "Not set") }.Concat(ds.Reformatter.Select(r => new ListItem<Guid, string>(r.ID, r.Name))).ToList(),
                Width = 150
            });
            _dgv.CurrentCellDirtyStateChanged += _dgv_CurrentCellDirtyStateChanged;
            var ok = new Button { Text = "Ok", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(_dgv);
            Controls.Add(ok);
            // Ok is also the cancel button, so Esc closes the form just as Ok does.
            CancelButton = ok;
        }

        public void Display(string tableFullName)
        {
            // Single throws when no table, or more than one table, has this full name.
            var table = _ds.SourceTable.Single(t => t.FullName == tableFullName);
            Text = "Files of " + tableFullName;
            // Prefix match that ignores case: for table Orders, a file named orders_01.csv is
            // listed.
            foreach (var file in _track.GetFolderContent(MigTrackFolder.ExportSourceRoot, table.TableSchema).Elements("File")
                .Where(f => f.Value.StartsWith(table.TableName, StringComparison.OrdinalIgnoreCase)))
            {
                // Cells follow the column order. Every row starts with the table's reformatter,
                // not a value read for the file.
                _dgv.Rows.Add(file.Value, (string)file.Attribute("size"), (string)file.Attribute("date"), table.ReformatExtensionID);
            }
            ShowDialog();
        }

        private void _dgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Returns early when the form is read-only, when no edit is pending, or when the edit
            // is in another column.
            if (!_canEdit || !_dgv.IsCurrentCellDirty || _dgv.CurrentCell.OwningColumn.Name != "Reformat")
                return;
            // The event fires while the drop-down is still being edited. Committing here moves the
            // picked Guid into the cell value, so the row below reads the new choice and not the
            // old one.
            _dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            var row = _dgv.CurrentRow;
            // "Not set" is sent as Guid.Empty.
            _track.ExportSourceFileSetReformat((string)row.Cells["File"].Value, (Guid)row.Cells["Reformat"].Value);
        }
    }
}
