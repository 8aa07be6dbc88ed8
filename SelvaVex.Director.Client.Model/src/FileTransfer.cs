/*
 * Moves files between the local disk and the Director file transfer service in 2 MiB
 * (2,097,152-byte) blocks. A transfer runs either on a BackgroundWorker, reporting through the
 * Progress and Completed events, or as a Task with a progress callback and a CancellationToken.
 * Both routes share the same block loops, and cancellation is checked once per block inside the
 * progress callback. Downloads pull blocks by offset until an empty block arrives and can then
 * erase the remote file. Uploads get a name from the service, append blocks, and erase the partial
 * remote file if anything fails.
 */
using SelvaVex.Director.Client.Model.FileTransferProxy;

using System;


using System.ComponentModel;

using System.IO;

using System.Threading;

using System.Threading.Tasks;

namespace SelvaVex.Director.Client.Model

{
    public class FileTransfer

    {



        public event EventHandler<EventArgs<long>> Progress;

        public event EventHandler<FileTransferCompletedEventArgs> Completed;



        readonly FileTransferService _proxy;



        internal FileTransfer(FileTransferService proxy)

        {

            _proxy = proxy;

        }



        /// <summary>
        /// Tracks only the worker-based Get and Put; the Task methods never set _worker.
        /// </summary>
        public bool IsBusy { get { if (_worker == null) { return false; } else { return _worker.IsBusy; } } }



        /// <summary>
        /// Only sets a request; it takes effect when the current block is done.
        /// </summary>
        public void Cancel()

        {

            if (IsBusy)

            {

                _worker.CancelAsync();

            }

        }



        BackgroundWorker _worker;



        private BackgroundWorker _GetWorker()

        {

            BackgroundWorker result = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            result.ProgressChanged += new ProgressChangedEventHandler(_worker_ProgressChanged);

            result.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);

            return result;

        }



        /// <summary>
        /// Reading e.Result after an error would throw, so it is read only when Error is null.
        /// </summary>
        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Completed != null)
            {
                Exception ex = e.Error;
                string result = ex == null ? e.Result as string : null;

                Completed(this, new FileTransferCompletedEventArgs() { Error = ex, FileName = result });
            }
        }

        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker passes the byte offset as UserState; the percentage argument is 0.
            Progress?.Invoke(this, new EventArgs<long>((long)e.UserState));
        }

        public long GetRemoteSize(string remoteFileName)
        {
            // Returns the length the service gives for the remote file.
            return _proxy.Get_Initiate(remoteFileName);
        }

        /// <summary>
        /// Throws if a worker transfer is still running. Otherwise it starts one and returns at
        /// once, and the outcome arrives through Completed.
        /// </summary>
        public void Get(string localFileName, string remoteFileName, bool eraseRemoteFile = true)
        {
            if (IsBusy)
            {
                throw new InvalidOperationException("Worker is busy");
            }

            _worker = _GetWorker();
            _worker.DoWork += new DoWorkEventHandler(_Worker_DoGet);
            // The arguments go in an object array that _Worker_DoGet unpacks by position.
            _worker.RunWorkerAsync(new object[] { new FileInfo(localFileName), remoteFileName, eraseRemoteFile });


        }

        public async Task GetAsync(string localFileName, string remoteFileName, bool eraseRemoteFile, CancellationToken ct = new CancellationToken())
        {
            await GetAsync(localFileName, remoteFileName, eraseRemoteFile, null, ct);
        }

        /// <summary>
        /// The token cancels a task that has not started yet, and cancels a running transfer at the
        /// next block through the progress callback. Progress runs on the task's thread.
        /// </summary>
        public Task GetAsync(string localFileName, string remoteFileName, bool eraseRemoteFile, Action<long> progress, CancellationToken ct = new CancellationToken())
        {


            return Task.Factory.StartNew(() => _Get(new FileInfo(localFileName), remoteFileName, eraseRemoteFile, (offSet) =>
            {
                ct.ThrowIfCancellationRequested();
                progress?.Invoke(offSet);
            }), ct);


        }

        public async Task<string> PutAsync(string localFile, CancellationToken ct = new CancellationToken())
        {
            return await PutAsync(localFile, null, ct);

        }

        public Task<string> PutAsync(string localFile, Action<long> progress, CancellationToken ct = new CancellationToken())
        {
            return Task.Factory.StartNew<string>(() => _Put(localFile, (offSet) =>
            {
                ct.ThrowIfCancellationRequested();
                progress?.Invoke(offSet);
            }), ct);

        }

        /// <summary>
        /// Returns the local file's length at once, for sizing progress. The remote name arrives
        /// later as the FileName of Completed.
        /// </summary>
        public long Put(string localFileName)
        {
            if (IsBusy)
            {
                throw new InvalidOperationException("Filetransfer is busy");
            }

            FileInfo lfi = new FileInfo(localFileName);
            _worker = _GetWorker();
            _worker.DoWork += new DoWorkEventHandler(_Worker_DoPut);
            _worker.RunWorkerAsync(lfi);

            return lfi.Length;
        }

        private void _Worker_DoGet(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            FileInfo localFi = args[0] as FileInfo;
            string remoteFileName = args[1] as string;
            bool eraseRemoteFile = (bool)args[2];
            // Cancel is checked once per block, as in the Task methods, and ends the transfer with
            // OperationCanceledException as its error.
            _Get(localFi, remoteFileName, eraseRemoteFile, (offset) => { if (_worker.CancellationPending) { throw new OperationCanceledException(); } _worker.ReportProgress(0, offset); });
            e.Result = localFi.FullName;

        }

        private void _Worker_DoPut(object sender, DoWorkEventArgs e)
        {
            FileInfo fi = e.Argument as FileInfo;
            e.Result = _Put(fi.FullName, (offSet) => { if (_worker.CancellationPending) { throw new OperationCanceledException(); } _worker.ReportProgress(0, offSet); });
        }

        /// <summary>
        /// Asks the service for up to 2 MiB at the current offset, and an empty block marks the
        /// end. The local file is created or overwritten only after the first block arrives.
        /// Progress gets the offset where each written block began, for example 0 and then
        /// 2,097,152.
        /// </summary>
        private void _Get(FileInfo localFile, string remoteFileName, bool eraseRemoteFile, Action<long> progress)
        {

            int blockSize = 1024 * 1024 * 2;

            int offset = 0;

            byte[] data = _proxy.Get_Append(remoteFileName, blockSize, offset);

            using (FileStream fs = new FileStream(localFile.FullName, FileMode.Create, FileAccess.Write))
            {
                while (data.Length != 0)
                {
                    fs.Write(data, 0, data.Length);
                    progress?.Invoke(offset);

                    offset += data.Length;
                    data = _proxy.Get_Append(remoteFileName, blockSize, offset);

                }

            }

            // The erase runs only after the whole file is written. A failure midway leaves the
            // remote file in place and a partial local file behind.
            if (eraseRemoteFile)
            {
                _proxy.EraseRemoteFile(remoteFileName);
            }



        }

        /// <summary>
        /// Appends each block at its byte offset and returns the name the service assigned.
        /// Progress gets the offset after each block, for example 2,097,152 after the first full
        /// block.
        /// </summary>
        private string _Put(string localFile, Action<long> progress)
        {


            int blockSize = 1024 * 1024 * 2;
            long offset = 0;
            byte[] data = new byte[blockSize];
            string remoteFileName = null;

            try

            {
                remoteFileName = _proxy.Put_Initiate();
                using (FileStream fs = new FileStream(localFile, FileMode.Open, FileAccess.Read))
                {
                    int bytes = fs.Read(data, 0, blockSize);

                    while (bytes > 0)
                    {
                        // A short read is copied into an array of exact size so only the real
                        // bytes are sent. blockSize shrinks to match. Example: a 5 MiB file goes
                        // out as 2 MiB, 2 MiB and 1 MiB, and the next read returns 0.
                        if (bytes < blockSize)
                        {
                            byte[] shortBlock = new byte[bytes];
                            Array.Copy(data, shortBlock, bytes);
                            data = shortBlock;
                            blockSize = bytes;
                        }

                        _proxy.Put_Append(remoteFileName, data, offset);
                        offset += bytes;
                        progress?.Invoke(offset);
                        bytes = fs.Read(data, 0, blockSize);

                    }

                }

                return remoteFileName;

            }

            catch

            {

                // The erase happens only if Put_Initiate succeeded; the original exception is then
                // rethrown.
                if (remoteFileName != null)

                {

                    _proxy.EraseRemoteFile(remoteFileName);

                }

                throw;

            }




        }

        private enum TransferMode

        {

            Put,

            Get



        }







    }









    /// <summary>
    /// Error is null on success. FileName is then the local path for Get, or the remote name for
    /// Put.
    /// </summary>
    public class FileTransferCompletedEventArgs

    {

        public Exception Error { get; internal set; }

        public string FileName { get; internal set; }

    }



}
