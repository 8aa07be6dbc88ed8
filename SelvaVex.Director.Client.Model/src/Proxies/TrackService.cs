/*
 * Exposes a track's remote operations as typed, blocking calls, each a thin wrapper that hands its
 * arguments to SoapHttpClientProtocol.Invoke and casts element 0 of the returned array to the
 * declared result. Every method carries a SoapDocumentMethod attribute whose action, request
 * namespace and response namespace are all built from ProxyDataSet.ServiceNamespace, so the calls
 * share one namespace and differ only by operation name. The class keeps no state of its own. The
 * endpoint Url, Timeout and credentials are base-class settings, and the Url has to be assigned
 * before the first call because no constructor here sets it. Nearly every operation takes a track
 * Guid first.
 */
using System;
using System.Data;
using System.Xml;
using SelvaVex.Director;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SelvaVex.Director.Client.Model.TrackProxy
{
    /// <summary>
    /// Client of the web service through which the master reaches a track: its jobs, state, files, setup and extensions.
    /// </summary>
    [WebServiceBinding(Name = "TrackServiceSoap", Namespace = ProxyDataSet.ServiceNamespace)]
    public class TrackService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The action is ServiceNamespace followed by the operation name. It can be built this way
        /// only because ServiceNamespace is a compile-time constant, which attribute arguments
        /// require. The same namespace qualifies both the request and the response elements, so the
        /// server has to publish under exactly this namespace.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "TrackGetMenuTree", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public XmlElement TrackGetMenuTree()
        {
            // Invoke looks up this method's SOAP mapping by the name string, so the string must
            // stay equal to the C# method name. The empty array sends a request with no
            // parameters, and element 0 of the result is the deserialized return value.
            return (XmlElement)Invoke("TrackGetMenuTree", new object[0])[0];
        }

        /// <summary>
        /// Calls that change a track's running state send userName next to the track Guid. The name
        /// travels as an ordinary string element, and nothing on this side checks it.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "StartTrack", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void StartTrack(Guid trackID, string userName)
        {
            // Invoke blocks until the response arrives or Timeout elapses. A server fault surfaces
            // as SoapException, and because the result array is discarded, that exception is the
            // caller's only sign of failure.
            Invoke("StartTrack", new object[] { trackID, userName });
        }

        /// <summary>
        /// Sends exactly the same argument shape as StartTrack; only the operation name, and so the
        /// SOAPAction, differs.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "StopTrack", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void StopTrack(Guid trackID, string userName)
        {
            Invoke("StopTrack", new object[] { trackID, userName });
        }

        /// <summary>
        /// The flags exp and cnv follow userName in that order.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetDataServicesSetupPreview", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public DataServicesPreviewDataSet GetDataServicesSetupPreview(Guid trackID, string userName, bool exp, bool cnv)
        {
            // Invoke pairs array items with the method's parameters by position, so the array
            // order has to match the signature. The declared return type drives deserialization,
            // which is what makes the cast to DataServicesPreviewDataSet succeed.
            return (DataServicesPreviewDataSet)Invoke("GetDataServicesSetupPreview", new object[] { trackID, userName, exp, cnv })[0];
        }

        /// <summary>
        /// In the wrapped document style, parameter names such as dropSourceTables become the XML
        /// element names of the request, so renaming a parameter changes the message the server
        /// receives.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetExportSetupPreview", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ExportSetupPreview GetExportSetupPreview(Guid trackID, string userName, bool dropSourceTables)
        {
            // The preview comes back as whatever ExportSetupPreview maps from the response
            // element; no post-processing happens here.
            return (ExportSetupPreview)Invoke("GetExportSetupPreview", new object[] { trackID, userName, dropSourceTables })[0];
        }

        /// <summary>
        /// Only the track Guid is sent, written in its standard string form.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetGlobalCounters", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public GlobalCounterDataSet GetGlobalCounters(Guid trackID)
        {
            // The counters arrive as a typed DataSet rebuilt from the response XML.
            return (GlobalCounterDataSet)Invoke("GetGlobalCounters", new object[] { trackID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ItemSetList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ItemSetListDataSet ItemSetList(Guid trackID)
        {
            // The track Guid is the only argument, so the listing is scoped to one track.
            return (ItemSetListDataSet)Invoke("ItemSetList", new object[] { trackID })[0];
        }

        /// <summary>
        /// The files array is serialized as a sequence of string elements, in array order.
        /// trackFolder is written according to how the MigTrackFolder type maps to XML.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ZipFiles", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string ZipFiles(Guid trackID, MigTrackFolder trackFolder, string subFolder, string[] files, string userName)
        {
            // The string result is returned untouched; any meaning it carries is left to the
            // caller.
            return (string)Invoke("ZipFiles", new object[] { trackID, trackFolder, subFolder, files, userName })[0];
        }

        /// <summary>
        /// Takes the same folder and subFolder pair as ZipFiles, followed by userName.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetFolderContent", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string GetFolderContent(Guid trackID, MigTrackFolder trackFolder, string subFolder, string userName)
        {
            // Folder content comes back as a single string, and any structure inside it has to be
            // parsed by the caller.
            return (string)Invoke("GetFolderContent", new object[] { trackID, trackFolder, subFolder, userName })[0];
        }

        /// <summary>
        /// Unlike GetFolderContent, no subFolder is sent, so the request names only the track
        /// folder.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetFolderTree", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string GetFolderTree(Guid trackID, MigTrackFolder trackFolder, string userName)
        {
            return (string)Invoke("GetFolderTree", new object[] { trackID, trackFolder, userName })[0];
        }

        /// <summary>
        /// userName is sent alongside the track Guid even though this call only reads.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetAssemblyList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public AssemblyDataSet GetAssemblyList(Guid trackID, string userName)
        {
            // The cast must match the declared return type AssemblyDataSet, since that type
            // decides how the response is deserialized.
            return (AssemblyDataSet)Invoke("GetAssemblyList", new object[] { trackID, userName })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ImportEntityStatusList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ImportEntityStatusList ImportEntityStatusList(Guid trackID)
        {
            // Only the track Guid is passed.
            return (ImportEntityStatusList)Invoke("ImportEntityStatusList", new object[] { trackID })[0];
        }

        /// <summary>
        /// Declared as XmlNode rather than XmlElement, so the response content is handed back as a
        /// raw node for the caller to navigate.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "EntityListElement", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public XmlNode EntityListElement(Guid trackID)
        {
            return (XmlNode)Invoke("EntityListElement", new object[] { trackID })[0];
        }

        /// <summary>
        /// lowestSeverity is a plain int, and no range is checked on this side.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "EventList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public EventListDataSet EventList(Guid trackID, bool export, int lowestSeverity)
        {
            // The export flag and severity are sent after the track Guid, in that order.
            return (EventListDataSet)Invoke("EventList", new object[] { trackID, export, lowestSeverity })[0];
        }

        /// <summary>
        /// includeIgnored decides whether the request asks for ignored entities as well; userName
        /// is sent last.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportEntityStatusList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ExportEntityStatusList ExportEntityStatusList(Guid trackID, bool includeIgnored, string userName)
        {
            return (ExportEntityStatusList)Invoke("ExportEntityStatusList", new object[] { trackID, includeIgnored, userName })[0];
        }

        /// <summary>
        /// Unlike most of the setters, this call sends no userName, only the track, the entity Guid
        /// and the flag.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportEntitySetIgnored", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExportEntitySetIgnored(Guid trackID, Guid entityID, bool ignored)
        {
            // Nothing is returned, so only a SoapException shows that the change was refused.
            Invoke("ExportEntitySetIgnored", new object[] { trackID, entityID, ignored });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceViewStatusList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ExportSourceViewStatusList ExportSourceViewStatusList(Guid trackID, string userName)
        {
            // Returns the status list for source views of the given track.
            return (ExportSourceViewStatusList)Invoke("ExportSourceViewStatusList", new object[] { trackID, userName })[0];
        }

        /// <summary>
        /// The accepted and current plan calls share one argument order, with userName placed
        /// before the viewID Guid.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceViewAcceptedQueryPlan", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string ExportSourceViewAcceptedQueryPlan(Guid trackID, string userName, Guid viewID)
        {
            // The plan is returned as one string, with no parsing here.
            return (string)Invoke("ExportSourceViewAcceptedQueryPlan", new object[] { trackID, userName, viewID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceViewCurrentQueryPlan", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string ExportSourceViewCurrentQueryPlan(Guid trackID, string userName, Guid viewID)
        {
            // Mirrors ExportSourceViewAcceptedQueryPlan and differs only in the operation name.
            return (string)Invoke("ExportSourceViewCurrentQueryPlan", new object[] { trackID, userName, viewID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceTableStatusList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ExportSourceTableStatusList ExportSourceTableStatusList(Guid trackID, string userName)
        {
            // Same trackID and userName shape as ExportSourceViewStatusList.
            return (ExportSourceTableStatusList)Invoke("ExportSourceTableStatusList", new object[] { trackID, userName })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public JobListDataSet JobList(Guid trackID)
        {
            // Jobs of one track are listed, keyed by the track Guid alone.
            return (JobListDataSet)Invoke("JobList", new object[] { trackID })[0];
        }

        /// <summary>
        /// Jobs are identified by an int jobId here, whereas job instances elsewhere use either an
        /// int jobInstanceId or a Guid instanceID.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobGet", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public JobInfoDataSet JobGet(Guid trackID, int jobId)
        {
            // The job details come back as a JobInfoDataSet.
            return (JobInfoDataSet)Invoke("JobGet", new object[] { trackID, jobId })[0];
        }

        /// <summary>
        /// Unlike EventList, this call sends no export flag; lowestSeverity follows the jobId.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobEventList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public JobEventListDataSet JobEventList(Guid trackID, int jobId, int lowestSeverity)
        {
            return (JobEventListDataSet)Invoke("JobEventList", new object[] { trackID, jobId, lowestSeverity })[0];
        }

        /// <summary>
        /// Eight arguments are sent in exactly this order. message, limit, severity and receiver
        /// travel as given, with no defaults or checks applied here.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobEventParameterList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public JobEventParameterDataSet JobEventParameterList(Guid trackID, int jobId, Guid entityID, Guid eventID, string message, int limit, int severity, int receiver)
        {
            // The array order must keep matching the eight-parameter signature, or values land in
            // the wrong request elements.
            return (JobEventParameterDataSet)Invoke("JobEventParameterList", new object[] { trackID, jobId, entityID, eventID, message, limit, severity, receiver })[0];
        }

        /// <summary>
        /// Sends no userName, unlike JobSetConcurrencyMax just below.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobSetBatchSize", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void JobSetBatchSize(Guid trackID, int jobId, int batchSize)
        {
            // batchSize is sent as an unchecked int.
            Invoke("JobSetBatchSize", new object[] { trackID, jobId, batchSize });
        }

        /// <summary>
        /// Takes no job id, so the maximum applies at track level, and userName is sent last.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobSetConcurrencyMax", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void JobSetConcurrencyMax(Guid trackID, int max, string userName)
        {
            // Returns nothing.
            Invoke("JobSetConcurrencyMax", new object[] { trackID, max, userName });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobGetConcurrency", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public JobConcurrencyDataSet JobGetConcurrency(Guid trackID, string userName)
        {
            // Reads back concurrency as a JobConcurrencyDataSet, given the track and userName.
            return (JobConcurrencyDataSet)Invoke("JobGetConcurrency", new object[] { trackID, userName })[0];
        }

        /// <summary>
        /// The target is a jobInstanceId rather than a jobId. userName comes last here, whereas
        /// JobCancel puts it before the id.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobSetPriority", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void JobSetPriority(Guid trackID, int jobInstanceId, int priority, string userName)
        {
            // priority is forwarded as an unchecked int.
            Invoke("JobSetPriority", new object[] { trackID, jobInstanceId, priority, userName });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobInstanceList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public JobInstanceDataSet JobInstanceList(Guid trackID, int jobId)
        {
            // Lists instances for one int jobId.
            return (JobInstanceDataSet)Invoke("JobInstanceList", new object[] { trackID, jobId })[0];
        }

        /// <summary>
        /// Log entries are keyed by a Guid instanceID rather than an int id.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobInstanceListLog", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public JobInstanceLogDataSet JobInstanceListLog(Guid trackID, Guid instanceID)
        {
            // Returns the instance log as a JobInstanceLogDataSet.
            return (JobInstanceLogDataSet)Invoke("JobInstanceListLog", new object[] { trackID, instanceID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "PerformanceCounterList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public PerformanceCounterDataSet PerformanceCounterList(Guid trackID, string userName)
        {
            // Returns counters for the track as a PerformanceCounterDataSet.
            return (PerformanceCounterDataSet)Invoke("PerformanceCounterList", new object[] { trackID, userName })[0];
        }

        /// <summary>
        /// The reply is unboxed to bool, so the deserialized value must be exactly a boolean for
        /// the cast to succeed.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Garbage_EnabledGet", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public bool Garbage_EnabledGet(Guid trackID, string userName)
        {
            return (bool)Invoke("Garbage_EnabledGet", new object[] { trackID, userName })[0];
        }

        /// <summary>
        /// This setter still returns a bool, which the server sends back in the response.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Garbage_EnabledSet", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public bool Garbage_EnabledSet(Guid trackID, bool enabled, string userName)
        {
            // The result is unboxed in the same way as in Garbage_EnabledGet.
            return (bool)Invoke("Garbage_EnabledSet", new object[] { trackID, enabled, userName })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Garbage_ListLog", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public GarbageLogDataSet Garbage_ListLog(Guid trackID)
        {
            // Lists garbage log entries for the track.
            return (GarbageLogDataSet)Invoke("Garbage_ListLog", new object[] { trackID })[0];
        }

        /// <summary>
        /// XmlSerializer writes logTime as xs:dateTime, so the DateTime Kind decides whether a zone
        /// offset is included in the request.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Garbage_ListLogDetail", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public GarbageLogDetailDataSet Garbage_ListLogDetail(Guid trackID, DateTime logTime)
        {
            // Returns the details for the given log time as a GarbageLogDetailDataSet.
            return (GarbageLogDetailDataSet)Invoke("Garbage_ListLogDetail", new object[] { trackID, logTime })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Profile_ListAll", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ProfileFrameDataSet Profile_ListAll(Guid trackID, int jobInstanceId)
        {
            // Keyed by an int jobInstanceId, as JobSetPriority is.
            return (ProfileFrameDataSet)Invoke("Profile_ListAll", new object[] { trackID, jobInstanceId })[0];
        }

        /// <summary>
        /// projectTypesXml travels as the text of a string element, so its markup is escaped rather
        /// than embedded. This differs from the XmlElement parameters of JobSubmit and
        /// JobCreateDebug.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ValuesetList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ValuesetListDataSet ValuesetList(Guid trackID, string projectTypesXml)
        {
            return (ValuesetListDataSet)Invoke("ValuesetList", new object[] { trackID, projectTypesXml })[0];
        }

        /// <summary>
        /// source is the only value besides the track Guid.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ValuesetSaveBaseline", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ValuesetSaveBaseline(Guid trackID, bool source)
        {
            Invoke("ValuesetSaveBaseline", new object[] { trackID, source });
        }

        /// <summary>
        /// The view is named by a fullName string, not by the viewID Guid that the query plan calls
        /// take.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceViewSetForceInScope", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExportSourceViewSetForceInScope(Guid trackID, string fullName, bool forceInScope)
        {
            // forceInScope is sent as given, with no check that fullName exists.
            Invoke("ExportSourceViewSetForceInScope", new object[] { trackID, fullName, forceInScope });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceViewSaveBaseline", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExportSourceViewSaveBaseline(Guid trackID)
        {
            // Takes only the track Guid; it is the view counterpart of
            // ExportSourceTableSaveBaseline.
            Invoke("ExportSourceViewSaveBaseline", new object[] { trackID });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceTableSaveBaseline", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExportSourceTableSaveBaseline(Guid trackID)
        {
            // Takes only the track Guid.
            Invoke("ExportSourceTableSaveBaseline", new object[] { trackID });
        }

        /// <summary>
        /// Declared as an untyped DataSet, so the response has to carry its own schema for the
        /// tables and columns to be rebuilt; callers reach tables by name.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ValuesetGet", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public DataSet ValuesetGet(Guid trackID, Guid projectID, Guid itemID)
        {
            // projectID and itemID follow the track Guid in this order.
            return (DataSet)Invoke("ValuesetGet", new object[] { trackID, projectID, itemID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Runparameter_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public RunparameterDataSet Runparameter_List(Guid trackID, string projectTypesXml)
        {
            // Takes projectTypesXml as an escaped string, like ValuesetList.
            return (RunparameterDataSet)Invoke("Runparameter_List", new object[] { trackID, projectTypesXml })[0];
        }

        /// <summary>
        /// The setting is addressed by the projectID and itemID Guids and carries its new value as
        /// a string. userName comes second, right after the track Guid.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Runparameter_Set", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Runparameter_Set(Guid trackID, string userName, Guid projectID, Guid itemID, string value)
        {
            // Returns nothing.
            Invoke("Runparameter_Set", new object[] { trackID, userName, projectID, itemID, value });
        }

        /// <summary>
        /// Table counterpart of ExportSourceViewSetForceInScope, keyed by the full name string.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceTableSetForceInScope", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExportSourceTableSetForceInScope(Guid trackID, string fullName, bool forceInScope)
        {
            Invoke("ExportSourceTableSetForceInScope", new object[] { trackID, fullName, forceInScope });
        }

        /// <summary>
        /// The reformat extension is chosen by Guid, and the table is chosen by full name.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceTableSetReformat", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExportSourceTableSetReformat(Guid trackID, string fullName, Guid reformatExtensionID)
        {
            Invoke("ExportSourceTableSetReformat", new object[] { trackID, fullName, reformatExtensionID });
        }

        /// <summary>
        /// Same shape as ExportSourceTableSetReformat, but it targets a file by fileName.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExportSourceFileSetReformat", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExportSourceFileSetReformat(Guid trackID, string fileName, Guid reformatExtensionID)
        {
            Invoke("ExportSourceFileSetReformat", new object[] { trackID, fileName, reformatExtensionID });
        }

        /// <summary>
        /// userName sits before jobInstanceId here, and the array below keeps that order.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobCancel", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void JobCancel(Guid trackID, string userName, int jobInstanceId)
        {
            // A cancel that the server rejects is reported only through SoapException.
            Invoke("JobCancel", new object[] { trackID, userName, jobInstanceId });
        }

        /// <summary>
        /// parameters is an XmlElement, so its content is embedded as literal XML in the request
        /// rather than escaped. The header string follows it.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobCreateDebug", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public int JobCreateDebug(Guid trackID, string userName, int jobTypeId, Guid clientID, XmlElement parameters, string header)
        {
            // The int returned by the server is unboxed directly.
            return (int)Invoke("JobCreateDebug", new object[] { trackID, userName, jobTypeId, clientID, parameters, header })[0];
        }

        /// <summary>
        /// Carries the same data as JobCreateDebug in a different order: header and waitForDebug
        /// come before parameters.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobSubmit", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void JobSubmit(Guid trackID, string userName, int jobTypeId, Guid clientID, string header, bool waitForDebug, XmlElement parameters)
        {
            // Returns nothing, so the submit yields no id on this side.
            Invoke("JobSubmit", new object[] { trackID, userName, jobTypeId, clientID, header, waitForDebug, parameters });
        }

        /// <summary>
        /// State is looked up by the clientID Guid, the same kind of value that JobSubmit and
        /// JobRestart send. It comes back as a plain int.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobInstanceGetState", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public int JobInstanceGetState(Guid trackID, Guid clientID)
        {
            // The unboxing cast requires the response to deserialize as exactly an int.
            return (int)Invoke("JobInstanceGetState", new object[] { trackID, clientID })[0];
        }

        /// <summary>
        /// Restarts by int jobId with a clientID and the waitForDebug flag.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "JobRestart", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void JobRestart(Guid trackID, string userName, int jobId, Guid clientID, bool waitForDebug)
        {
            Invoke("JobRestart", new object[] { trackID, userName, jobId, clientID, waitForDebug });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Setup_JobClear", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Setup_JobClear(Guid trackID)
        {
            // Takes only the track Guid and returns nothing.
            Invoke("Setup_JobClear", new object[] { trackID });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetTrackOptions", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public OptionsDataSet GetTrackOptions(Guid trackID)
        {
            // Track options come back as an OptionsDataSet.
            return (OptionsDataSet)Invoke("GetTrackOptions", new object[] { trackID })[0];
        }

        /// <summary>
        /// Both the option name and its value are strings, and neither is checked here.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Option_Set", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Option_Set(Guid trackID, string optionName, string optionValue)
        {
            Invoke("Option_Set", new object[] { trackID, optionName, optionValue });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "PipelineConcurrency_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public PipelineConcurrencyDataSet PipelineConcurrency_List(Guid trackID)
        {
            // Lists the pipeline concurrency settings of the track.
            return (PipelineConcurrencyDataSet)Invoke("PipelineConcurrency_List", new object[] { trackID })[0];
        }

        /// <summary>
        /// trackLimit and masterLimit are shorts and are written as xs:short, so they must lie
        /// between -32768 and 32767 before the call.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "PipelineConcurrency_Set", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void PipelineConcurrency_Set(Guid trackID, string tag, short trackLimit, short masterLimit)
        {
            // The tag string identifies which pipeline entry the two limits apply to.
            Invoke("PipelineConcurrency_Set", new object[] { trackID, tag, trackLimit, masterLimit });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetBaselineList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public BaselineDataSet GetBaselineList(Guid trackID)
        {
            // Every baseline call below returns a BaselineDataSet, so callers can refresh their
            // view from the reply.
            return (BaselineDataSet)Invoke("GetBaselineList", new object[] { trackID })[0];
        }

        /// <summary>
        /// time is written as xs:dateTime, so its Kind affects the value sent. setCurrent travels
        /// as the last element.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "SaveBaseline", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public BaselineDataSet SaveBaseline(Guid trackID, DateTime time, string title, string comment, bool setCurrent)
        {
            return (BaselineDataSet)Invoke("SaveBaseline", new object[] { trackID, time, title, comment, setCurrent })[0];
        }

        /// <summary>
        /// The baseline is picked by an int baselineId, followed by the new time, title and
        /// comment.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ModifyBaseline", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public BaselineDataSet ModifyBaseline(Guid trackID, int baselineId, DateTime time, string title, string comment)
        {
            return (BaselineDataSet)Invoke("ModifyBaseline", new object[] { trackID, baselineId, time, title, comment })[0];
        }

        /// <summary>
        /// Takes only the track Guid and baselineId.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "SetBaselineCurrent", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public BaselineDataSet SetBaselineCurrent(Guid trackID, int baselineId)
        {
            return (BaselineDataSet)Invoke("SetBaselineCurrent", new object[] { trackID, baselineId })[0];
        }

        /// <summary>
        /// The reply is a BaselineDataSet, like the other baseline calls.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "DeleteBaseline", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public BaselineDataSet DeleteBaseline(Guid trackID, int baselineId)
        {
            return (BaselineDataSet)Invoke("DeleteBaseline", new object[] { trackID, baselineId })[0];
        }

        /// <summary>
        /// extensionType is a byte and is written as xs:unsignedByte, so the range is 0 to 255.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExtensionUsageTypeList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ExtensionUsage[] ExtensionUsageTypeList(Guid trackID, byte extensionType)
        {
            // The reply is an ExtensionUsage array rather than a DataSet; the cast must match the
            // declared array type.
            return (ExtensionUsage[])Invoke("ExtensionUsageTypeList", new object[] { trackID, extensionType })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExtensionUsageList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ExtensionUsageDataSet ExtensionUsageList(Guid trackID, string userName)
        {
            // userName is sent with the track Guid.
            return (ExtensionUsageDataSet)Invoke("ExtensionUsageList", new object[] { trackID, userName })[0];
        }

        /// <summary>
        /// Parameter values travel as the escaped string parameterValuesXml, and extensionType is
        /// sent as a byte.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExtensionUsageAdd", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExtensionUsageAdd(Guid trackID, string name, string extensionClassName, string extensionDisplayName, byte extensionType, string parameterValuesXml)
        {
            Invoke("ExtensionUsageAdd", new object[] { trackID, name, extensionClassName, extensionDisplayName, extensionType, parameterValuesXml });
        }

        /// <summary>
        /// Takes no extensionType, so this request carries no type value; the usage is picked by
        /// usageID.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExtensionUsageModify", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExtensionUsageModify(Guid trackID, Guid usageID, string name, string extensionClassName, string extensionDisplayName, string parameterValuesXml)
        {
            Invoke("ExtensionUsageModify", new object[] { trackID, usageID, name, extensionClassName, extensionDisplayName, parameterValuesXml });
        }

        /// <summary>
        /// Deletes by usageID and returns nothing.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExtensionUsageDelete", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExtensionUsageDelete(Guid trackID, Guid usageID)
        {
            Invoke("ExtensionUsageDelete", new object[] { trackID, usageID });
        }

        /// <summary>
        /// Uses the same track and usageID pair as ExtensionUsageDelete.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "ExtensionUsageSetDefault", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void ExtensionUsageSetDefault(Guid trackID, Guid usageID)
        {
            Invoke("ExtensionUsageSetDefault", new object[] { trackID, usageID });
        }
    }
}
