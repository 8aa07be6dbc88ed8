/*
 * Shows the remote folder tree of one track folder, lets the user mark folders for deletion with
 * the Delete key, and lists the files of the selected folder so they can be dragged out for
 * download. On Load the XML folder tree becomes tree nodes, and selecting a node fetches that
 * folder's file list on a worker task. Each node's mark lives only in its StateImageKey ("leave"
 * or "delete"). _GetDeleteFolders walks the tree to collect the marked nodes. The Update button
 * submits a single "Delete" job with their full paths and then removes those nodes. Drops from the
 * file list or the tree open a DownloadProgressDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Properties;

namespace SelvaVex.Director.Client.FileServices
{
    public class FileDownloadDialog : Form
    {
        private readonly Model.Track _track;
        private readonly MigTrackFolder _folder;
        /// <summary>
        /// Full path of the node selected most recently. It names the subfolder for file downloads
        /// and lets a late file-list reply be discarded.
        /// </summary>
        private string _subFolder;
        /// <summary>
        /// A new source is made on each Update click. While _running is true, Cancel asks to cancel
        /// this token instead of closing the dialog.
        /// </summary>
        private CancellationTokenSource _cts;
        private bool _running;
        private IContainer components;
        private Label _lblInfo;
        private CheckBox _cbDebug;
        private Button _btCancel;
        private Button _btUpload;
        private FileControl _fileControl;
        private FolderTreeView _tvFolder;

        public FileDownloadDialog(Model.Track track, MigTrackFolder folder)
        {
            InitializeComponent();
            _track = track;
            _folder = folder;
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            // Files can only be dragged out of this dialog; uploading through the file control is
            // switched off.
            this._fileControl.UploadDisabled = true;
            _fileControl.FileDrop += this._DownloadFileDrop;
            // The state image keys "leave" and "delete" record each node's pending action, and
            // every other method here compares against these two keys.
            _tvFolder.StateImageList = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit
            };
            _tvFolder.StateImageList.Images.Add("leave", Resources.Leave);
            _tvFolder.StateImageList.Images.Add("delete", Resources.Delete);
            _tvFolder.KeyDown += this._TvFolderOnKeyDown;
            _tvFolder.FolderDrop += this._TvFolderOnFolderDrop;
            this.Load += (sender, e) =>
            {
                try
                {
                    var folderRoot = track.GetFolderTree(folder);
                    // The sort key splits the name on spaces and pads each integer part to seven
                    // digits, so text order matches number order. For example, "Run 9" becomes
                    // "Run 0000009" and sorts below "Run 0000010", which puts "Run 10" first when
                    // sorted descending. Only top-level folders are sorted this way.
                    var folders = folderRoot.Elements().OrderByDescending(f => 
                        string.Join(" ",f.Attribute("name").Value.Split(' ').Select(c=>int.TryParse(c,out var number) ? number.ToString("D7"):c)));
                    AddFolderNodes(_tvFolder.Nodes, folders);
                    // Plus/minus glyphs appear only if at least one top-level node has children.
                    _tvFolder.ShowPlusMinus = _tvFolder.Nodes.Cast<TreeNode>().Any(n => 0 < n.Nodes.Count);
                    _tvFolder.AfterSelect += _TvFolderOnAfterSelect;
                }
                catch (Exception ex)
                {
                    CustomControls.Message.Show(ex);
                    // If loading fails, Update stays disabled because no tree exists to mark.
                    _btUpload.Enabled = false;
                }
            };
            _btUpload.Enabled = false;
            _btUpload.Click += this._BtUploadOnClick;
            _btCancel.Click += this._BtCancelOnClick;
        }

        private void _TvFolderOnFolderDrop(string tmpFolder, string folder)
        {
            // A folder drop downloads a whole folder by name, so no file list is passed (null).
            using (var dlg = new DownloadProgressDialog(_track, _folder, folder, tmpFolder, null))
            {
                dlg.TopMost = true;
                dlg.ShowDialog();
            }
        }

        private void _TvFolderOnKeyDown(object sender, KeyEventArgs e)
        {
            // Delete toggles the selected node between "leave" and "delete". Marking always
            // enables Update, while unmarking recounts the whole tree because other nodes may
            // still be marked.
            if (Keys.Delete == e.KeyCode && _tvFolder.SelectedNode != null)
            {
                if (string.Equals("leave", _tvFolder.SelectedNode.StateImageKey, StringComparison.OrdinalIgnoreCase))
                {
                    _tvFolder.SelectedNode.StateImageKey = "delete";
                    _btUpload.Enabled = true;
                }
                else
                {
                    _tvFolder.SelectedNode.StateImageKey = "leave";
                    _btUpload.Enabled = _GetDeleteFolders().Any();
                }
            }
        }

        private async void _TvFolderOnAfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // FullPath joins node texts from the root, so nested folders are named by their
                // whole path.
                var folder = new RemoteFolder {RemoteFolderName = e.Node.FullPath};
                _subFolder = folder.RemoteFolderName;
                // Only GetFolderContent runs on the worker task. The Select is lazy, so sizes and
                // dates are parsed when Initialize enumerates the result back on the UI thread
                // (ConfigureAwait(true)).
                var content = await Task.Factory.StartNew(() => _track.GetFolderContent(_folder,folder.RemoteFolderName)
                    .Elements("File")
                    .Select(el =>
                    {
                        // A missing or non-integer size counts as 0. The value is divided by 1024
                        // into RemoteKB; for example, 3072 gives 3.
                        if (!int.TryParse(el.Attribute("size")?.Value, out var kb))
                        {
                            kb = 0;
                        }
                        return new RemoteFile
                        {
                            RemoteFileName = el.Value,
                            RemoteKB = kb / (decimal) 1024,
                            RemoteDate = DateTime.Parse(el.Attribute("date").Value)
                        };
                    }), TaskCreationOptions.LongRunning)
                    .ConfigureAwait(true);
                // A reply for a folder no longer selected is dropped.
                if (_subFolder == folder.RemoteFolderName)
                {
                    _fileControl.Initialize(content);
                }
            }
            catch (Exception ex)
            {
                CustomControls.Message.Show(ex);
            }
        }

        private void _BtCancelOnClick(object sender, EventArgs e)
        {
            if (_running)
            {
                if (Confirmation.Ask("Cancel file services?"))
                {
                    // The token is only handed to Task.Factory.StartNew, so cancelling stops
                    // JobSubmit only if it has not started yet.
                    _cts?.Cancel();
                }
            }
            else
            {
                Close();
            }
        }

        private async void _BtUploadOnClick(object sender, EventArgs e)
        {
            // Clicking with no marked folders does nothing.
            if (_GetDeleteFolders().Any())
            {
                _cts = new CancellationTokenSource();
                _running = true;
                _btUpload.Enabled = false;
                _fileControl.Enabled = false;
                try
                {
                    await _RunUpdate(_cts.Token);
                    // Marked nodes are removed only after a successful submit. After a cancel or
                    // an error they stay marked, and the finally block re-enables Update.
                    _ClearDeletedFolders();
                    _tvFolder.ShowPlusMinus = _tvFolder.Nodes.Cast<TreeNode>().Any(n => 0 < n.Nodes.Count);
                    _btUpload.Enabled = false;
                    _DisplayMessage("File services job submitted");
                }
                catch (OperationCanceledException)
                {
                    _DisplayMessage("Cancelled");
                }
                catch (Exception ex)
                {
                    _DisplayMessage(ex.Message, true);
                }
                finally
                {
                    _running = false;
                    _btUpload.Enabled = _GetDeleteFolders().Any();
                    _fileControl.Enabled = true;
                }
            }
        }

        private async Task _RunUpdate(CancellationToken ct)
        {
            // ToList runs the lazy tree walk here, on the UI thread, before the job parameters go
            // to the worker.
            var list = _GetDeleteFolders().Select(vm => vm.RemoteFolderName).ToList();
            var prm = new SelvaVex.Director.JobParameters.FileServices
            {
                Action = "Delete",
                Folder = _folder,
                DeleteList = list
            };
            await Task.Factory.StartNew(() => _track.JobSubmit(prm, "Delete", _cbDebug.Checked), ct);
        }

        private void _ClearDeletedFolders()
        {
            // Walks the tree depth-first with an explicit stack. Marked nodes are removed before
            // the walk descends, so their subtrees go with them and are never visited.
            var workStack = new Stack<TreeNodeCollection>();
            workStack.Push(_tvFolder.Nodes);
            while (0 < workStack.Count)
            {
                var nc = workStack.Pop();
                // The list is copied first because a TreeNodeCollection cannot be changed while it
                // is being enumerated.
                foreach (var dead in nc.Cast<TreeNode>().Where(n => string.Equals("delete", n.StateImageKey, StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    nc.Remove(dead);
                }
                foreach (var child in nc.Cast<TreeNode>())
                {
                    workStack.Push(child.Nodes);
                }
            }
        }

        /// <summary>
        /// This is a lazy iterator that is re-run on every call. It yields each marked node and
        /// still descends into it, so a marked folder and its marked descendants are both listed.
        /// </summary>
        private IEnumerable<RemoteFolder> _GetDeleteFolders()
        {
            var workStack = new Stack<TreeNodeCollection>();
            workStack.Push(_tvFolder.Nodes);
            while (0 < workStack.Count)
            {
                var nc = workStack.Pop();
                foreach (var node in nc.Cast<TreeNode>())
                {
                    if (string.Equals("delete", node.StateImageKey, StringComparison.OrdinalIgnoreCase))
                    {
                        yield return new RemoteFolder
                        {
                            Mode = FileMode.Delete,
                            RemoteFolderName = node.FullPath
                        };
                    }
                    workStack.Push(node.Nodes);
                }
            }
        }

        private void _DownloadFileDrop(string tmpFolder, IEnumerable<string> remoteFiles)
        {
            // Dropped files are downloaded from the selected subfolder. _subFolder is null until a
            // node has been selected.
            using (var dlg = new DownloadProgressDialog(_track, _folder, _subFolder, tmpFolder, remoteFiles))
            {
                dlg.TopMost = true;
                dlg.ShowDialog();
            }
        }

        private void _DisplayMessage(string msg, bool warning = false)
        {
            // Invoke runs the update on the UI thread and waits for it to finish.
            this.Invoke(new Action(() =>
            {
                if (warning)
                {
                    _lblInfo.ForeColor = Color.Red;
                }
                else
                {
                    // Restores the label's ambient color after an earlier warning turned it red.
                    _lblInfo.ResetForeColor();
                }
                _lblInfo.Text = msg;
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _lblInfo = new Label();
            _cbDebug = new CheckBox();
            _btCancel = new Button();
            _btUpload = new Button();
            _tvFolder = new FolderTreeView();
            _fileControl = new FileControl();
            SuspendLayout();
            // 
            // _lblInfo
            // 
            _lblInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _lblInfo.AutoSize = true;
            _lblInfo.BackColor = Color.Transparent;
            _lblInfo.Location = new Point(9, 422);
            _lblInfo.Name = "_lblInfo";
            _lblInfo.Size = new Size(282, 13);
            _lblInfo.TabIndex = 6;
            _lblInfo.Text = "Drag or copy (ctrl-c) files to download, DEL to delete folder";
            // 
            // _cbDebug
            // 
            _cbDebug.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _cbDebug.AutoSize = true;
            _cbDebug.Location = new Point(483, 421);
            _cbDebug.Name = "_cbDebug";
            _cbDebug.Size = new Size(96, 17);
            _cbDebug.TabIndex = 12;
            _cbDebug.Text = "Wait for debug";
            _cbDebug.UseVisualStyleBackColor = true;
            // 
            // _btCancel
            // 
            _btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btCancel.DialogResult = DialogResult.None;
            _btCancel.Location = new Point(666, 417);
            _btCancel.Name = "_btCancel";
            _btCancel.Size = new Size(75, 23);
            _btCancel.TabIndex = 10;
            _btCancel.Text = "Cancel";
            _btCancel.UseVisualStyleBackColor = true;
            // 
            // _btUpload
            // 
            _btUpload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btUpload.Location = new Point(585, 417);
            _btUpload.Name = "_btUpload";
            _btUpload.Size = new Size(75, 23);
            _btUpload.TabIndex = 9;
            _btUpload.Text = "Update";
            _btUpload.UseVisualStyleBackColor = true;
            // 
            // _tvFolder
            // 
            _tvFolder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            _tvFolder.BackColor = SystemColors.Control;
            _tvFolder.BorderStyle = BorderStyle.FixedSingle;
            _tvFolder.Location = new Point(12, 12);
            _tvFolder.Name = "_tvFolder";
            _tvFolder.ShowLines = false;
            _tvFolder.Size = new Size(223, 393);
            _tvFolder.TabIndex = 14;
            // 
            // _fileControl
            // 
            _fileControl.AllowDrop = true;
            _fileControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _fileControl.BorderStyle = BorderStyle.FixedSingle;
            _fileControl.Location = new Point(245, 12);
            _fileControl.Name = "_fileControl";
            _fileControl.Size = new Size(497, 393);
            _fileControl.TabIndex = 13;
            _fileControl.UploadDisabled = false;
            // 
            // FileDownloadDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(754, 450);
            Controls.Add(_tvFolder);
            Controls.Add(_fileControl);
            Controls.Add(_cbDebug);
            Controls.Add(_btCancel);
            Controls.Add(_btUpload);
            Controls.Add(_lblInfo);
            Name = "FileDownloadDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FileDownloadDialog";
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Recursive: every child element becomes a child node in document order, starting as
        /// "leave". Only the top level is sorted by the caller. A missing name attribute is shown
        /// as "(name missing)".
        /// </summary>
        internal static void AddFolderNodes(TreeNodeCollection nodes, IEnumerable<XElement> folders)
        {
            foreach (var folder in folders)
            {
                var node = new TreeNode
                {
                    Text = folder.Attribute("name")?.Value ?? "(name missing)",
                    StateImageKey = "leave"
                };
                nodes.Add(node);
                AddFolderNodes(node.Nodes, folder.Elements());
            }
        }
    }
}
