using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.FileServices {
    /// <summary>
    /// Remote files offered as a file drop. Nothing is fetched while the drag goes on: when the
    /// target asks for the files, they are fetched into a new temp folder and their paths there
    /// are handed over.
    /// </summary>
    public class TransferDataObject : DataObject {
        private readonly string[] _fileNames;
        private readonly Action<string> _fetch;
        private string _tmpFolder;

        private TransferDataObject(string[] fileNames, Action<string> fetch)
            : base(DataFormats.FileDrop, fileNames) {
            _fileNames = fileNames;
            _fetch = fetch;
        }

        /// <summary>While true, a request for the files gets none; a drop ends it.</summary>
        public bool Dragging { get; set; }

        public static TransferDataObject Instantiate(string[] fileNames, Action<string> fetchIntoTmpFolder) {
            return new TransferDataObject(fileNames, fetchIntoTmpFolder);
        }

        public override object GetData(string format, bool autoConvert) {
            if(format != DataFormats.FileDrop)
                return base.GetData(format, autoConvert);
            if(Dragging)
                return null;
            if(_tmpFolder == null) {
                var tmpFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SelvaVex", "FileServices", Guid.NewGuid().ToString("D"))).FullName;
                _fetch(tmpFolder);
                _tmpFolder = tmpFolder;
            }
            // A cancelled or failed fetch leaves files out.
            return _fileNames.Select(f => Path.Combine(_tmpFolder, f)).Where(File.Exists).ToArray();
        }

        /// <summary>Deletes the temp folder once the target has had a minute to copy the files.</summary>
        public async Task Cleanup() {
            if(_tmpFolder == null) return;
            await Task.Delay(TimeSpan.FromMinutes(1));
            try {
                Directory.Delete(_tmpFolder, true);
            } catch(IOException) {
                // Still in use: left to the temp folder's own cleaning.
            }
        }
    }
}
