/*
 * Lists the files of one remote track folder, or one of its subfolders, and submits an "Update"
 * job built from the user's edits in the file control. On Load the folder content XML is turned
 * into RemoteFile entries, and edits make the control dirty, which enables Update. Update runs in
 * a fixed order: files marked Add or Update are zipped into a temporary archive, the archive is
 * uploaded with PutAsync while the progress bar follows the bytes sent, then the upload's returned
 * name and the files marked Delete form the job. One token is checked between these steps. When a
 * run ends, Cancel becomes a Close button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.FileServices
{
    public class FileUploadDialog : Form
    {
        private readonly Model.Track _track;
        private readonly MigTrackFolder _folder;
        /// <summary>
        /// Null means the folder root; the job receives an empty string instead.
        /// </summary>
        private readonly string _subFolder;
        private CancellationTokenSource _cts;
        private bool _running;
        private IContainer components;
        private FileControl _fileControl;
        private Button _btCancel;
        private Button _btUpload;
        private Label _lblInfo;
        private ProgressBar _pb;
        private CheckBox _cbDebug;

        public FileUploadDialog(Model.Track track, MigTrackFolder folder, string subFolder = null)
        {
            InitializeComponent();
            _track = track;
            _folder = folder;
            _subFolder = subFolder;
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            _pb.Visible = false;
            // Update is enabled only while the file control holds unsaved edits.
            _fileControl.FilesChanged += () => _btUpload.Enabled = _fileControl.IsDirty;
            _fileControl.FileDrop += this._DownloadFileDrop;
            Load += (sender, e) =>
            {
                try
                {
                    // Runs synchronously in Load. The Select is lazy, so each entry is parsed when
                    // Initialize enumerates it. A missing or non-integer size counts as 0 before
                    // the division by 1024.
                    var content = _track.GetFolderContent(_folder,subFolder)
                        .Elements("File")
                        .Select(el =>
                        {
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
                        });
                    _fileControl.Initialize(content);
                }
                catch (Exception ex)
                {
                    CustomControls.Message.Show(ex);
                    _btUpload.Enabled = false;
                }
            };
            _btUpload.Enabled = false;
            _btUpload.Click += this._BtUploadOnClick;
            _btCancel.Click += this._BtCancelOnClick;
        }

        private void _BtCancelOnClick(object sender, EventArgs e)
        {
            if (_running)
            {
                if (Confirmation.Ask("Cancel file services?"))
                {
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
            // Does nothing if the file list has not changed.
            if (_fileControl.IsDirty)
            {
                _cts = new CancellationTokenSource();
                _running = true;
                // While the job runs, Cancel only asks; its preset result would close the dialog.
                _btCancel.DialogResult = DialogResult.None;
                _btUpload.Enabled = false;
                _fileControl.Enabled = false;
                _pb.Visible = true;
                _pb.Style = ProgressBarStyle.Continuous;
                try
                {
                    await _RunUpload(_cts.Token);
                    // Setting DialogResult ends a modal ShowDialog. The 100 ms await then yields
                    // to the message loop before the message box appears.
                    DialogResult = DialogResult.OK;
                    await Task.Delay(100);
                    CustomControls.Message.Show("File service job submitted");
                }
                catch (OperationCanceledException)
                {
                    _DisplayMessage("Cancelled");
                }
                catch (Exception ex)
                {
                    CustomControls.Message.Show(ex);
                }
                finally
                {
                    _running = false;
                    // After any outcome (success, cancel or error) the ask-to-cancel handler is
                    // removed, and the button closes the dialog through DialogResult.Cancel.
                    _btCancel.Click -= this._BtCancelOnClick;
                    _btCancel.Text = "Close";
                    _btCancel.DialogResult = DialogResult.Cancel;
                    _pb.Visible = false;
                }
            }
        }

        private async Task _RunUpload(CancellationToken ct)
        {
            // create zip file with new files
            var zipFile = await _ZipFiles(ct);
            ct.ThrowIfCancellationRequested();

            // If nothing was added or updated, no archive is made and ZipFile is empty, so the job
            // only deletes.
            var doneFile = zipFile == null ? string.Empty : await _Transfer(zipFile,ct);
            ct.ThrowIfCancellationRequested();

            var prm = new SelvaVex.Director.JobParameters.FileServices
            {
                Action = "Update",
                Folder = _folder,
                SubFolder = _subFolder ?? string.Empty,
                ZipFile = doneFile,
                DeleteList = _fileControl.Files.Where(f => FileMode.Delete == f.Mode).Select(f => f.RemoteFileName)
                    .ToList()
            };
            _track.JobSubmit(prm, "Update", _cbDebug.Checked);
        }

        private async Task<string> _Transfer(string zipFile, CancellationToken ct)
        {
            _DisplayMessage("Transferring");
            // The ProgressBar holds only int values, so a larger file length is scaled down. For
            // example, 6,442,450,941 bytes (3 × int.MaxValue) gives factor 3 and Maximum
            // int.MaxValue. Every offset is divided by the same factor.
            var factor = 1d;

            // Invoke waits for the delegate to finish, so factor is already set before PutAsync
            // starts reporting progress.
            this.Invoke(new Action(() =>
            {
                var fi = new FileInfo(zipFile);
                _pb.Value = 0;
                if (int.MaxValue < fi.Length) factor = fi.Length / (double)int.MaxValue;
                _pb.Maximum = (int)(fi.Length / factor);
            }));

            try
            {
                return await _track.Domain.GetFileTransfer().PutAsync(
                    zipFile,
                    offset =>
                    {
                        this.Invoke(new Action(() =>
                        {
                            _pb.Value = (int)(offset/factor);
                        }));
                    },
                    ct);
            }
            finally
            {
                if (File.Exists(zipFile)) // always cleanup zip file, no matter what is came out of the call
                {
                    File.Delete(zipFile);
                }
            }
        }

        private async Task<string> _ZipFiles(CancellationToken ct)
        {
            // Only Add and Update entries go into the archive; Delete entries go into DeleteList
            // instead.
            var files = _fileControl.Files.Where(f => FileMode.Add == f.Mode || FileMode.Update == f.Mode).ToList();
            if (0 < files.Count)
            {
                this.Invoke(new Action(() =>
                {
                    _pb.Value = 0;
                    // Progress counts LocalKB/1024 per file, truncated. A 500 KB file adds 0 and a
                    // 3000 KB file adds 2, so small files do not move the bar.
                    _pb.Maximum = files.Sum(f => (int) (f.LocalKB / 1024 ?? 0));
                }));
                var zipFolder = Path.Combine(Path.GetTempPath(), "SelvaVex", "FileServices");
                if (!Directory.Exists(zipFolder))
                {
                    Directory.CreateDirectory(zipFolder);
                }
                // A GUID file name keeps archives from separate runs apart inside the shared temp
                // folder.
                var zipFile = Path.Combine(zipFolder, $"{Guid.NewGuid():D}.zip");
                // Disposing the archive writes its directory. This happens before the path is
                // returned and uploaded. Entries are stored flat, by file name only.
                using (var zf = new ZipArchive(File.OpenWrite(zipFile), ZipArchiveMode.Create))
                {
                    foreach (var vm in files)
                    {
                        // Cancellation is checked before each file and again inside CopyToAsync.
                        ct.ThrowIfCancellationRequested();
                        var fileName = Path.GetFileName(vm.LocalFileName);
                        this.Invoke(new Action(() =>
                        {
                            var kb = vm.LocalKB ?? 0;
                            var format = kb < 1 ? "N2" : "N0";
                            _lblInfo.Text = "Zipping " + fileName + " - " + kb.ToString(format) + " KB";
                        }));
                        using (var zipEntry = zf.CreateEntry(fileName).Open())
                        using (var file = File.OpenRead(vm.LocalFileName))
                        {
                            // ConfigureAwait(true) resumes on the UI thread for the label and
                            // progress updates that follow.
                            await file.CopyToAsync(zipEntry, 81920, ct).ConfigureAwait(true);
                        }

                        this.Invoke(new Action(() =>
                        {
                            _pb.Value += (int) ((vm.LocalKB ?? 0) / 1024);
                        }));
                    }
                }
                return zipFile;
            }
            return null;
        }

        private void _DownloadFileDrop(string tmpFolder, IEnumerable<string> remoteFiles)
        {
            // _subFolder is fixed at construction, so downloads always come from the folder this
            // dialog was opened on.
            using (var dlg = new DownloadProgressDialog(_track, _folder, _subFolder, tmpFolder, remoteFiles))
            {
                dlg.TopMost = true;
                dlg.ShowDialog();
            }
        }

        private void _DisplayMessage(string msg, bool warning = false)
        {
            this.Invoke(new Action(() =>
            {
                if (warning)
                {
                    _lblInfo.ForeColor = Color.Red;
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
            _btCancel = new Button();
            _btUpload = new Button();
            _lblInfo = new Label();
            _pb = new ProgressBar();
            _cbDebug = new CheckBox();
            _fileControl = new FileControl();
            SuspendLayout();
            // 
            // _btCancel
            // 
            _btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btCancel.DialogResult = DialogResult.Cancel;
            _btCancel.Location = new Point(906, 498);
            _btCancel.Name = "_btCancel";
            _btCancel.Size = new Size(75, 23);
            _btCancel.TabIndex = 5;
            _btCancel.Text = "Cancel";
            _btCancel.UseVisualStyleBackColor = true;
            // 
            // _btUpload
            // 
            _btUpload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btUpload.Location = new Point(825, 498);
            _btUpload.Name = "_btUpload";
            _btUpload.Size = new Size(75, 23);
            _btUpload.TabIndex = 4;
            _btUpload.Text = "Update";
            _btUpload.UseVisualStyleBackColor = true;
            // 
            // _lblInfo
            // 
            _lblInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _lblInfo.AutoSize = true;
            _lblInfo.BackColor = Color.Transparent;
            _lblInfo.Location = new Point(12, 486);
            _lblInfo.Name = "_lblInfo";
            _lblInfo.Size = new Size(350, 13);
            _lblInfo.TabIndex = 6;
            _lblInfo.Text = "Drop or paste (ctrl-v) files to upload, drag or copy (ctrl-c) files to download";
            // 
            // _pb
            // 
            _pb.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _pb.Location = new Point(12, 502);
            _pb.Name = "_pb";
            _pb.Size = new Size(705, 15);
            _pb.TabIndex = 7;
            // 
            // _cbDebug
            // 
            _cbDebug.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _cbDebug.AutoSize = true;
            _cbDebug.Location = new Point(723, 502);
            _cbDebug.Name = "_cbDebug";
            _cbDebug.Size = new Size(96, 17);
            _cbDebug.TabIndex = 8;
            _cbDebug.Text = "Wait for debug";
            _cbDebug.UseVisualStyleBackColor = true;
            // 
            // _fileControl
            // 
            _fileControl.AllowDrop = true;
            _fileControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _fileControl.BorderStyle = BorderStyle.FixedSingle;
            _fileControl.Location = new Point(12, 12);
            _fileControl.Name = "_fileControl";
            _fileControl.Size = new Size(969, 471);
            _fileControl.TabIndex = 0;
            _fileControl.UploadDisabled = false;
            // 
            // FileUploadDialog
            // 
            AcceptButton = _btUpload;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _btCancel;
            ClientSize = new Size(993, 533);
            Controls.Add(_cbDebug);
            Controls.Add(_lblInfo);
            Controls.Add(_pb);
            Controls.Add(_btCancel);
            Controls.Add(_btUpload);
            Controls.Add(_fileControl);
            Name = "FileUploadDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FileUploadDialog";
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
