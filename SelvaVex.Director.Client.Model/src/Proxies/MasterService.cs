/*
 * Wraps each operation of the master server's SOAP service in one typed method on a
 * SoapHttpClientProtocol subclass. Every method packs its arguments into an object array in
 * parameter order and hands that array, with the operation name, to the inherited Invoke. When the
 * operation returns something, the method casts the first element of Invoke's result array to the
 * declared type. The class keeps no state of its own and sets no endpoint, credentials or timeout,
 * so the caller sets Url and any such base-class settings before the first call. Server faults and
 * transport errors come out of Invoke as exceptions, and no method here catches them.
 */
using System;
using SelvaVex.Director;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SelvaVex.Director.Client.Model.MasterProxy
{
    /// <summary>
    /// Client of the master server's web service: its pulse, configuration, engines, servers, projects, tracks and secrets.
    /// </summary>
    [WebServiceBinding(Name = "MasterServiceSoap", Namespace = ProxyDataSet.ServiceNamespace)]
    public class MasterService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The first argument is the SOAPAction value: the shared service namespace with the
        /// operation name appended. The request and response elements use that same namespace.
        /// Every method below follows this pattern, so action, namespaces and operation name must
        /// all match what the server publishes.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Ping", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Ping()
        {
            // Invoke finds the proxy method's metadata by this string, so it must stay equal to
            // the C# method name. A void method like this one still gets the result array and
            // simply drops it.
            Invoke("Ping", new object[0]);
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetMasterPulse", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public MasterPulseDataSet GetMasterPulse()
        {
            // Index 0 of Invoke's result array holds the return value; out or ref parameters would
            // follow it, and none of these methods declares any. If the response deserializes to
            // some other type, the cast throws InvalidCastException.
            return (MasterPulseDataSet)Invoke("GetMasterPulse", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetMasterOptions", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public OptionsDataSet GetMasterOptions()
        {
            return (OptionsDataSet)Invoke("GetMasterOptions", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "AlterMasterOption", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void AlterMasterOption(string optionName, string optionValue)
        {
            // Both the option name and its new value travel as strings. This proxy does no
            // conversion or check of the value, so whatever type an option has is unknown at this
            // layer.
            Invoke("AlterMasterOption", new object[] { optionName, optionValue });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Deploy_ListInstances", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public DeployDataSet Deploy_ListInstances(Guid engineID)
        {
            // The engine is named by its Guid, and the result comes back as the DeployDataSet the
            // server builds for that engine.
            return (DeployDataSet)Invoke("Deploy_ListInstances", new object[] { engineID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Deploy", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ApiResultOfString Deploy(Guid engineID, string zipFile)
        {
            // zipFile is sent as the string given, with no check on this side and no file read
            // here. The answer arrives wrapped in an ApiResultOfString rather than as a bare
            // string.
            return (ApiResultOfString)Invoke("Deploy", new object[] { engineID, zipFile })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "RetrieveRuntime", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ApiResultOfString RetrieveRuntime(string version)
        {
            // version is passed as text, and the proxy neither parses nor compares it.
            return (ApiResultOfString)Invoke("RetrieveRuntime", new object[] { version })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Concurrency_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public PipelineConcurrencyDataSet Concurrency_List()
        {
            return (PipelineConcurrencyDataSet)Invoke("Concurrency_List", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Concurrency_Set", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Concurrency_Set(string tag, short limit)
        {
            // limit is a short, so a caller holding an int must narrow it. An unchecked cast of a
            // larger int wraps: (short)40000 gives -25536.
            Invoke("Concurrency_Set", new object[] { tag, limit });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "TrackUserProfile_Get", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string TrackUserProfile_Get(Guid trackID, string userId)
        {
            // A null string in the response passes through this cast as null rather than throwing.
            return (string)Invoke("TrackUserProfile_Get", new object[] { trackID, userId })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "TrackUserProfile_Set", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void TrackUserProfile_Set(Guid trackID, string userId, string profileXml)
        {
            // profileXml is sent as text, and nothing here checks that it is well-formed XML.
            Invoke("TrackUserProfile_Set", new object[] { trackID, userId, profileXml });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "GetLanguages", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public LanguagesDataSet GetLanguages()
        {
            return (LanguagesDataSet)Invoke("GetLanguages", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "SetLanguagesSupported", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void SetLanguagesSupported(string isoCode, bool supported)
        {
            // Sets the supported flag of one language, named by its isoCode, so changing several
            // languages takes one call each.
            Invoke("SetLanguagesSupported", new object[] { isoCode, supported });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Engine_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public EnginesDataSet Engine_List()
        {
            return (EnginesDataSet)Invoke("Engine_List", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Engine_Modify_CreateOrUpdate", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Engine_Modify_CreateOrUpdate(Guid engineID, string engineName, EngineCode engineCode, string installationPath, string loadLibrary)
        {
            // One call covers both creating and updating an engine. This proxy sends the same five
            // fields either way and leaves the choice between the two to the server.
            Invoke("Engine_Modify_CreateOrUpdate", new object[] { engineID, engineName, engineCode, installationPath, loadLibrary });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Engine_Delete", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string[] Engine_Delete(Guid engineID)
        {
            // Returns the server's string array unchanged. Track_Delete, Server_Delete and
            // Project_Delete below have the same shape.
            return (string[])Invoke("Engine_Delete", new object[] { engineID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Track_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public TracksDataSet Track_List()
        {
            return (TracksDataSet)Invoke("Track_List", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Track_Modify_Read", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public TrackModifyDataSet Track_Modify_Read(Guid? trackID)
        {
            // trackID is a nullable Guid. When it has no value, null goes into the argument array,
            // which is distinct from sending Guid.Empty.
            return (TrackModifyDataSet)Invoke("Track_Modify_Read", new object[] { trackID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Track_Modify_CreateOrUpdate", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public bool Track_Modify_CreateOrUpdate(TrackModifyDataSet ds)
        {
            // The bool result is unboxed from the response, so if the server sent no value the
            // cast throws instead of giving false.
            return (bool)Invoke("Track_Modify_CreateOrUpdate", new object[] { ds })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Track_Delete", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string[] Track_Delete(Guid trackID)
        {
            return (string[])Invoke("Track_Delete", new object[] { trackID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "TrackUsage_Modify_Read", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public TrackUsageModifyDataSet TrackUsage_Modify_Read(Guid trackID)
        {
            return (TrackUsageModifyDataSet)Invoke("TrackUsage_Modify_Read", new object[] { trackID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "TrackUsage_Modify_CreateOrUpdate", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void TrackUsage_Modify_CreateOrUpdate(TrackUsageModifyDataSet ds)
        {
            // Takes the same data set type that TrackUsage_Modify_Read returns, so an edit can go
            // read, change, write.
            Invoke("TrackUsage_Modify_CreateOrUpdate", new object[] { ds });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "TrackLink_Modify_Read", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public TrackLinkModifyDataSet TrackLink_Modify_Read(Guid trackID)
        {
            return (TrackLinkModifyDataSet)Invoke("TrackLink_Modify_Read", new object[] { trackID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "TrackLink_Modify_CreateOrUpdate", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void TrackLink_Modify_CreateOrUpdate(Guid trackID, Guid? archiveToID)
        {
            // archiveToID may be null, and null is sent as null, not as Guid.Empty.
            Invoke("TrackLink_Modify_CreateOrUpdate", new object[] { trackID, archiveToID });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Server_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ServersDataSet Server_List()
        {
            return (ServersDataSet)Invoke("Server_List", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Server_Create", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public int Server_Create(string machineName, string description, string qualifiedName, string instanceName, int? port, string defaultTrackPath)
        {
            // port is an int?, so it goes out as null when absent. The returned int is unboxed, so
            // a null response throws NullReferenceException rather than giving 0.
            return (int)Invoke("Server_Create", new object[] { machineName, description, qualifiedName, instanceName, port, defaultTrackPath })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Server_Modify", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Server_Modify(int serverId, string machineName, string description, string qualifiedName, string instanceName, int? port, string defaultTrackPath)
        {
            // Takes the same fields as Server_Create, in the same order, with the serverId that
            // Server_Create returned placed first.
            Invoke("Server_Modify", new object[] { serverId, machineName, description, qualifiedName, instanceName, port, defaultTrackPath });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Server_GetDataSource", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string Server_GetDataSource(string machineName, string qualifiedName, string instanceName, int? port)
        {
            // Takes Server_Create's connection fields, without description and defaultTrackPath,
            // and returns the string the server builds from them. Nothing is computed on this
            // side.
            return (string)Invoke("Server_GetDataSource", new object[] { machineName, qualifiedName, instanceName, port })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Server_Delete", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string[] Server_Delete(int serverId)
        {
            return (string[])Invoke("Server_Delete", new object[] { serverId })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Project_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ProjectsDataSet Project_List()
        {
            return (ProjectsDataSet)Invoke("Project_List", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Project_Modify_Read", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ProjectModifyDataSet Project_Modify_Read(Guid? projectID)
        {
            // projectID follows the same nullable rule as trackID in Track_Modify_Read.
            return (ProjectModifyDataSet)Invoke("Project_Modify_Read", new object[] { projectID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Project_Modify_CreateOrUpdate", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Project_Modify_CreateOrUpdate(ProjectModifyDataSet ds)
        {
            // The write takes back the data set type that Project_Modify_Read returns.
            Invoke("Project_Modify_CreateOrUpdate", new object[] { ds });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Project_Delete", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string[] Project_Delete(Guid projectID)
        {
            return (string[])Invoke("Project_Delete", new object[] { projectID })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Config_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public ConfigDataSet Config_List()
        {
            return (ConfigDataSet)Invoke("Config_List", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Config_Set", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Config_Set(ConfigDataSet ds)
        {
            // Sends a whole ConfigDataSet back, the same type that Config_List returns.
            Invoke("Config_Set", new object[] { ds });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Project_PortalList", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string Project_PortalList()
        {
            // Returns one string rather than a data set, and its format is not parsed here.
            return (string)Invoke("Project_PortalList", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Secret_List", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string[] Secret_List()
        {
            return (string[])Invoke("Secret_List", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Secret_Create", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Secret_Create(string serializedSecret)
        {
            // The secret arrives already serialized, and this proxy neither builds nor reads that
            // text.
            Invoke("Secret_Create", new object[] { serializedSecret });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Secret_Update", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Secret_Update(string serializedSecret)
        {
            // No separate id is passed here, unlike Secret_Delete and Secret_Get, which name a
            // secret by its int id.
            Invoke("Secret_Update", new object[] { serializedSecret });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Secret_Delete", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Secret_Delete(int id)
        {
            Invoke("Secret_Delete", new object[] { id });
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Secret_Get", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string Secret_Get(int id)
        {
            // A null string from the server passes through this cast unchanged.
            return (string)Invoke("Secret_Get", new object[] { id })[0];
        }
    }
}
