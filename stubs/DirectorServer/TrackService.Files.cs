// Stand-in for the Director track server's file services job: unpacks an uploaded zip into a track folder, deletes files and folders there.
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using SelvaVex.Director;
using SelvaVex.Director.JobParameters;
using SelvaVex.Director.Public;

namespace DirectorServer
{
    public partial class TrackService
    {
        /// <summary>Does a file services job's work when it is submitted; other jobs pass.</summary>
        private static void _FileServices(Guid trackID, int jobTypeId, XmlElement parameters)
        {
            if (jobTypeId != new FileServices().JobTypeId)
            {
                return;
            }
            var document = new XmlDocument();
            document.AppendChild(document.ImportNode(parameters, true));
            var prm = new InfoList(document);
            var folder = _TrackFolder(trackID, (MigTrackFolder)Enum.Parse(typeof(MigTrackFolder), prm.GetString("Folder")));
            var deleteList = prm.GetList("DeleteList");
            if (prm.GetString("Action") == "Delete")
            {
                // Folder paths under the track folder; a folder inside one deleted before is gone already.
                foreach (var key in deleteList.ValueKeys)
                {
                    var path = Path.Combine(folder, deleteList.GetString(key).Replace('\\', '/'));
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
                return;
            }
            // Update: file names in the sub folder are deleted, then the zip's files are written there.
            var dir = Directory.CreateDirectory(Path.Combine(folder, (prm.GetString("SubFolder") ?? string.Empty).Replace('\\', '/'))).FullName;
            foreach (var key in deleteList.ValueKeys)
            {
                File.Delete(Path.Combine(dir, deleteList.GetString(key)));
            }
            var zipFile = prm.GetString("ZipFile");
            if (!string.IsNullOrEmpty(zipFile))
            {
                var zipPath = Path.Combine(FileTransferService.Folder, Path.GetFileName(zipFile));
                using (var zip = ZipFile.OpenRead(zipPath))
                {
                    foreach (var entry in zip.Entries)
                    {
                        entry.ExtractToFile(Path.Combine(dir, entry.FullName), true);
                    }
                }
                File.Delete(zipPath);
            }
        }
    }
}
