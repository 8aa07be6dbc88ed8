/*
 * Shows a modal dialog that, once the form loads, asks the track for a zip of the requested remote
 * files, downloads that zip into the temp folder with a progress bar, and extracts it there when
 * specific files were requested. _Run chains the three steps in that order and shares one
 * CancellationTokenSource with the Cancel button. A cancellation or any exception stops the chain,
 * and the finally block turns the button into a Close button. Every control update goes through
 * the local Invoke helper so that it runs on the form's thread.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.FileServices {
    public class DownloadProgressDialog : Form {
        private readonly Model.Track _track;
        private readonly MigTrackFolder _folder;
        private readonly string _subFolder;
        private readonly string _tmpFolder;
        private readonly System.Collections.Generic.IEnumerable<string> _remoteFiles;
        private readonly CancellationTokenSource _cts;
        private System.ComponentModel.IContainer components;
        private Button _btCancel;
        private ProgressBar _pb;
        private Label _lblProgress;
        private Label _lblInfo;

        public DownloadProgressDialog(Model.Track track, MigTrackFolder folder, string subFolder, string tmpFolder
            , System.Collections.Generic.IEnumerable<string> remoteFiles = null) {
            InitializeComponent();
            _track = track;
            _folder = folder;
            _subFolder = subFolder;
            _tmpFolder = tmpFolder;
            // A null list means no specific files were named; that choice later decides the local
            // zip name and whether anything is extracted.
            _remoteFiles = remoteFiles ?? Enumerable.Empty<string>();
            _lblProgress.Visible = false;
            _lblInfo.Visible = false;
            _cts = new CancellationTokenSource();
            _btCancel.Click += BtCancelOnClick;
            // Work starts only when the form loads, so nothing happens until the dialog is shown.
            Load += _Run;
        }

        private void BtCancelOnClick(object sender, EventArgs e) {
            if(Confirmation.Ask("Cancel download?")) {
                _DisplayInfo("Cancelling");
                _cts.Cancel();
            }
        }

        /// <summary>
        /// DialogResult becomes OK only after all three steps succeed, which closes the dialog.
        /// After a cancel or an error the dialog stays open until the user presses Close.
        /// </summary>
        private async void _Run(object sender, EventArgs e) {
            CancellationToken ct = _cts.Token;
            try {
                var remoteZip = await _RequestRemoteZip(ct);
                var localZip = await _DownloadZip(remoteZip, ct);
                await _Unzip(localZip, ct);
                DialogResult = DialogResult.OK;
            } catch(OperationCanceledException) {
                _DisplayInfo("Cancelled");
            } catch(Exception exception) {
                CustomControls.Message.Show(exception);
            } finally {
                // Unhooking the confirmation handler stops Close from asking about cancelling, and
                // its Cancel result lets the button close the dialog.
                _btCancel.Click -= BtCancelOnClick;
                _btCancel.Text = "Close";
                _btCancel.DialogResult = DialogResult.Cancel;
            }
        }

        private async Task<string> _RequestRemoteZip(CancellationToken ct) {
            Invoke(() => {
                _pb.Style = ProgressBarStyle.Marquee;
            });
            _DisplayProgress("Zipping remote files");
            // The token only prevents the task from starting; ZipFiles itself receives no token.
            return await Task.Factory.StartNew(() => _track.ZipFiles(_folder, _subFolder, _remoteFiles), ct);
        }

        private async Task<string> _DownloadZip(string remoteZip, CancellationToken ct) {
            _DisplayProgress("Downloading zip file");
            // With no specific files, a sub folder of "a\b" gives "a.b.zip"; otherwise the remote
            // zip keeps its own name.
            string fileName = _remoteFiles.Any() ? Path.GetFileName(remoteZip) : string.Join(".", _subFolder.Split('\\')) + ".zip";
            string localFile = Path.Combine(_tmpFolder, fileName);
            var transfer = _track.Domain.GetFileTransfer();
            long size = await Task.Factory.StartNew(() => transfer.GetRemoteSize(remoteZip), ct);
            // ProgressBar values are ints, so larger sizes are scaled down. For example, a size of
            // 4,294,967,294 (2 × int.MaxValue) gives factor 2 and a Maximum of int.MaxValue, and
            // an offset of 1,000 is shown as 500.
            double factor = size > int.MaxValue ? (size * 1.0) / (int.MaxValue * 1.0) : 1;
            Invoke(() => {
                _pb.Style = ProgressBarStyle.Continuous;
                _pb.Value = 0;
                _pb.Maximum = (int)(size / factor);
            });
            // The transfer reports byte offsets, which are scaled by the same factor and
            // marshalled to the form's thread.
            Action<long> progress = offset => Invoke(() => _pb.Value = (int)(offset / factor));
            await transfer.GetAsync(localFile, remoteZip, true, progress, ct);
            return localFile;
        }

        private async Task _Unzip(string localZip, CancellationToken ct) {
            // Only a download of specific files is extracted; otherwise the downloaded zip itself
            // is the result left in the temp folder.
            if(_remoteFiles.Any()) {
                _DisplayProgress("Unzipping to temp folder");
                await Task.Factory.StartNew(()=>ZipFile.ExtractToDirectory(localZip, _tmpFolder), ct);
            }
        }

        private void _DisplayProgress(string msg) => Invoke(() => {
                _lblProgress.Visible = true;
                _lblProgress.Text = msg;
            });

        private void _DisplayInfo(string msg, bool warning = false) => Invoke(() => {
                if(warning)
                    _lblInfo.ForeColor = System.Drawing.Color.Red;
                _lblInfo.Visible = true;
                _lblInfo.Text = msg;
            });

        /// <summary>
        /// Runs the action directly when already on the form's thread. Otherwise it marshals the
        /// action through Control.Invoke and waits for it; the cast to Delegate selects the base
        /// overload instead of recursing into this method.
        /// </summary>
        private void Invoke(Action action) {
            if(InvokeRequired) Invoke((Delegate)action);
            else action();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._btCancel = new System.Windows.Forms.Button();
            this._pb = new System.Windows.Forms.ProgressBar();
            this._lblProgress = new System.Windows.Forms.Label();
            this._lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _btCancel
            // 
            this._btCancel.Location = new System.Drawing.Point(302, 54);
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size(75, 23);
            this._btCancel.TabIndex = 0;
            this._btCancel.Text = "Cancel";
            this._btCancel.UseVisualStyleBackColor = true;
            // 
            // _pb
            // 
            this._pb.Location = new System.Drawing.Point(12, 25);
            this._pb.Name = "_pb";
            this._pb.Size = new System.Drawing.Size(365, 23);
            this._pb.TabIndex = 1;
            // 
            // _lblProgress
            // 
            this._lblProgress.AutoSize = true;
            this._lblProgress.Location = new System.Drawing.Point(12, 9);
            this._lblProgress.Name = "_lblProgress";
            this._lblProgress.Size = new System.Drawing.Size(64, 13);
            this._lblProgress.TabIndex = 2;
            this._lblProgress.Text = "_lblProgress";
            // 
            // _lblInfo
            // 
            this._lblInfo.AutoSize = true;
            this._lblInfo.Location = new System.Drawing.Point(12, 51);
            this._lblInfo.Name = "_lblInfo";
            this._lblInfo.Size = new System.Drawing.Size(41, 13);
            this._lblInfo.TabIndex = 3;
            this._lblInfo.Text = "_lblInfo";
            // 
            // DownloadProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 92);
            this.ControlBox = false;
            this.Controls.Add(this._lblInfo);
            this.Controls.Add(this._lblProgress);
            this.Controls.Add(this._pb);
            this.Controls.Add(this._btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadProgressDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remote file download";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
