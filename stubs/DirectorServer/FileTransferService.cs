// Stand-in for the Director master server's FileTransferService: files go to and come from a folder under the temp path.
using System;
using System.IO;
using System.Web.Services;

namespace DirectorServer
{
    [WebService(Namespace = SelvaVex.Director.Client.Model.ProxyDataSet.ServiceNamespace)]
    public class FileTransferService : WebService
    {
        internal static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DirectorServer")).FullName;

        [WebMethod]
        public string Put_Initiate()
        {
            var remoteFileName = Guid.NewGuid().ToString("N") + ".tmp";
            File.WriteAllBytes(_Path(remoteFileName), new byte[0]);
            return remoteFileName;
        }

        [WebMethod]
        public void Put_Append(string remoteFileName, byte[] data, long offset)
        {
            using (var file = File.OpenWrite(_Path(remoteFileName)))
            {
                file.Position = offset;
                file.Write(data, 0, data.Length);
            }
        }

        [WebMethod]
        public long Get_Initiate(string remoteFileName)
        {
            return new FileInfo(_Path(remoteFileName)).Length;
        }

        /// <summary>The block at the offset; empty at the end of the file.</summary>
        [WebMethod]
        public byte[] Get_Append(string remoteFileName, int blockSize, int offset)
        {
            using (var file = File.OpenRead(_Path(remoteFileName)))
            {
                file.Position = offset;
                var block = new byte[Math.Max(0, Math.Min(blockSize, file.Length - offset))];
                file.Read(block, 0, block.Length);
                return block;
            }
        }

        [WebMethod]
        public void EraseRemoteFile(string remoteFileName)
        {
            File.Delete(_Path(remoteFileName));
        }

        /// <summary>Remote names are plain file names inside the transfer folder.</summary>
        private static string _Path(string remoteFileName)
        {
            return Path.Combine(Folder, Path.GetFileName(remoteFileName));
        }
    }
}
