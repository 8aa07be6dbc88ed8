using System;
using System.Drawing;
using SelvaVex.Director.Client.Properties;

namespace SelvaVex.Director.Client.FileServices {
    /// <summary>
    /// One row of the file list: the remote file, the local file that replaces it or is added,
    /// and the pending Mode. The grid shows the sizes and the mode through RemoteSize, LocalSize
    /// and Image.
    /// </summary>
    public class RemoteFile {
        private static readonly Image[] _modeImages = { Resources.Leave, Resources.Add, Resources.Update, Resources.Delete };

        public string RemoteFileName { get; set; }
        public decimal RemoteKB { get; set; }
        public DateTime RemoteDate { get; set; }
        public string LocalFileName { get; set; }
        public decimal? LocalKB { get; set; }
        public DateTime? LocalDate { get; set; }
        public FileMode Mode { get; set; }

        public string RemoteSize => _Size(RemoteKB);
        public string LocalSize => LocalKB.HasValue ? _Size(LocalKB.Value) : null;
        public Image Image => _modeImages[(int)Mode];

        /// <summary>As the zipping message shows sizes: under 1 KB with two decimals, else whole KB.</summary>
        private static string _Size(decimal kb) => kb.ToString(kb < 1 ? "N2" : "N0") + " KB";
    }
}
