// Stand-in for the Director master server's TrackService: track state, jobs and the track window's menu, kept in Store.
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Web.Services;
using System.Xml;
using System.Xml.Linq;
using SelvaVex.Director;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace DirectorServer
{
    [WebService(Namespace = ProxyDataSet.ServiceNamespace)]
    public partial class TrackService : WebService
    {
        // Panel classes are relative to SelvaVex.Director.Client (see the client's Core/MenuMgr.cs); only
        // the panels in the client's build are named, since MenuMgr refuses an unknown class.
        private const string _menu =
            "<menu>" +
            "<node text='Track' panel='Track.Common.TrackPanel' permission='Everyone'/>" +
            "<node text='Jobs' panel='Track.Common.JobList.JobListPanel' permission='ViewJobList'/>" +
            "<node text='Setup' panel='Track.Common.Setup.SetupPanel' permission='Everyone'/>" +
            "<node text='Source' permission='Everyone'>" +
            "<node text='Entities' panel='Track.Export.EntitiesPanel' permission='Everyone'/>" +
            "<node text='Events' panel='Track.Export.EventPanel' permission='Everyone'/>" +
            "<node text='Tables' panel='Track.Export.TablesPanel' permission='Everyone'/>" +
            "<node text='Views' panel='Track.Export.ViewsPanel' permission='Everyone'/>" +
            "</node>" +
            "<node text='Conversion' permission='Everyone'>" +
            "<node text='Events' panel='Track.Import.EventPanel' permission='Everyone'/>" +
            "</node>" +
            "<node text='Item Sets' panel='Track.ItemSet.ItemSetPanel' permission='Everyone'/>" +
            "<node text='Valuesets' permission='Everyone'>" +
            "<node text='Source' panel='Track.Common.ValuesetPanel' parameter='Source' permission='Everyone'/>" +
            "<node text='Target' panel='Track.Common.ValuesetPanel' parameter='Target' permission='Everyone'/>" +
            "</node>" +
            "<node text='Parameters' permission='Everyone'>" +
            "<node text='Source' panel='Track.Common.RunParametersPanel' parameter='Source' permission='Everyone'/>" +
            "<node text='Target' panel='Track.Common.RunParametersPanel' parameter='Target' permission='Everyone'/>" +
            "</node>" +
            "<node text='Options' panel='Track.Common.OptionsPanel' permission='Everyone'/>" +
            "<node text='Extensions' panel='Track.Common.Extensions.ExtensionsPanel' permission='Everyone'/>" +
            "<node text='Garbage' panel='Track.Common.GarbagePanel' permission='Everyone'/>" +
            "</menu>";

        [WebMethod]
        public XmlElement TrackGetMenuTree()
        {
            var doc = new XmlDocument();
            doc.LoadXml(_menu);
            return doc.DocumentElement;
        }

        [WebMethod]
        public void StartTrack(Guid trackID, string userName)
        {
            lock (Store.Data)
            {
                var track = Store.Find("Track", trackID);
                track["ProcessState"] = (int)ProcessState.Running;
                track["ProcessId"] = 1000 + (int)track["NumberOnServer"];
                track["ProcessError"] = DBNull.Value;
                foreach (var queued in Store.Rows("JobInstance", "TrackID", trackID).Where(i => (int)ExecutionStateCode.Queued == (int)i["ExecutionStateNum"]).ToList())
                {
                    _Finish(queued);
                }
                if ((bool)track["GarbageEnabled"])
                {
                    _CollectGarbage(trackID);
                }
            }
        }

        [WebMethod]
        public void StopTrack(Guid trackID, string userName)
        {
            lock (Store.Data)
            {
                var track = Store.Find("Track", trackID);
                track["ProcessState"] = (int)ProcessState.Stopped;
                track["ProcessId"] = 0;
            }
        }

        [WebMethod]
        public OptionsDataSet GetTrackOptions(Guid trackID)
        {
            lock (Store.Data)
            {
                var ds = new OptionsDataSet();
                Store.Fill(ds.Options, Store.Table("Option").Select("TrackID IS NULL"));
                foreach (var overridden in Store.Rows("Option", "TrackID", trackID))
                {
                    var row = ds.Options.Cast<OptionsDataSet.OptionsRow>().Single(r => r.OptionName.Equals(overridden["OptionName"]));
                    row.Overridden = true;
                    row.OverriddenValue = (string)overridden["OverriddenValue"];
                }
                return ds;
            }
        }

        [WebMethod]
        public void Option_Set(Guid trackID, string optionName, string optionValue)
        {
            lock (Store.Data)
            {
                Store.CheckOptionValue(Store.Table("Option").Select("TrackID IS NULL").Single(r => optionName.Equals(r["OptionName"])), optionValue);
                var row = Store.Rows("Option", "TrackID", trackID).SingleOrDefault(r => optionName.Equals(r["OptionName"]));
                if (row == null)
                {
                    row = Store.Table("Option").Rows.Add(trackID, optionName);
                }
                row["OverriddenValue"] = optionValue;
                row["Overridden"] = true;
            }
        }

        [WebMethod]
        public JobListDataSet JobList(Guid trackID)
        {
            lock (Store.Data)
            {
                var ds = new JobListDataSet();
                foreach (var job in Store.Rows("Job", "TrackID", trackID))
                {
                    var row = ds.Job.NewRow();
                    Store.Copy(job, row);
                    if (job["TimeStart"] is DateTime start && job["TimeEnd"] is DateTime end)
                    {
                        row.Elapsed = end - start;
                    }
                    ds.Job.Rows.Add(row);
                }
                return ds;
            }
        }

        [WebMethod]
        public JobInfoDataSet JobGet(Guid trackID, int jobId)
        {
            lock (Store.Data)
            {
                var ds = new JobInfoDataSet();
                Store.Fill(ds.Job, new[] { Store.Find("Job", jobId) });
                return ds;
            }
        }

        [WebMethod]
        public JobInstanceDataSet JobInstanceList(Guid trackID, int jobId)
        {
            lock (Store.Data)
            {
                var ds = new JobInstanceDataSet();
                foreach (var instance in Store.Rows("JobInstance", "JobId", jobId))
                {
                    var row = ds.JobInstance.NewRow();
                    Store.Copy(instance, row);
                    if (instance["TimeStart"] is DateTime start && instance["TimeEnd"] is DateTime end)
                    {
                        row.Elapsed = end - start;
                    }
                    ds.JobInstance.Rows.Add(row);
                }
                return ds;
            }
        }

        /// <summary>The instance and its log rows, found by the instance's client ID.</summary>
        [WebMethod]
        public JobInstanceLogDataSet JobInstanceListLog(Guid trackID, Guid instanceID)
        {
            lock (Store.Data)
            {
                var ds = new JobInstanceLogDataSet();
                foreach (var instance in Store.Rows("JobInstance", "ClientID", instanceID))
                {
                    var row = ds.JobInstance.NewRow();
                    Store.Copy(instance, row);
                    if (instance["TimeStart"] is DateTime start && instance["TimeEnd"] is DateTime end)
                    {
                        row.Elapsed = end - start;
                        row.ElapsedSeconds = (int)(end - start).TotalSeconds;
                    }
                    ds.JobInstance.Rows.Add(row);
                    // The instance runs with the track's run parameters.
                    foreach (var parameter in Store.Rows("RunParameter", "TrackID", trackID))
                    {
                        var runParameter = ds.RunParameter.NewRow();
                        Store.Copy(parameter, runParameter);
                        runParameter.JobInstanceId = row.JobInstanceId;
                        ds.RunParameter.Rows.Add(runParameter);
                    }
                }
                Store.Fill(ds.JobInstanceLog, Store.Rows("JobInstanceLog", "ClientID", instanceID));
                return ds;
            }
        }

        [WebMethod]
        public int JobInstanceGetState(Guid trackID, Guid clientID)
        {
            lock (Store.Data)
            {
                return (int)Store.Rows("JobInstance", "ClientID", clientID).Single()["JobStateNum"];
            }
        }

        /// <summary>Track processing is not rebuilt: the job gets a row and an instance with its log, finished once the track runs.</summary>
        [WebMethod]
        public void JobSubmit(Guid trackID, string userName, int jobTypeId, Guid clientID, string header, bool waitForDebug, XmlElement parameters)
        {
            lock (Store.Data)
            {
                Store.Find("Track", trackID);
                _FileServices(trackID, jobTypeId, parameters);
                int jobId = Store.NextId("Job");
                var job = Store.Table("Job").NewRow();
                job["JobId"] = jobId;
                job["TrackID"] = trackID;
                job["Name"] = "Job type " + jobTypeId;
                job["Header"] = header;
                job["JobTypeId"] = jobTypeId;
                job["Parameters"] = parameters?.OuterXml;
                job["TimeSubmit"] = DateTime.Now;
                job["PriorityNum"] = 0;
                job["BatchSize"] = 1000;
                job["Cancelable"] = false;
                job["Restartable"] = true;
                Store.Table("Job").Rows.Add(job);
                _Run(job, clientID, userName);
            }
        }

        [WebMethod]
        public void JobRestart(Guid trackID, string userName, int jobId, Guid clientID, bool waitForDebug)
        {
            lock (Store.Data)
            {
                _Run(Store.Find("Job", jobId), clientID, userName);
            }
        }

        [WebMethod]
        public void JobCancel(Guid trackID, string userName, int jobInstanceId)
        {
            lock (Store.Data)
            {
                var instance = Store.Find("JobInstance", jobInstanceId);
                var job = Store.Find("Job", instance["JobId"]);
                instance["JobStateNum"] = job["JobStateNum"] = (int)JobStateCode.Canceled;
                instance["ExecutionStateNum"] = job["ExecutionState"] = (int)ExecutionStateCode.Ended;
                job["Cancelable"] = false;
                _Log(instance, "Canceled by " + userName);
            }
        }

        [WebMethod]
        public void JobSetBatchSize(Guid trackID, int jobId, int batchSize)
        {
            lock (Store.Data)
            {
                Store.Find("Job", jobId)["BatchSize"] = batchSize;
            }
        }

        [WebMethod]
        public void JobSetPriority(Guid trackID, int jobInstanceId, int priority, string userName)
        {
            lock (Store.Data)
            {
                Store.Find("Job", Store.Find("JobInstance", jobInstanceId)["JobId"])["PriorityNum"] = priority;
            }
        }

        [WebMethod]
        public JobConcurrencyDataSet JobGetConcurrency(Guid trackID, string userName)
        {
            lock (Store.Data)
            {
                var ds = new JobConcurrencyDataSet();
                var max = ds.Max.NewRow();
                max.MaxConcurrency = (int)Store.Find("Track", trackID)["MaxConcurrency"];
                ds.Max.Rows.Add(max);
                return ds;
            }
        }

        [WebMethod]
        public void JobSetConcurrencyMax(Guid trackID, int max, string userName)
        {
            lock (Store.Data)
            {
                Store.Find("Track", trackID)["MaxConcurrency"] = max;
            }
        }

        [WebMethod]
        public GlobalCounterDataSet GetGlobalCounters(Guid trackID)
        {
            return new GlobalCounterDataSet();
        }

        [WebMethod]
        public void Setup_JobClear(Guid trackID)
        {
            lock (Store.Data)
            {
                foreach (var job in Store.Rows("Job", "TrackID", trackID).ToList())
                {
                    foreach (var instance in Store.Rows("JobInstance", "JobId", job["JobId"]).ToList())
                    {
                        Store.Rows("JobInstanceLog", "ClientID", instance["ClientID"]).ToList().ForEach(l => l.Table.Rows.Remove(l));
                        instance.Table.Rows.Remove(instance);
                    }
                    job.Table.Rows.Remove(job);
                }
                Store.Data.AcceptChanges();
            }
        }

        [WebMethod]
        public bool Garbage_EnabledGet(Guid trackID, string userName)
        {
            lock (Store.Data)
            {
                return (bool)Store.Find("Track", trackID)["GarbageEnabled"];
            }
        }

        [WebMethod]
        public bool Garbage_EnabledSet(Guid trackID, bool enabled, string userName)
        {
            lock (Store.Data)
            {
                Store.Find("Track", trackID)["GarbageEnabled"] = enabled;
                return enabled;
            }
        }

        /// <summary>One row per garbage collector pass, with the rows it deleted.</summary>
        [WebMethod]
        public GarbageLogDataSet Garbage_ListLog(Guid trackID)
        {
            lock (Store.Data)
            {
                var ds = new GarbageLogDataSet();
                foreach (var pass in _garbageLog.Select().Where(r => trackID.Equals(r["TrackID"])).GroupBy(r => (DateTime)r["LogTime"]))
                {
                    var row = ds.Log.NewRow();
                    row.LogTime = row.EndTime = pass.Key;
                    row.Elapsed = TimeSpan.Zero;
                    row.Deleted = pass.Sum(r => (int)r["Deleted"]);
                    ds.Log.Rows.Add(row);
                }
                return ds;
            }
        }

        /// <summary>The pass's tables, one row each.</summary>
        [WebMethod]
        public GarbageLogDetailDataSet Garbage_ListLogDetail(Guid trackID, DateTime logTime)
        {
            lock (Store.Data)
            {
                var ds = new GarbageLogDetailDataSet();
                foreach (var table in _garbageLog.Select().Where(r => trackID.Equals(r["TrackID"]) && logTime.Equals(r["LogTime"])))
                {
                    var row = ds.LogDetail.NewRow();
                    row.TableName = (string)table["TableName"];
                    row.StartTime = row.EndTime = logTime;
                    row.Elapsed = TimeSpan.Zero;
                    row.Deleted = (int)table["Deleted"];
                    row.StatementText = (string)table["StatementText"];
                    ds.LogDetail.Rows.Add(row);
                }
                return ds;
            }
        }

        [WebMethod]
        public ItemSetListDataSet ItemSetList(Guid trackID)
        {
            lock (Store.Data)
            {
                var ds = new ItemSetListDataSet();
                Store.Fill(ds.ItemSet, Store.Rows("ItemSet", "TrackID", trackID));
                return ds;
            }
        }

        [WebMethod]
        public EventListDataSet EventList(Guid trackID, bool export, int lowestSeverity)
        {
            lock (Store.Data)
            {
                var ds = new EventListDataSet();
                Store.Fill(ds.Event, Store.Rows("Event", "TrackID", trackID).Where(e => export.Equals(e["Export"]) && (int)e["Severity"] <= lowestSeverity));
                return ds;
            }
        }

        [WebMethod]
        public ValuesetListDataSet ValuesetList(Guid trackID, string projectTypesXml)
        {
            lock (Store.Data)
            {
                var ds = new ValuesetListDataSet();
                Store.Fill(ds.Valueset, Store.Rows("Valueset", "TrackID", trackID).Where(r => _ProjectTypes(projectTypesXml).Contains((string)r["ProjectType"])));
                return ds;
            }
        }

        [WebMethod]
        public void ValuesetSaveBaseline(Guid trackID, bool source)
        {
            lock (Store.Data)
            {
                foreach (var valueset in Store.Rows("Valueset", "TrackID", trackID).Where(v => (source ? "Source" : "Target").Equals(v["ProjectType"])))
                {
                    valueset["Baseline"] = valueset["Count"];
                }
            }
        }

        [WebMethod]
        public RunparameterDataSet Runparameter_List(Guid trackID, string projectTypesXml)
        {
            lock (Store.Data)
            {
                var ds = new RunparameterDataSet();
                Store.Fill(ds.RunParameter, Store.Rows("RunParameter", "TrackID", trackID).Where(r => _ProjectTypes(projectTypesXml).Contains((string)r["ProjectType"])));
                return ds;
            }
        }

        [WebMethod]
        public void Runparameter_Set(Guid trackID, string userName, Guid projectID, Guid itemID, string value)
        {
            lock (Store.Data)
            {
                Store.Rows("RunParameter", "TrackID", trackID).Single(p => projectID.Equals(p["ProjectID"]) && itemID.Equals(p["ItemID"]))["Value"] = value;
            }
        }

        [WebMethod]
        public ExtensionUsage[] ExtensionUsageTypeList(Guid trackID, byte extensionType)
        {
            lock (Store.Data)
            {
                return Store.Rows("ExtensionUsage", "TrackID", trackID).Where(u => extensionType.Equals(u["_ExtensionTypeCode"]))
                    .Select(u => new ExtensionUsage { ID = (Guid)u["ID"], Name = (string)u["Name"], IsDefault = (bool)u["IsDefault"] }).ToArray();
            }
        }

        [WebMethod]
        public ExtensionUsageDataSet ExtensionUsageList(Guid trackID, string userName)
        {
            lock (Store.Data)
            {
                var ds = new ExtensionUsageDataSet();
                Store.Fill(ds.ExtensionUsage, Store.Rows("ExtensionUsage", "TrackID", trackID));
                Store.Fill(ds.Extension, Store.Table("Extension").Select());
                return ds;
            }
        }

        [WebMethod]
        public void ExtensionUsageAdd(Guid trackID, string name, string extensionClassName, string extensionDisplayName, byte extensionType, string parameterValuesXml)
        {
            lock (Store.Data)
            {
                bool first = !Store.Rows("ExtensionUsage", "TrackID", trackID).Any(u => extensionType.Equals(u["_ExtensionTypeCode"]));
                Store.Table("ExtensionUsage").Rows.Add(Guid.NewGuid(), trackID, name, first, extensionType, extensionDisplayName, extensionClassName, parameterValuesXml);
            }
        }

        [WebMethod]
        public void ExtensionUsageModify(Guid trackID, Guid usageID, string name, string extensionClassName, string extensionDisplayName, string parameterValuesXml)
        {
            lock (Store.Data)
            {
                var usage = Store.Find("ExtensionUsage", usageID);
                usage["Name"] = name;
                usage["ExtensionClassName"] = extensionClassName;
                usage["ExtensionDisplayName"] = extensionDisplayName;
                usage["Parameters"] = parameterValuesXml;
            }
        }

        [WebMethod]
        public void ExtensionUsageDelete(Guid trackID, Guid usageID)
        {
            lock (Store.Data)
            {
                Store.Find("ExtensionUsage", usageID).Delete();
                Store.Data.AcceptChanges();
            }
        }

        [WebMethod]
        public void ExtensionUsageSetDefault(Guid trackID, Guid usageID)
        {
            lock (Store.Data)
            {
                var usage = Store.Find("ExtensionUsage", usageID);
                foreach (var other in Store.Rows("ExtensionUsage", "TrackID", trackID).Where(u => usage["_ExtensionTypeCode"].Equals(u["_ExtensionTypeCode"])))
                {
                    other["IsDefault"] = other == usage;
                }
            }
        }

        [WebMethod]
        public int JobCreateDebug(Guid trackID, string userName, int jobTypeId, Guid clientID, XmlElement parameters, string header)
        {
            lock (Store.Data)
            {
                JobSubmit(trackID, userName, jobTypeId, clientID, header, true, parameters);
                return (int)Store.Rows("JobInstance", "ClientID", clientID).Single()["JobInstanceId"];
            }
        }

        [WebMethod]
        public PipelineConcurrencyDataSet PipelineConcurrency_List(Guid trackID)
        {
            lock (Store.Data)
            {
                var ds = new PipelineConcurrencyDataSet();
                Store.Fill(ds.Concurrency, Store.Table("Concurrency").Select());
                return ds;
            }
        }

        [WebMethod]
        public void PipelineConcurrency_Set(Guid trackID, string tag, short trackLimit, short masterLimit)
        {
            lock (Store.Data)
            {
                var concurrency = Store.Find("Concurrency", tag);
                concurrency["LimitTrack"] = trackLimit;
                concurrency["LimitMaster"] = masterLimit;
            }
        }

        /// <summary>The track's entities as the Model's MigBusinessEntity reads them.</summary>
        [WebMethod]
        public XmlNode EntityListElement(Guid trackID)
        {
            lock (Store.Data)
            {
                var doc = new XmlDocument();
                doc.LoadXml(new XElement("Entities", Store.Rows("Entity", "TrackID", trackID).Select(e => new XElement("Entity",
                    new XAttribute("businessEntityID", e["BusinessEntityID"]), new XAttribute("businessEntityName", e["BusinessEntityName"]),
                    new XAttribute("entityID", e["EntityID"]), new XAttribute("entityName", e["EntityName"])))).ToString());
                return doc.DocumentElement;
            }
        }

        [WebMethod]
        public ExportEntityStatusList ExportEntityStatusList(Guid trackID, bool includeIgnored, string userName)
        {
            lock (Store.Data)
            {
                var ds = new ExportEntityStatusList();
                Store.Fill(ds.Entity, Store.Rows("Entity", "TrackID", trackID).Where(e => includeIgnored || !(bool)e["Ignored"]));
                return ds;
            }
        }

        [WebMethod]
        public void ExportEntitySetIgnored(Guid trackID, Guid entityID, bool ignored)
        {
            lock (Store.Data)
            {
                Store.Find("Entity", entityID)["Ignored"] = ignored;
            }
        }

        [WebMethod]
        public ExportSourceViewStatusList ExportSourceViewStatusList(Guid trackID, string userName)
        {
            lock (Store.Data)
            {
                var ds = new ExportSourceViewStatusList();
                Store.Fill(ds.SourceView, Store.Rows("SourceView", "TrackID", trackID));
                return ds;
            }
        }

        [WebMethod]
        public string ExportSourceViewAcceptedQueryPlan(Guid trackID, string userName, Guid viewID)
        {
            lock (Store.Data)
            {
                return Store.Rows("SourceView", "ItemID", viewID).Single()["AcceptedQueryPlan"] as string;
            }
        }

        [WebMethod]
        public string ExportSourceViewCurrentQueryPlan(Guid trackID, string userName, Guid viewID)
        {
            lock (Store.Data)
            {
                return Store.Rows("SourceView", "ItemID", viewID).Single()["CurrentQueryPlan"] as string;
            }
        }

        [WebMethod]
        public void ExportSourceViewSetForceInScope(Guid trackID, string fullName, bool forceInScope)
        {
            lock (Store.Data)
            {
                Store.Rows("SourceView", "TrackID", trackID).Single(v => fullName.Equals(v["FullName"]))["ForceInScope"] = forceInScope;
            }
        }

        [WebMethod]
        public void ExportSourceViewSaveBaseline(Guid trackID)
        {
            _SaveBaseline("SourceView", trackID);
        }

        /// <summary>The tables, the track's reformatter extensions, and the folders of received and of formatted files.</summary>
        [WebMethod]
        public ExportSourceTableStatusList ExportSourceTableStatusList(Guid trackID, string userName)
        {
            lock (Store.Data)
            {
                var ds = new ExportSourceTableStatusList();
                Store.Fill(ds.SourceTable, Store.Rows("SourceTable", "TrackID", trackID));
                Store.Fill(ds.Reformatter, Store.Rows("ExtensionUsage", "TrackID", trackID).Where(u => ((byte)ExtensionType.ExportFilesUnloader).Equals(u["_ExtensionTypeCode"])));
                foreach (var path in new[] { _TrackFolder(trackID, MigTrackFolder.ExportSourceRoot), Path.Combine(_TrackFolder(trackID, MigTrackFolder.ExportSourceRoot), "Formatted") })
                {
                    var location = ds.Location.NewRow();
                    location.Path = path;
                    ds.Location.Rows.Add(location);
                }
                return ds;
            }
        }

        [WebMethod]
        public void ExportSourceTableSetForceInScope(Guid trackID, string fullName, bool forceInScope)
        {
            lock (Store.Data)
            {
                Store.Rows("SourceTable", "TrackID", trackID).Single(t => fullName.Equals(t["FullName"]))["ForceInScope"] = forceInScope;
            }
        }

        [WebMethod]
        public void ExportSourceTableSetReformat(Guid trackID, string fullName, Guid reformatExtensionID)
        {
            lock (Store.Data)
            {
                Store.Rows("SourceTable", "TrackID", trackID).Single(t => fullName.Equals(t["FullName"]))["ReformatExtensionID"] = reformatExtensionID;
            }
        }

        [WebMethod]
        public void ExportSourceTableSaveBaseline(Guid trackID)
        {
            _SaveBaseline("SourceTable", trackID);
        }

        /// <summary>The valueset's rows: the stand-in keeps no valueset content, so the set has its name and count only.</summary>
        [WebMethod]
        public DataSet ValuesetGet(Guid trackID, Guid projectID, Guid itemID)
        {
            lock (Store.Data)
            {
                var valueset = Store.Rows("Valueset", "ItemID", itemID).Single();
                var ds = new DataSet("Valueset");
                var table = ds.Tables.Add((string)valueset["Name"]);
                table.Columns.Add("Name");
                table.Columns.Add("Count", typeof(int));
                table.Rows.Add(valueset["Name"], valueset["Count"]);
                return ds;
            }
        }

        /// <summary>The folders under the track's folder, nested.</summary>
        [WebMethod]
        public string GetFolderTree(Guid trackID, MigTrackFolder trackFolder, string userName)
        {
            Func<DirectoryInfo, XElement> tree = null;
            tree = dir => new XElement("Folder", new XAttribute("name", dir.Name), dir.GetDirectories().Select(tree));
            return tree(new DirectoryInfo(_TrackFolder(trackID, trackFolder))).ToString();
        }

        /// <summary>The files of a folder under the track's folder, size in bytes.</summary>
        [WebMethod]
        public string GetFolderContent(Guid trackID, MigTrackFolder trackFolder, string subFolder, string userName)
        {
            var dir = Directory.CreateDirectory(Path.Combine(_TrackFolder(trackID, trackFolder), subFolder.Replace('\\', '/')));
            return new XElement("Folder", dir.GetFiles().Select(f => new XElement("File", new XAttribute("size", f.Length),
                new XAttribute("date", f.LastWriteTime.ToString("s")), f.Name))).ToString();
        }

        /// <summary>Zips the files (no files: the whole folder) into the file transfer folder; returns the remote file name to get.</summary>
        [WebMethod]
        public string ZipFiles(Guid trackID, MigTrackFolder trackFolder, string subFolder, string[] files, string userName)
        {
            var dir = Path.Combine(_TrackFolder(trackID, trackFolder), subFolder.Replace('\\', '/'));
            var remoteFileName = Guid.NewGuid().ToString("N") + ".zip";
            using (var zip = ZipFile.Open(Path.Combine(FileTransferService.Folder, remoteFileName), ZipArchiveMode.Create))
            {
                foreach (var file in files.Any() ? files : Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length + 1)))
                {
                    zip.CreateEntryFromFile(Path.Combine(dir, file), file);
                }
            }
            return remoteFileName;
        }

        // The garbage collector's passes: track, pass time, table, rows deleted, statement.
        private static readonly DataTable _garbageLog = new DataTable
        {
            Columns = { { "TrackID", typeof(Guid) }, { "LogTime", typeof(DateTime) }, { "TableName", typeof(string) }, { "Deleted", typeof(int) }, { "StatementText", typeof(string) } }
        };

        /// <summary>A garbage collector pass: deletes the jobs that ended more than the track's JobRetentionDays ago, with their instances and logs.</summary>
        private static void _CollectGarbage(Guid trackID)
        {
            var option = Store.Rows("Option", "TrackID", trackID).Concat(Store.Table("Option").Select("TrackID IS NULL")).First(o => "JobRetentionDays".Equals(o["OptionName"]));
            var now = DateTime.Now;
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            var before = now.AddDays(-int.Parse((option["OverriddenValue"] as string) ?? (string)option["OptionValue"]));
            var jobs = Store.Rows("Job", "TrackID", trackID).Where(j => j["TimeEnd"] is DateTime end && end < before).ToList();
            var instances = jobs.SelectMany(j => Store.Rows("JobInstance", "JobId", j["JobId"])).ToList();
            var logs = instances.SelectMany(i => Store.Rows("JobInstanceLog", "ClientID", i["ClientID"])).ToList();
            foreach (var deleted in new[] { Tuple.Create("JobInstanceLog", logs), Tuple.Create("JobInstance", instances), Tuple.Create("Job", jobs) })
            {
                deleted.Item2.ForEach(r => r.Table.Rows.Remove(r));
                _garbageLog.Rows.Add(trackID, now, deleted.Item1, deleted.Item2.Count, "DELETE " + deleted.Item1 + " OF JOBS ENDED BEFORE " + before.ToString("s"));
            }
        }

        /// <summary>A track's folder on this machine, made when first asked for.</summary>
        private static string _TrackFolder(Guid trackID, MigTrackFolder trackFolder)
        {
            return Directory.CreateDirectory(Path.Combine(FileTransferService.Folder, "Tracks", trackID.ToString(), trackFolder.ToString())).FullName;
        }

        private static void _SaveBaseline(string table, Guid trackID)
        {
            lock (Store.Data)
            {
                foreach (var row in Store.Rows(table, "TrackID", trackID))
                {
                    row["BaselineCount"] = row["LoadedCount"];
                }
            }
        }

        /// <summary>A new instance of the job: queued (cancelable, its priority settable) while the track is not running, else finished at once.</summary>
        private static void _Run(DataRow job, Guid clientID, string userName)
        {
            int instanceId = Store.NextId("JobInstance");
            var instance = Store.Table("JobInstance").Rows.Add(instanceId, job["JobId"], job["TrackID"], clientID, (int)JobStateCode.Waiting, (int)ExecutionStateCode.Queued, DBNull.Value, DBNull.Value, userName, 0, "Director.Engine", "4.0");
            job["TimeStart"] = job["TimeEnd"] = DBNull.Value;
            job["JobStateNum"] = (int)JobStateCode.Waiting;
            job["ExecutionState"] = (int)ExecutionStateCode.Queued;
            job["Cancelable"] = true;
            job["LastInstanceId"] = instanceId;
            _Log(instance, "Job " + job["JobId"] + " queued by " + userName);
            if ((int)ProcessState.Running == (int)Store.Find("Track", job["TrackID"])["ProcessState"])
            {
                _Finish(instance);
            }
        }

        /// <summary>The queued instance and its job run and end at once.</summary>
        private static void _Finish(DataRow instance)
        {
            var job = Store.Find("Job", instance["JobId"]);
            var now = DateTime.Now;
            instance["TimeStart"] = instance["TimeEnd"] = job["TimeStart"] = job["TimeEnd"] = now;
            instance["JobStateNum"] = job["JobStateNum"] = (int)JobStateCode.Succeeded;
            instance["ExecutionStateNum"] = job["ExecutionState"] = (int)ExecutionStateCode.Ended;
            job["Cancelable"] = false;
            _Log(instance, "Job " + job["JobId"] + " started");
            _Log(instance, "Job " + job["JobId"] + " finished");
        }

        private static void _Log(DataRow instance, string message)
        {
            Store.Table("JobInstanceLog").Rows.Add(instance["ClientID"], message, 0, DateTime.Now);
        }
    }
}
