// Stand-in for the Director master server's MasterService: keeps projects, servers, engines and tracks in Store.
using System;
using System.Data;
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;
using SelvaVex.Director;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;

namespace DirectorServer
{
    [WebService(Namespace = ProxyDataSet.ServiceNamespace)]
    public partial class MasterService : WebService
    {
        [WebMethod]
        public void Ping()
        {
        }

        [WebMethod]
        public MasterPulseDataSet GetMasterPulse()
        {
            lock (Store.Data)
            {
                var ds = new MasterPulseDataSet();
                Store.Fill(ds.MasterParameterTable, Store.Table("Parameter").Select());
                Store.Fill(ds.Version, Store.Table("Version").Select());
                Store.Fill(ds.ProjectTable, Store.Table("Project").Select());
                Store.Fill(ds.ServerTable, Store.Table("Server").Select());
                Store.Fill(ds.TrackTable, Store.Table("Track").Select("ProjectID IS NOT NULL"));
                return ds;
            }
        }

        [WebMethod]
        public OptionsDataSet GetMasterOptions()
        {
            lock (Store.Data)
            {
                var ds = new OptionsDataSet();
                Store.Fill(ds.Options, Store.Table("Option").Select("TrackID IS NULL"));
                return ds;
            }
        }

        [WebMethod]
        public void AlterMasterOption(string optionName, string optionValue)
        {
            lock (Store.Data)
            {
                // Single throws when no master option has the name, or more than one does, so an
                // unknown name ends the call before any check or write.
                var option = Store.Table("Option").Select("TrackID IS NULL").Single(r => optionName.Equals(r["OptionName"]));
                Store.CheckOptionValue(option, optionValue);
                option["OptionValue"] = optionValue;
            }
        }

        [WebMethod]
        public DeployDataSet Deploy_ListInstances(Guid engineID)
        {
            lock (Store.Data)
            {
                var ds = new DeployDataSet();
                // An unknown engine gives a set without an engine row, which the deploy dialog reports.
                var engine = Store.Table("Engine").Rows.Find(engineID);
                if (null == engine)
                {
                    return ds;
                }
                Store.Fill(ds.Engine, new[] { engine });
                Store.Fill(ds.Setting, Store.Table("Setting").Select());
                var projects = Store.Table("Project").Select().Where(p => engine["EngineName"].Equals(p["SourceEngine"]) || engine["EngineName"].Equals(p["TargetEngine"])).Select(p => p["ProjectID"]).ToList();
                foreach (var track in Store.Table("Track").Select().Where(t => projects.Contains(t["ProjectID"])))
                {
                    var row = ds.Track.NewRow();
                    row.TrackID = (Guid)track["TrackID"];
                    row.TrackState = (ProcessState)(int)track["ProcessState"];
                    row.TrackLabel = TrackLabel(track);
                    ds.Track.Rows.Add(row);
                }
                return ds;
            }
        }

        [WebMethod]
        public ApiResultOfString Deploy(Guid engineID, string zipFile)
        {
            lock (Store.Data)
            {
                Store.Find("Engine", engineID);
                return new ApiResultOfString { Success = true, Payload = zipFile };
            }
        }

        [WebMethod]
        public PipelineConcurrencyDataSet Concurrency_List()
        {
            lock (Store.Data)
            {
                var ds = new PipelineConcurrencyDataSet();
                Store.Fill(ds.Concurrency, Store.Table("Concurrency").Select());
                return ds;
            }
        }

        [WebMethod]
        public void Concurrency_Set(string tag, short limit)
        {
            lock (Store.Data)
            {
                Store.Find("Concurrency", tag)["LimitMaster"] = limit;
            }
        }

        [WebMethod]
        public string TrackUserProfile_Get(Guid trackID, string userId)
        {
            lock (Store.Data)
            {
                var row = Store.Table("UserProfile").Rows.Find(new object[] { trackID, userId });
                return row == null ? new XElement("Profile").ToString() : (string)row["Profile"];
            }
        }

        [WebMethod]
        public void TrackUserProfile_Set(Guid trackID, string userId, string profileXml)
        {
            lock (Store.Data)
            {
                // LoadDataRow with acceptChanges true replaces the row whose key matches this
                // track and user, or adds one if there is none, so a second Set overwrites the
                // first.
                Store.Table("UserProfile").LoadDataRow(new object[] { trackID, userId, profileXml }, true);
            }
        }

        [WebMethod]
        public EnginesDataSet Engine_List()
        {
            lock (Store.Data)
            {
                var ds = new EnginesDataSet();
                Store.Fill(ds.Engines, Store.Table("Engine").Select());
                return ds;
            }
        }

        [WebMethod]
        public void Engine_Modify_CreateOrUpdate(Guid engineID, string engineName, SelvaVex.EngineCode engineCode, string installationPath, string loadLibrary)
        {
            lock (Store.Data)
            {
                // The row is matched on the engine's key: an existing ID gets all five columns
                // replaced, and a new ID adds a row.
                Store.Table("Engine").LoadDataRow(new object[] { engineID, engineName, (int)engineCode, installationPath, loadLibrary }, true);
            }
        }

        [WebMethod]
        public string[] Engine_Delete(Guid engineID)
        {
            lock (Store.Data)
            {
                var engine = Store.Find("Engine", engineID);
                var users = Store.Table("Project").Select().Where(p => engine["EngineName"].Equals(p["SourceEngine"]) || engine["EngineName"].Equals(p["TargetEngine"]));
                return Delete(engine, users.Select(p => "Used by project " + p["ProjectName"]));
            }
        }

        [WebMethod]
        public TracksDataSet Track_List()
        {
            lock (Store.Data)
            {
                var ds = new TracksDataSet();
                foreach (var track in Store.Table("Track").Select())
                {
                    var row = ds.Tracks.NewRow();
                    Store.Copy(track, row);
                    row.Server = Store.Find("Server", track["ServerId"])["MachineName"].ToString();
                    if (track["ProjectID"] is Guid projectID)
                    {
                        row.Usage = Store.Find("Project", projectID)["ProjectName"].ToString();
                    }
                    if (track["ArchiveToID"] is Guid archiveTo)
                    {
                        row.ArchivingTo = TrackLabel(Store.Find("Track", archiveTo));
                    }
                    ds.Tracks.Rows.Add(row);
                }
                return ds;
            }
        }

        [WebMethod]
        public TrackModifyDataSet Track_Modify_Read(Guid? trackID)
        {
            lock (Store.Data)
            {
                var ds = new TrackModifyDataSet();
                Store.Fill(ds.Server, Store.Table("Server").Select());
                foreach (var folder in Store.Table("Folder").Select())
                {
                    var row = ds.Folder.NewRow();
                    Store.Copy(folder, row);
                    row.Path = Store.Table("FolderPath").Rows.Find(new[] { trackID ?? Guid.Empty, folder["Label"] })?["Path"] as string;
                    ds.Folder.Rows.Add(row);
                }
                if (trackID.HasValue)
                {
                    var track = Store.Find("Track", trackID.Value);
                    ArchiveLabels(track, Store.Fill(ds.Track, new[] { track })[0]);
                }
                ds.AcceptChanges();
                return ds;
            }
        }

        /// <summary>False when another track already has the number on the server.</summary>
        [WebMethod]
        public bool Track_Modify_CreateOrUpdate(TrackModifyDataSet ds)
        {
            lock (Store.Data)
            {
                var source = ds.Track[0];
                // Example: saving track A as number 2 on server 5 fails when track B is already
                // server 5 #2; A's own row is skipped, so saving A again with its current number
                // passes.
                if (Store.Table("Track").Select().Any(t => !source.TrackID.Equals(t["TrackID"]) && source.ServerId.Equals(t["ServerId"]) && source.NumberOnServer.Equals(t["NumberOnServer"])))
                {
                    return false;
                }
                var track = Store.Table("Track").Rows.Find(source.TrackID);
                if (track == null)
                {
                    track = Store.Table("Track").NewRow();
                    track["ProcessState"] = (int)ProcessState.Stopped;
                    track["ProcessId"] = 0;
                    track["Publish"] = false;
                    track["MaxConcurrency"] = 1;
                    track["GarbageEnabled"] = false;
                    Store.Copy(source, track);
                    Store.Table("Track").Rows.Add(track);
                }
                else
                {
                    Store.Copy(source, track);
                }
                foreach (var folder in ds.Folder.Cast<TrackModifyDataSet.FolderRow>())
                {
                    // Each folder path is upserted on the track and label, the same key
                    // Track_Modify_Read uses to look it up.
                    Store.Table("FolderPath").LoadDataRow(new object[] { source.TrackID, folder.Label, folder.Path }, true);
                }
                return true;
            }
        }

        [WebMethod]
        public string[] Track_Delete(Guid trackID)
        {
            lock (Store.Data)
            {
                var track = Store.Find("Track", trackID);
                var blockers = ProcessState.Stopped.Equals((ProcessState)(int)track["ProcessState"]) ? new string[0] : new[] { "The track is running" };
                return Delete(track, blockers.Concat(Store.Rows("Track", "ArchiveToID", trackID).Select(t => "Archived to by track " + TrackLabel(t))));
            }
        }

        // The usage set names no track, so the one last read is the one written.
        private static Guid _usageTrackID;

        [WebMethod]
        public TrackUsageModifyDataSet TrackUsage_Modify_Read(Guid trackID)
        {
            lock (Store.Data)
            {
                var ds = new TrackUsageModifyDataSet();
                Store.Fill(ds.Projects, Store.Table("Project").Select());
                _usageTrackID = trackID;
                var track = Store.Find("Track", trackID);
                var usage = Store.Fill(ds.TrackUsage, new[] { track })[0];
                if (track["ProjectID"] is Guid)
                {
                    usage.TrackUsageID = trackID;
                }
                ArchiveLabels(track, usage);
                ds.AcceptChanges();
                return ds;
            }
        }

        /// <summary>A usage without ID leaves the track unused: without project, so out of the pulse.</summary>
        [WebMethod]
        public void TrackUsage_Modify_CreateOrUpdate(TrackUsageModifyDataSet ds)
        {
            lock (Store.Data)
            {
                Store.Copy(ds.TrackUsage[0], Store.Find("Track", _usageTrackID));
            }
        }

        [WebMethod]
        public TrackLinkModifyDataSet TrackLink_Modify_Read(Guid trackID)
        {
            lock (Store.Data)
            {
                var ds = new TrackLinkModifyDataSet();
                foreach (var track in Store.Table("Track").Select().Where(t => !trackID.Equals(t["TrackID"])))
                {
                    var row = ds.Tracks.NewRow();
                    row.TrackID = (Guid)track["TrackID"];
                    row.TrackLabel = TrackLabel(track);
                    ds.Tracks.Rows.Add(row);
                }
                Store.Fill(ds.Link, new[] { Store.Find("Track", trackID) });
                ds.AcceptChanges();
                return ds;
            }
        }

        [WebMethod]
        public void TrackLink_Modify_CreateOrUpdate(Guid trackID, Guid? archiveToID)
        {
            lock (Store.Data)
            {
                // A null archive target is stored as DBNull, which clears the link.
                Store.Find("Track", trackID)["ArchiveToID"] = (object)archiveToID ?? DBNull.Value;
            }
        }

        [WebMethod]
        public ServersDataSet Server_List()
        {
            lock (Store.Data)
            {
                var ds = new ServersDataSet();
                foreach (var server in Store.Table("Server").Select())
                {
                    var row = ds.Servers.NewRow();
                    Store.Copy(server, row);
                    row.DataSource = DataSource(server["MachineName"] as string, server["QualifiedName"] as string, server["InstanceName"] as string, server["Port"] as int?);
                    ds.Servers.Rows.Add(row);
                }
                return ds;
            }
        }

        [WebMethod]
        public int Server_Create(string machineName, string description, string qualifiedName, string instanceName, int? port, string defaultTrackPath)
        {
            lock (Store.Data)
            {
                int serverId = Store.NextId("Server");
                Store.Table("Server").Rows.Add(serverId, machineName, description, qualifiedName, instanceName, (object)port ?? DBNull.Value, defaultTrackPath, (int)ProcessState.Ready);
                return serverId;
            }
        }

        [WebMethod]
        public void Server_Modify(int serverId, string machineName, string description, string qualifiedName, string instanceName, int? port, string defaultTrackPath)
        {
            lock (Store.Data)
            {
                var server = Store.Find("Server", serverId);
                // ItemArray is replaced whole, but the stored ProcessState is written back, so an
                // edit does not reset the server's state.
                server.ItemArray = new object[] { serverId, machineName, description, qualifiedName, instanceName, (object)port ?? DBNull.Value, defaultTrackPath, server["ProcessState"] };
            }
        }

        [WebMethod]
        public string Server_GetDataSource(string machineName, string qualifiedName, string instanceName, int? port)
        {
            return DataSource(machineName, qualifiedName, instanceName, port);
        }

        [WebMethod]
        public string[] Server_Delete(int serverId)
        {
            lock (Store.Data)
            {
                return Delete(Store.Find("Server", serverId), Store.Rows("Track", "ServerId", serverId).Select(t => "Used by track " + TrackLabel(t)));
            }
        }

        [WebMethod]
        public ProjectsDataSet Project_List()
        {
            lock (Store.Data)
            {
                var ds = new ProjectsDataSet();
                Store.Fill(ds.Projects, Store.Table("Project").Select());
                return ds;
            }
        }

        [WebMethod]
        public string[] Project_Delete(Guid projectID)
        {
            lock (Store.Data)
            {
                return Delete(Store.Find("Project", projectID), Store.Rows("Track", "ProjectID", projectID).Select(t => "Used by track " + TrackLabel(t)));
            }
        }

        [WebMethod]
        public ConfigDataSet Config_List()
        {
            lock (Store.Data)
            {
                var ds = new ConfigDataSet();
                Store.Fill(ds.Parameter, Store.Table("Parameter").Select());
                Store.Fill(ds.Setting, Store.Table("Setting").Select());
                ds.AcceptChanges();
                return ds;
            }
        }

        [WebMethod]
        public void Config_Set(ConfigDataSet ds)
        {
            lock (Store.Data)
            {
                // Filled into copies first, so a refused snapshot (a duplicate name) changes nothing.
                var parameter = Store.Fill(Store.Table("Parameter").Clone(), ds.Parameter.Select());
                var setting = Store.Fill(Store.Table("Setting").Clone(), ds.Setting.Select());
                Store.Table("Parameter").Clear();
                Store.Table("Parameter").Merge(parameter);
                Store.Table("Setting").Clear();
                Store.Table("Setting").Merge(setting);
            }
        }

        [WebMethod]
        public string Project_PortalList()
        {
            lock (Store.Data)
            {
                return new XElement("Projects", Store.Table("Project").Select().Select(p => new XElement("Project", new XAttribute("id", p["ProjectID"]), p["ProjectName"]))).ToString();
            }
        }

        [WebMethod]
        public string[] Secret_List()
        {
            lock (Store.Data)
            {
                return Store.Table("Secret").Select().Select(s => (string)s["Value"]).ToArray();
            }
        }

        [WebMethod]
        public void Secret_Create(string serializedSecret)
        {
            lock (Store.Data)
            {
                var secret = Secret.Deserialize(serializedSecret);
                secret.Id = Store.NextId("Secret");
                Store.Table("Secret").Rows.Add(secret.Id, secret.Serialize());
            }
        }

        [WebMethod]
        public void Secret_Update(string serializedSecret)
        {
            lock (Store.Data)
            {
                Store.Find("Secret", Secret.Deserialize(serializedSecret).Id)["Value"] = serializedSecret;
            }
        }

        [WebMethod]
        public void Secret_Delete(int id)
        {
            lock (Store.Data)
            {
                Store.Find("Secret", id).Delete();
                Store.Data.AcceptChanges();
            }
        }

        [WebMethod]
        public string Secret_Get(int id)
        {
            lock (Store.Data)
            {
                return (string)Store.Find("Secret", id)["Value"];
            }
        }

        internal static string TrackLabel(DataRow track)
        {
            return Store.Find("Server", track["ServerId"])["MachineName"] + " #" + track["NumberOnServer"];
        }

        /// <summary>Sets the row's ArchiveTo and ArchiveFor to the labels of the tracks the track archives to and for.</summary>
        private static void ArchiveLabels(DataRow track, DataRow row)
        {
            if (track["ArchiveToID"] is Guid archiveTo)
            {
                row["ArchiveTo"] = TrackLabel(Store.Find("Track", archiveTo));
            }
            // Only the first track that archives to this one is named, even when several point at
            // it.
            var archiveFor = Store.Rows("Track", "ArchiveToID", track["TrackID"]).FirstOrDefault();
            if (archiveFor != null)
            {
                row["ArchiveFor"] = TrackLabel(archiveFor);
            }
        }

        private static string DataSource(string machineName, string qualifiedName, string instanceName, int? port)
        {
            // Example: machine db1 with no qualified name, instance SQL and port 1433 gives
            // db1\SQL,1433; a qualified name, when set, takes the machine name's place.
            var source = string.IsNullOrEmpty(qualifiedName) ? machineName : qualifiedName;
            if (!string.IsNullOrEmpty(instanceName))
            {
                source += "\\" + instanceName;
            }
            return port.HasValue ? source + "," + port : source;
        }

        /// <summary>Deletes the row unless something blocks it; returns what blocks it.</summary>
        private static string[] Delete(DataRow row, System.Collections.Generic.IEnumerable<string> blockers)
        {
            // The blockers are materialized before the decision, so a lazy query runs once and its
            // count decides whether the row goes.
            var result = blockers.ToArray();
            if (result.Length == 0)
            {
                row.Delete();
                // AcceptChanges after Delete removes the row from its table at once instead of
                // leaving it marked as deleted, so later Select and Find calls no longer see it.
                Store.Data.AcceptChanges();
            }
            return result;
        }
    }
}
