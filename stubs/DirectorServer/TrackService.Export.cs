// Stand-in for the Director master server's TrackService, export part: the reformatter chosen for a single received source file, kept in memory.
using System;
using System.Collections.Concurrent;
using System.Web.Services;

namespace DirectorServer
{
    public partial class TrackService
    {
        /// <summary>The reformatter of each received file, by track and file name.</summary>
        private static readonly ConcurrentDictionary<Tuple<Guid, string>, Guid> FileReformats = new ConcurrentDictionary<Tuple<Guid, string>, Guid>();

        [WebMethod]
        public void ExportSourceFileSetReformat(Guid trackID, string fileName, Guid reformatExtensionID)
        {
            FileReformats[Tuple.Create(trackID, fileName)] = reformatExtensionID;
        }
    }
}
