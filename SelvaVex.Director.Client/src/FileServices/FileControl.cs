/*
 * Shows a grid that pairs remote files with local files to upload, where each row carries a Mode
 * of Leave, Add, Update or Delete. Local files come in by drag-drop or Ctrl+V through _AddFiles,
 * which matches them to existing rows by name, while deleting a row moves its mode forward or
 * undoes a change. Ctrl+C and dragging rows out both build a TransferDataObject whose callback
 * passes a temp folder and the selected remote names to FileDrop. The grid binds through a view
 * over _files sorted by remote name. FilesChanged fires after adds and row deletions, and IsDirty
 * reports any row not in Leave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Equin.ApplicationFramework;
using SelvaVex.Director.Client.CustomControls;


namespace SelvaVex.Director.Client.FileServices {
    public class FileControl : UserControl {
        private readonly BindingList<RemoteFile> _files;
        private TransferDataObject _transfer;
        private bool _uploadDisabled;
        /// <summary>
        /// When this is null, Ctrl+C falls back to the default handling and dragging rows out does
        /// nothing.
        /// </summary>
        internal Action<string,IEnumerable<string>> FileDrop;
        private IContainer components;
        private BindingSource _bs;
        private DgvRemoteFile _dgvFile;
        private DataGridViewTextBoxColumn _columnRemote;
        private DataGridViewTextBoxColumn _columnRemoteSize;
        private DataGridViewTextBoxColumn _columnRemoteDate;
        private DataGridViewImageColumn _columnMode;
        private DataGridViewTextBoxColumn _columnLocal;
        private DataGridViewTextBoxColumn _columnLocalSize;
        private DataGridViewTextBoxColumn _columnLocalDate;

        public FileControl() {
            InitializeComponent();
            // The row-deleting handler turns these events off briefly while it removes an added
            // file.
            _files = new BindingList<RemoteFile> { RaiseListChangedEvents = true };
            _dgvFile.RowTemplate.Height = 20;
            _dgvFile.DefaultCellStyle = new DataGridViewCellStyle(_dgvFile.DefaultCellStyle) {
                BackColor = SystemColors.Control,
                SelectionBackColor = SystemColors.ControlDark,
                SelectionForeColor = _dgvFile.DefaultCellStyle.ForeColor
            };
            _columnRemoteSize.DefaultCellStyle = _columnLocalSize.DefaultCellStyle
                = new DataGridViewCellStyle(_dgvFile.DefaultCellStyle) { Alignment = DataGridViewContentAlignment.MiddleRight };
            _columnRemoteDate.DefaultCellStyle = _columnLocalDate.DefaultCellStyle
                = new DataGridViewCellStyle(_dgvFile.DefaultCellStyle) { Format = "yyyy-MM-dd HH:mm" };
            // Wrapping _files in a BindingListView means grid rows hold ObjectView<RemoteFile>,
            // which is why the handlers unwrap DataBoundItem.
            _bs.DataSource = new BindingListView<RemoteFile>(_files);
            _bs.Sort = nameof(RemoteFile.RemoteFileName) + " ASC";
            if(!DesignMode) {
                _dgvFile.UserDeletingRow += _DgvFileOnUserDeletingRow;
                _dgvFile.QueryContinueDrag += _DgvFileOnQueryContinueDrag;
                _dgvFile.DragStart += _DgvFileDragStart;
                _dgvFile.AllowDrop = true;
                _dgvFile.DragEnter += _DgvFileOnDragEnter;
                _dgvFile.DragDrop += _DgvFileOnDragDrop;
                //Paste from clipboard:
                KeyDown += _KeyDown;
            }
        }

        internal event Action FilesChanged;


        public IEnumerable<RemoteFile> Files => _files;

        public bool IsDirty => _files.Any(f => f.Mode != FileMode.Leave);

        public bool UploadDisabled {
            get {
                return _uploadDisabled;
            }
            set {
                // Besides stopping row deletion, the flag is checked by paste, drag-enter and
                // _AddFiles.
                _dgvFile.AllowUserToDeleteRows = !value;
                _uploadDisabled = value;
            }
        }

        /// <summary>
        /// Any earlier rows are discarded; passing null leaves the list empty.
        /// </summary>
        public void Initialize(IEnumerable<RemoteFile> remoteFiles = null) {
            _files.Clear();
            if(remoteFiles != null)
                foreach(var f in remoteFiles)
                    _files.Add(f);
        }

        /// <summary>
        /// Marks every row as Leave but keeps its local data, and Invalidate repaints the mode
        /// images.
        /// </summary>
        public void Reset() {
            foreach(var f in _files)
                f.Mode = FileMode.Leave;
            _dgvFile.Invalidate();
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData) {
            if(keyData == (Keys.V | Keys.Control)) {
                if(_uploadDisabled) return base.ProcessCmdKey(ref msg, keyData);
                IDataObject clipboard = Clipboard.GetDataObject();
                if(clipboard.GetDataPresent(DataFormats.FileDrop)) {
                    var files = (string[])clipboard.GetData(DataFormats.FileDrop);
                    _AddFiles(files.Select(f => new System.IO.FileInfo(f)));
                }
                return true; //Disables ctrl-V entirely even if there is nothing in the clipboard on which to act
            }
            if(keyData == (Keys.C | Keys.Control)) {
                if(FileDrop == null)
                    return base.ProcessCmdKey(ref msg, keyData);
                // Rows in Add mode are left out because they hold only a local file.
                var files = _dgvFile.SelectedRows.Cast<DataGridViewRow>()
                    .Select(r => (r.DataBoundItem as ObjectView<RemoteFile>).Object)
                    .Where(vm => FileMode.Add != vm.Mode)
                    .Select(vm => vm.RemoteFileName).ToArray();
                // The callback captures this array, so the copied names are fixed at the moment
                // Ctrl+C is pressed.
                TransferDataObject dataObject = TransferDataObject.Instantiate(files, tmpFolder => FileDrop(tmpFolder, files));
                Clipboard.SetDataObject(dataObject);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void _AddFiles(IEnumerable<System.IO.FileInfo> files) {
            if(_uploadDisabled) return;
            bool rowsChanged = false;
            foreach(var file in files) {
                // Matching is case-insensitive, so dropping "Data.CSV" refreshes an existing
                // "data.csv" row instead of adding a new one.
                var match = _files.FirstOrDefault(f => string.Equals(f.RemoteFileName, file.Name, StringComparison.OrdinalIgnoreCase));
                // Converts bytes to KB as a decimal; 1,536 bytes becomes 1.5.
                decimal size = (decimal)file.Length / 1024;
                if(match == null) {
                    _files.Add(new RemoteFile {
                        RemoteFileName = file.Name,
                        LocalFileName = file.FullName,
                        LocalKB = size,
                        LocalDate = file.LastWriteTime,
                        Mode = FileMode.Add
                    });
                } else {
                    // Changes made to an existing row in place trigger the Invalidate below so
                    // that the grid repaints.
                    rowsChanged = true;
                    match.LocalFileName = file.FullName;
                    match.LocalKB = size;
                    match.LocalDate = file.LastWriteTime;
                    // A row in Add or Update mode keeps its mode; only Leave or Delete becomes
                    // Update.
                    if(match.Mode == FileMode.Leave || match.Mode == FileMode.Delete)
                        match.Mode = FileMode.Update; //If item is removed replace; do not set update on add
                }
            }
            if(rowsChanged) _dgvFile.Invalidate();
            FilesChanged?.Invoke();
        }

        private void _DgvFileOnQueryContinueDrag(object sender, QueryContinueDragEventArgs e) {
            if(e.EscapePressed) {
                e.Action = DragAction.Cancel;
            } else if(e.KeyState == 0) {
                _transfer.Dragging = false;
                e.Action = DragAction.Drop;
            } else
                e.Action = DragAction.Continue;
        }

        /// <summary>
        /// DoDragDrop blocks until the drag ends, so Cleanup runs only after the drop or cancel,
        /// and _transfer is set back to null after it.
        /// </summary>
        private async void _DgvFileDragStart() {
            if(FileDrop == null) return;
            try {
                var files = _dgvFile.SelectedRows.Cast<DataGridViewRow>()
                .Select(r => (r.DataBoundItem as ObjectView<RemoteFile>).Object)
                .Where(vm => FileMode.Add != vm.Mode)
                .Select(vm => vm.RemoteFileName).ToArray();
                _transfer = TransferDataObject.Instantiate(files, tmpFolder => FileDrop(tmpFolder, files));
                _transfer.Dragging = true;
                _dgvFile.DoDragDrop(_transfer, DragDropEffects.Copy);
                await _transfer.Cleanup();
                _transfer = null;
            } catch(Exception exception) {
                ExceptionMessage.Display(exception,"Error during drag/drop");
            }
        }

        /// <summary>
        /// Leave becomes Delete, and Update or Delete go back to Leave with the local data cleared.
        /// Only the row of an added file is removed, along with the file.
        /// </summary>
        private void _DgvFileOnUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e) {
            var vm = (e.Row.DataBoundItem as ObjectView<RemoteFile>).Object;
            switch(vm.Mode) {
                case FileMode.Leave: //change to delete: mark row, cancel delete
                    vm.Mode = FileMode.Delete; 
                    e.Cancel = true;
                    break;
                case FileMode.Add: //undo add / remove file
                    // The grid then removes the row from the view. The list raises no change
                    // here, so the view is not rebuilt under the other selected rows.
                    _files.RaiseListChangedEvents = false;
                    _files.Remove(vm);
                    _files.RaiseListChangedEvents = true;
                    break;
                case FileMode.Update:
                case FileMode.Delete: //undo delete
                    vm.Mode = FileMode.Leave; //undo upload/replacement
                    (vm.LocalFileName, vm.LocalKB, vm.LocalDate) = (null, null, null);
                    e.Cancel = true;
                    break;
            }
            // A cancelled deletion keeps the row, so it is repainted to show its new mode image.
            if(e.Cancel) _dgvFile.InvalidateRow(e.Row.Index);
            FilesChanged?.Invoke();
        }

        private void _KeyDown(object sender, KeyEventArgs e) {
            if(e.Control && e.KeyCode == Keys.V) {
                IDataObject source = Clipboard.GetDataObject();
                // A clipboard that holds this control's own TransferDataObject is ignored, so
                // copying rows and pasting them back adds nothing.
                if(source is TransferDataObject) return;
                if(source.GetDataPresent(DataFormats.FileDrop)) {
                    var files = (string[])source.GetData(DataFormats.FileDrop);
                    _AddFiles(files.Select(f => new System.IO.FileInfo(f)));
                }
            }
        }

        private void _DgvFileOnDragDrop(object sender, DragEventArgs e) {
            // No upload check is made here because _AddFiles returns early when uploads are
            // disabled.
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            _AddFiles(files.Select(f => new System.IO.FileInfo(f)));
        }

        private void _DgvFileOnDragEnter(object sender, DragEventArgs e) {
            // Data dragged out of this control gets no effect set, so it cannot be dropped back
            // onto the grid.
            if(e.Data is TransferDataObject) return;
            if(_uploadDisabled) return;
            if(e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this._dgvFile = new DgvRemoteFile();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._columnRemote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnRemoteSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnRemoteDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnMode = new System.Windows.Forms.DataGridViewImageColumn();
            this._columnLocal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnLocalSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnLocalDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._dgvFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvFile
            // 
            this._dgvFile.AllowUserToAddRows = false;
            this._dgvFile.AllowUserToResizeColumns = false;
            this._dgvFile.AllowUserToResizeRows = false;
            this._dgvFile.AutoGenerateColumns = false;
            this._dgvFile.BackgroundColor = System.Drawing.SystemColors.Control;
            this._dgvFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._dgvFile.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this._dgvFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvFile.ColumnHeadersVisible = false;
            this._dgvFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnRemote,
            this._columnRemoteSize,
            this._columnRemoteDate,
            this._columnMode,
            this._columnLocal,
            this._columnLocalSize,
            this._columnLocalDate});
            this._dgvFile.DataSource = this._bs;
            this._dgvFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvFile.Location = new System.Drawing.Point(0, 0);
            this._dgvFile.Name = "_dgvFile";
            this._dgvFile.ReadOnly = true;
            this._dgvFile.RowHeadersVisible = false;
            this._dgvFile.RowHeadersWidth = 51;
            this._dgvFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvFile.Size = new System.Drawing.Size(669, 390);
            this._dgvFile.TabIndex = 4;
            // 
            // _bs
            // 
            this._bs.DataSource = typeof(RemoteFile);
            // 
            // _columnRemote
            // 
            this._columnRemote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnRemote.DataPropertyName = "RemoteFileName";
            this._columnRemote.HeaderText = "RemoteFileName";
            this._columnRemote.MinimumWidth = 200;
            this._columnRemote.Name = "_columnRemote";
            this._columnRemote.ReadOnly = true;
            this._columnRemote.Width = 200;
            // 
            // _columnRemoteSize
            // 
            this._columnRemoteSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnRemoteSize.DataPropertyName = "RemoteSize";
            this._columnRemoteSize.HeaderText = "RemoteSize";
            this._columnRemoteSize.MinimumWidth = 60;
            this._columnRemoteSize.Name = "_columnRemoteSize";
            this._columnRemoteSize.ReadOnly = true;
            this._columnRemoteSize.Width = 60;
            // 
            // _columnRemoteDate
            // 
            this._columnRemoteDate.DataPropertyName = "RemoteDate";
            this._columnRemoteDate.HeaderText = "RemoteDate";
            this._columnRemoteDate.MinimumWidth = 100;
            this._columnRemoteDate.Name = "_columnRemoteDate";
            this._columnRemoteDate.ReadOnly = true;
            this._columnRemoteDate.Width = 125;
            // 
            // _columnMode
            // 
            this._columnMode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnMode.DataPropertyName = "Image";
            this._columnMode.HeaderText = "Image";
            this._columnMode.MinimumWidth = 6;
            this._columnMode.Name = "_columnMode";
            this._columnMode.ReadOnly = true;
            this._columnMode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._columnMode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this._columnMode.Width = 6;
            // 
            // _columnLocal
            // 
            this._columnLocal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnLocal.DataPropertyName = "LocalFileName";
            this._columnLocal.HeaderText = "LocalFileName";
            this._columnLocal.MinimumWidth = 6;
            this._columnLocal.Name = "_columnLocal";
            this._columnLocal.ReadOnly = true;
            // 
            // _columnLocalSize
            // 
            this._columnLocalSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnLocalSize.DataPropertyName = "LocalSize";
            this._columnLocalSize.HeaderText = "LocalSize";
            this._columnLocalSize.MinimumWidth = 60;
            this._columnLocalSize.Name = "_columnLocalSize";
            this._columnLocalSize.ReadOnly = true;
            this._columnLocalSize.Width = 60;
            // 
            // _columnLocalDate
            // 
            this._columnLocalDate.DataPropertyName = "LocalDate";
            this._columnLocalDate.HeaderText = "LocalDate";
            this._columnLocalDate.MinimumWidth = 100;
            this._columnLocalDate.Name = "_columnLocalDate";
            this._columnLocalDate.ReadOnly = true;
            this._columnLocalDate.Width = 125;
            // 
            // FileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._dgvFile);
            this.Name = "FileControl";
            this.Size = new System.Drawing.Size(669, 390);
            ((System.ComponentModel.ISupportInitialize)(this._dgvFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
