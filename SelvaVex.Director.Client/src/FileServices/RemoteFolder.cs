namespace SelvaVex.Director.Client.FileServices {
    /// <summary>A folder of the remote tree, by its path under the track folder, and its pending Mode.</summary>
    public class RemoteFolder {
        public string RemoteFolderName { get; set; }
        public FileMode Mode { get; set; }
    }
}
