using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;
using SelvaVex;
using SelvaVex.Director.Client.Model.MasterProxy;
using SelvaVex.Director.Public;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Model
{
	public class Track : DomainRowObjectBase<TrackService, MasterPulseDataSet.TrackTableRow>
	{
		public Track(Domain domain, MasterPulseDataSet.TrackTableRow row) : base(domain, row)
		{
		}

		public Guid TrackID => Row.TrackID;
		public Server Server => Domain.Servers[Row.ServerId];
		public Project Project => Domain.Projects[Row.ProjectID];
		public int NumberOnServer => Row.NumberOnServer;
		public ProcessState ProcessState => (ProcessState)Row.ProcessState;
		public int ProcessId => Row.ProcessId;
		public bool HasError => Error != null;

		public string Error
		{
			get
			{
				// An empty or null ProcessError both count as no error, so HasError is false for
				// either.
				if (!string.IsNullOrEmpty(Row.ProcessError))
				{
					return Row.ProcessError;
				}
				else
				{
					return null;
				}
			}
		}

		public string Description => Row.Description;

		/// <summary>
		/// The proxy is fetched from the factory on every access, so one call may touch more than
		/// one instance.
		/// </summary>
		protected override TrackService Proxy => Domain.ProxyFactory.GetTrackProxyInstance();

		public override string ToString()
		{
			// When server descriptions are enabled, a null description falls back to the machine
			// name.
			var serverName = !Domain.ServerDescriptionInTrackWindow ? Server.MachineName : Server.Description ?? Server.MachineName;
			return $"{Project.ProjectName} {Description} [{serverName} - Track {NumberOnServer}]";
		}

		internal override void SetRow(MasterPulseDataSet.TrackTableRow row)
		{
			// When the row moves to another project, the track moves from the old project to the
			// new one. This runs before base.SetRow, because Project and TrackID still read the old
			// row until then. The same pulse may already have removed the old project.
			if (!row.ProjectID.Equals(Row.ProjectID))
			{
				if (Domain.Projects.ContainsKey(Row.ProjectID)) { Project.Tracks.Remove(TrackID); }
				Domain.Projects[row.ProjectID].Tracks.Add(row.TrackID, this);
			}

			// Same re-registration for a server change. Server still resolves through the old
			// row's ServerId at this point.
			if (!row.ServerId.Equals(Row.ServerId))
			{
				if (Domain.Servers.ContainsKey(Row.ServerId)) { Server.Tracks.Remove(TrackID); }
				Domain.Servers[row.ServerId].Tracks.Add(row.TrackID, this);
			}

			base.SetRow(row);
		}

		#region Web service calling methods

		public TrackUserProfile UserProfile_Get()
		{
			// The profile is built on the master service, not on this track's proxy.
			return new TrackUserProfile(Domain.Master, TrackID, UserName);
		}

		public XmlElement TrackGetMenuTree()
		{
			return Proxy.Call(() => Proxy.TrackGetMenuTree());
		}

		public void StartTrack()
		{
			Proxy.Call(() => Proxy.StartTrack(TrackID, UserName));
		}

		public void StopTrack()
		{
			Proxy.Call(() => Proxy.StopTrack(TrackID, UserName));
		}

		public DataServicesPreviewDataSet GetDataServicesSetupPreview(bool exp, bool cnv)
		{
			// Timeout is 1000 * 60 ms = 60 s, longer than the default for the preview call.
			return Proxy.Call(() => Proxy.GetDataServicesSetupPreview(TrackID, UserName, exp, cnv), 1000 * 60);
		}

		public ExportSetupPreview GetExportSetupPreview(bool dropSourceTables)
		{
			return Proxy.Call(() => Proxy.GetExportSetupPreview(TrackID, UserName, dropSourceTables), 1000 * 60);
		}

		public GlobalCounterDataSet GetGlobalCounters()
		{
			return Proxy.Call(() => Proxy.GetGlobalCounters(TrackID));
		}

		public ItemSetListDataSet ItemSetList()
		{
			return Proxy.Call(() => Proxy.ItemSetList(TrackID));
		}

		public string ZipFiles(MigTrackFolder trackFolder, string subFolder, IEnumerable<string> files)
		{
			// A null subFolder is sent as an empty string. The files sequence is materialized once
			// into an array.
			return Proxy.Call(() => Proxy.ZipFiles(TrackID, trackFolder, subFolder ?? string.Empty, files.ToArray(), UserName));
		}

		public XElement GetFolderContent(MigTrackFolder trackFolder, string subFolder = null)
		{
			// The service returns XML text, which is parsed here. Malformed text throws
			// XmlException.
			return XElement.Parse(Proxy.Call(() => Proxy.GetFolderContent(TrackID, trackFolder, subFolder ?? string.Empty, UserName)));
		}

		public XElement GetFolderTree(MigTrackFolder trackFolder)
		{
			return XElement.Parse(Proxy.Call(() => Proxy.GetFolderTree(TrackID, trackFolder, UserName)));
		}

		public AssemblyDataSet GetAssemblyList()
		{
			return Proxy.Call(() => Proxy.GetAssemblyList(TrackID, UserName));
		}

		public ImportEntityStatusList ImportEntityStatusList()
		{
			// Timeout is 3600000 ms = 1 hour.
			return Proxy.Call(() => Proxy.ImportEntityStatusList(TrackID), 3600000);
		}

		public IEnumerable<MigBusinessEntityBase> GetBusinessEntityList()
		{
			// Both entity lists read the same EntityListElement response and only deserialize it
			// into different types.
			return MigBusinessEntity.Deserialize(Proxy.Call(() => Proxy.EntityListElement(TrackID))).Cast<MigBusinessEntityBase>();
		}

		public List<MigExportEntityBase> GetExportEntityList()
		{
			return MigExportEntity.Deserialize(Proxy.Call(() => Proxy.EntityListElement(TrackID))).Cast<MigExportEntityBase>().ToList();
		}

		public EventListDataSet EventList(bool export, int lowestSeverity)
		{
			// Timeout is 30 * 60 * 1000 ms = 30 minutes, as for the export status list below.
			return Proxy.Call(() => Proxy.EventList(TrackID, export, lowestSeverity), 30 * 60 * 1000);
		}

		public ExportEntityStatusList ExportListEntityStatus(bool includeIgnored)
		{
			return Proxy.Call(() => Proxy.ExportEntityStatusList(TrackID, includeIgnored, UserName), 30 * 60 * 1000);
		}

		public void ExportEntitySetIgnored(Guid entityID, bool ignored)
		{
			Proxy.Call(() => Proxy.ExportEntitySetIgnored(TrackID, entityID, ignored));
		}

		public ExportSourceViewStatusList ExportSourceViewStatusList()
		{
			return Proxy.Call(() => Proxy.ExportSourceViewStatusList(TrackID, UserName));
		}

		public string ExportSourceViewAcceptedQueryPlan(Guid viewID)
		{
			return Proxy.Call(() => Proxy.ExportSourceViewAcceptedQueryPlan(TrackID, UserName, viewID));
		}

		public string ExportSourceViewCurrentQueryPlan(Guid viewID)
		{
			return Proxy.Call(() => Proxy.ExportSourceViewCurrentQueryPlan(TrackID, UserName, viewID));
		}

		public ExportSourceTableStatusList ExportSourceTableStatusList()
		{
			// Timeout is 5 * 60 * 1000 ms = 5 minutes.
			return Proxy.Call(() => Proxy.ExportSourceTableStatusList(TrackID, UserName), 5 * 60 * 1000);
		}

		public JobListDataSet JobList()
		{
			return Proxy.Call(() => Proxy.JobList(TrackID));
		}

		public JobInfoDataSet JobGet(int jobId)
		{
			return Proxy.Call(() => Proxy.JobGet(TrackID, jobId));
		}

		/// <summary>
		/// Returns a list of messages for the specific job. 
		/// </summary>
		public JobEventListDataSet JobEventList(int jobId, int lowestSeverity)
		{
			// Timeout is 3 * 60 * 1000 ms = 3 minutes.
			return Proxy.Call(() => Proxy.JobEventList(TrackID, jobId, lowestSeverity), 3 * 60 * 1000);
		}

		public JobEventParameterDataSet JobEventParameterList(int jobId, Guid entityID, Guid eventID, string message, int limit, EventSeverity severity, EventReceiver receiver)
		{
			// Severity and receiver are sent as their underlying int values, so the enum numbering
			// must match the service.
			return Proxy.Call(() => Proxy.JobEventParameterList(TrackID, jobId, entityID, eventID, message, limit, (int)severity, (int)receiver), 3 * 60 * 1000);
		}

		public void JobSetBatchSize(int jobId, int batchSize)
		{
			Proxy.Call(() => Proxy.JobSetBatchSize(TrackID, jobId, batchSize));
		}

		public void JobSetConcurrencyMax(int max)
		{
			Proxy.Call(() => Proxy.JobSetConcurrencyMax(TrackID, max, UserName));
		}

		public JobConcurrencyDataSet JobGetConcurrency()
		{
			return Proxy.Call(() => Proxy.JobGetConcurrency(TrackID, UserName));
		}

		public void JobSetPriority(int jobInstanceId, PriorityCode priority)
		{
			// The priority is sent as its int value.
			Proxy.Call(() => Proxy.JobSetPriority(TrackID, jobInstanceId, (int)priority, UserName));
		}

		public JobInstanceDataSet JobInstanceList(int jobId)
		{
			return Proxy.Call(() => Proxy.JobInstanceList(TrackID, jobId));
		}

		public JobInstanceLogDataSet JobInstanceListLog(Guid instanceID)
		{
			return Proxy.Call(() => Proxy.JobInstanceListLog(TrackID, instanceID));
		}

		/// <summary>
		/// Returns all performance counters with aggregated statistics.
		/// </summary>
		public PerformanceCounterDataSet PerformanceCounter_List()
		{
			return Proxy.Call(() => Proxy.PerformanceCounterList(TrackID, UserName));
		}



		public bool Garbage_EnabledGet()
		{
			return Proxy.Call(() => Proxy.Garbage_EnabledGet(TrackID, UserName));
		}

		public bool Garbage_EnabledSet(bool enabled)
		{
			return Proxy.Call(() => Proxy.Garbage_EnabledSet(TrackID, enabled, UserName));
		}

		public GarbageLogDataSet Garbage_ListLog()
		{
			return Proxy.Call(() => Proxy.Garbage_ListLog(TrackID));
		}

		public GarbageLogDetailDataSet Garbage_ListLogDetail(DateTime logTime)
		{
			return Proxy.Call(() => Proxy.Garbage_ListLogDetail(TrackID, logTime));
		}

		public ProfileFrameDataSet Profile_ListAll(int jobInstanceId)
		{
			return Proxy.Call(() => Proxy.Profile_ListAll(TrackID, jobInstanceId));
		}

		/// <summary>
		/// Loads all valuesets on the track, filters the result by project type.
		/// </summary>
		/// <param name="projectTypes">
		/// One or more project types to be selected.
		/// You may use commas or semi-colons to separate multiple project type names.
		/// (e.g. "MigrationSource;MigrationTarget" or "MigrationSource,MigrationTarget")
		/// </param>
		/// <returns></returns>
		public ValuesetListDataSet ValuesetList(string projectTypes)
		{
			// Project types are sent as serialized list XML rather than the raw string.
			return Proxy.Call(() => Proxy.ValuesetList(TrackID, _CommaSepToList(projectTypes)));
		}

		public void ValuesetSaveBaseline(bool source)
		{
			Proxy.Call(() => Proxy.ValuesetSaveBaseline(TrackID, source));
		}

		public void ExportSourceViewSetForceInScope(string fullName, bool forceInScope)
		{
			Proxy.Call(() => Proxy.ExportSourceViewSetForceInScope(TrackID, fullName, forceInScope));
		}

		public void ExportSourceViewSaveBaseline()
		{
			Proxy.Call(() => Proxy.ExportSourceViewSaveBaseline(TrackID));
		}

		public void ExportSourceTableSaveBaseline()
		{
			Proxy.Call(() => Proxy.ExportSourceTableSaveBaseline(TrackID));
		}

		/// <summary>
		/// Returns a DataSet with properties to build a valueset dialog.
		/// </summary>
		public DataSet ValuesetGet(Guid projectID, Guid itemID)
		{
			var result = Proxy.Call(() => Proxy.ValuesetGet(TrackID, projectID, itemID));

			// Byte[] isn't properly marshalled as char[] -- translate
			if (result.Tables.Count > 0)
			{
				// Only the first table is translated. A result with no tables is returned
				// unchanged.
				result.Tables[0].TranslateByteColumnsToChar();
			}
			return result;
		}

		/// <summary>
		/// Return existing runtime parameters.
		/// </summary>
		/// <param name="projectTypes">
		/// One or more project types to be selected.
		/// You may use commas or semi-colons to separate multiple project type names.
		/// (e.g. "MigrationSource;MigrationTarget" or "MigrationSource,MigrationTarget")
		/// </param>
		public RunparameterDataSet Runparameter_List(string projectTypes)
		{
			return Proxy.Call(() => Proxy.Runparameter_List(TrackID, _CommaSepToList(projectTypes)));
		}

		public void Runparameter_Set(Guid projectID, Guid itemID, string value)
		{
			Proxy.Call(() => Proxy.Runparameter_Set(TrackID, UserName, projectID, itemID, value));
		}

		public void ExportSourceTableSetForceInScope(string fullName, bool forceInScope)
		{
			Proxy.Call(() => Proxy.ExportSourceTableSetForceInScope(TrackID, fullName, forceInScope));
		}

		public void ExportSourceTableSetReformat(string fullName, Guid reformatExtensionID)
		{
			Proxy.Call(() => Proxy.ExportSourceTableSetReformat(TrackID, fullName, reformatExtensionID));
		}

		public void ExportSourceFileSetReformat(string fileName, Guid reformatExtensionID)
		{
			Proxy.Call(() => Proxy.ExportSourceFileSetReformat(TrackID, fileName, reformatExtensionID));
		}

		public void CancelJob(int jobInstanceId)
		{
			Proxy.Call(() => Proxy.JobCancel(TrackID, UserName, jobInstanceId));
		}

		/// <summary>
		///  Creates a job with the specified jobTypeId and parameters, submits it and runs it
		/// </summary>
		/// <param name="jobPrm">Job parameters</param>
		/// <param name="header">Job logs header (Source Track and Target Track Names)</param>
		public int JobCreateDebug(JobParameters.JobParameters jobPrm, string header)
		{
			// Same version stamp as JobSubmit, applied before the parameters are serialized.
			jobPrm.Parameters.SetValue("Client Version", Domain.Version);
			var clientID = Guid.NewGuid();
			return Proxy.Call(() => Proxy.JobCreateDebug(TrackID, UserName, jobPrm.JobTypeId, clientID, jobPrm.Parameters.Serialize().DocumentElement, header));
		}

		/// <summary>
		///  Submits a job with the specified jobTypeId and parameters. Optionally wait for the debug server
		/// </summary>
		/// <param name="jobPrm">Job parameters</param>
		/// <param name="header">Job logs header (Source Track and Target Track Names)</param>
		/// <returns>returns an instance of JobInstance class for the created job</returns>
		public IJobInstance JobSubmit(JobParameters.JobParameters jobPrm, string header, bool waitForDebug = false)
		{
			// Stamps the caller's version into the parameters before serializing. This overwrites
			// any "Client Version" the caller set and changes the passed JobParameters object
			// itself.
			jobPrm.Parameters.SetValue("Client Version", Domain.Version);
			// A new client-generated ID identifies this submission. The returned JobInstance polls
			// log and state by this ID, not by a server job ID, so the same ID must be passed to
			// JobSubmit and to both callbacks.
			var clientID = Guid.NewGuid();
			Proxy.Call(() => Proxy.JobSubmit(TrackID, UserName, jobPrm.JobTypeId, clientID, header, waitForDebug, jobPrm.Parameters.Serialize().DocumentElement));
			// Both callbacks call the service again each time they are invoked, so every read of
			// log or state is a fresh round trip to the track server.
			return new JobInstance(() => Proxy.Call(() => Proxy.JobInstanceListLog(TrackID, clientID)), () => (JobStateCode)Proxy.Call(() => Proxy.JobInstanceGetState(TrackID, clientID)));
		}

		/// <summary>
		/// Restart the process pipeline by clearing any blocking errors and attempting to process as many entities as possible.
		/// </summary>
		public IJobInstance JobRestart(int jobId, bool waitForDebug)
		{
			// Restart also gets a fresh client ID, so the returned instance follows this restart
			// rather than earlier runs of the same job.
			var clientID = Guid.NewGuid();
			Proxy.Call(() => Proxy.JobRestart(TrackID, UserName, jobId, clientID, waitForDebug));
			return new JobInstance(() => Proxy.Call(() => Proxy.JobInstanceListLog(TrackID, clientID)), () => (JobStateCode)Proxy.Call(() => Proxy.JobInstanceGetState(TrackID, clientID)));
		}

		/// <summary>
		/// Removes all Jobs from database.
		/// </summary>
		public void Setup_JobClear()
		{
			Proxy.Call(() => Proxy.Setup_JobClear(TrackID));
		}

		/// <summary>
		/// Gets internal name-value pair parameters of the track
		/// </summary>
		public TrackProxy.OptionsDataSet GetTrackOptions()
		{
			return Proxy.Call(() => Proxy.GetTrackOptions(TrackID));
		}

		/// <summary>
		/// Sets the value of the given option name of the track.
		/// </summary>
		public void Option_Set(string optionName, string optionValue)
		{
			Proxy.Call(() => Proxy.Option_Set(TrackID, optionName, optionValue));
		}

		/// <summary>
		/// List concurrency limits
		/// </summary>
		public TrackProxy.PipelineConcurrencyDataSet Concurrency_List()
		{
			return Proxy.Call(() => Proxy.PipelineConcurrency_List(TrackID));
		}

		/// <summary>
		/// Set concurrency limits
		/// </summary>
		/// <param name="masterLimit">Limit accross all instances of track or 0 for no limit</param>
		/// <param name="trackLimit">Limit within this instance of track or 0 for no limit</param>
		public void Concurrency_Set(string tag, short masterLimit, short trackLimit)
		{
			// The service takes trackLimit before masterLimit, the reverse of this method's
			// parameter order. Swapping them here would silently exchange the two limits.
			Proxy.Call(() => Proxy.PipelineConcurrency_Set(TrackID, tag, trackLimit, masterLimit));
		}

		public BaselineDataSet GetBaselineList()
		{
			return Proxy.Call(() => Proxy.GetBaselineList(TrackID));
		}

		public BaselineDataSet SaveBaseline(DateTime time, string title, string comment, bool setCurrent)
		{
			return Proxy.Call(() => Proxy.SaveBaseline(TrackID, time, title, comment, setCurrent));
		}

		public BaselineDataSet ModifyBaseline(int baselineId, DateTime time, string title, string comment)
		{
			return Proxy.Call(() => Proxy.ModifyBaseline(TrackID, baselineId, time, title, comment));
		}

		public BaselineDataSet SetBaselineCurrent(int baselineId)
		{
			return Proxy.Call(() => Proxy.SetBaselineCurrent(TrackID, baselineId));
		}

		/// <summary>
		/// Delete the given baseline record
		/// </summary>
		public BaselineDataSet DeleteBaseline(int baselineId)
		{
			return Proxy.Call(() => Proxy.DeleteBaseline(TrackID, baselineId));
		}

		public IEnumerable<ExtensionUsage> ExtensionUsageTypeList(ExtensionType extensionType)
		{
			// The extension type is narrowed to byte, so its enum values must fit into 0..255.
			return Proxy.Call(() => Proxy.ExtensionUsageTypeList(TrackID, (byte)extensionType));
		}

		/// <summary>
		/// Return all available extension usages
		/// </summary>
		public ExtensionUsageDataSet ExtensionUsageList()
		{
			return Proxy.Call(() => Proxy.ExtensionUsageList(TrackID, UserName));
		}

		/// <summary>
		/// Create a new extension usage record on track server
		/// </summary>
		/// <param name="name">Name to give to usage</param>
		/// <param name="parameterValuesXml">Definition of parameter values</param>
		public void ExtensionUsageAdd(string name, string extensionClassName, string extensionDisplayName, ExtensionType extensionType, XElement parameterValuesXml)
		{
			// Parameter XML is sent as unindented text, so whitespace from formatting is not
			// added.
			Proxy.Call(() => Proxy.ExtensionUsageAdd(TrackID, name, extensionClassName, extensionDisplayName, (byte)extensionType, parameterValuesXml.ToString(SaveOptions.DisableFormatting)));
		}

		/// <summary>
		/// Modify an existing extension usage record on track server
		/// </summary>
		/// <param name="usageID">ID of the extension usage to modify</param>
		/// <param name="name">Name to give to usage</param>
		/// <param name="parameterValuesXml">Definition of parameter values</param>
		public void ExtensionUsageModify(Guid usageID, string name, string extensionClassName, string extensionDisplayName, XElement parameterValuesXml)
		{
			// Uses the same compact serialization as ExtensionUsageAdd.
			Proxy.Call(() => Proxy.ExtensionUsageModify(TrackID, usageID, name, extensionClassName, extensionDisplayName, parameterValuesXml.ToString(SaveOptions.DisableFormatting)));
		}

		/// <summary>
		/// Delete the given extension usage
		/// </summary>
		public void ExtensionUsageDelete(Guid usageID)
		{
			Proxy.Call(() => Proxy.ExtensionUsageDelete(TrackID, usageID));
		}

		/// <summary>
		/// Set the given extension usage as default
		/// </summary>
		public void ExtensionUsageSetDefault(Guid usageID)
		{
			Proxy.Call(() => Proxy.ExtensionUsageSetDefault(TrackID, usageID));
		}

		#endregion

		/// <summary>
		/// Converts string of comma or semi-colon separated project types to an XML list of project type names.
		/// </summary>
		/// <example>"Migration Target;Migration Source" converts to <list><item>Migration Target</item><item>Migration Source</item></list></example>
		private static string _CommaSepToList(string commaSep)
		{
			var counter = 0;
			var list = new InfoList("list");
			// Splits on ',', ';' and '#'. Each piece is trimmed but not dropped, so "A;;B" or a
			// trailing separator sends an empty name. A null input throws here.
			foreach (var name in commaSep.Split(new[] { ',', ';', '#' }))
			{
				// Keys are the running index as text, so "A;B" is stored as "0"=A and "1"=B and
				// keeps the input order. Duplicate names are kept as separate entries.
				list.SetValue(counter.ToString(), name.Trim());
				counter++;
			}
			return list.Serialize().OuterXml;
		}
	}
}
