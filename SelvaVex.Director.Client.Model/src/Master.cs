/*
 * Master wraps the master SOAP service as a domain object. Each member forwards one request to the
 * master proxy that ProxyFactory caches, and converts only where the wire format differs from the
 * model. XML strings become XElement values or key/value pairs, and Secret objects are serialized
 * and deserialized around the calls. Every call goes through the Proxy property, so the factory
 * must already be connected for the proxy to point at a server with the right credentials.
 */
using System;
using System.Xml.Linq;
using SelvaVex.Director.Client.Model.MasterProxy;
using System.Linq;
using SelvaVex.Connection;

namespace SelvaVex.Director.Client.Model
{
	public class Master : DomainObjectBase<MasterService>
	{
		public Master(Domain domain) 
			: base(domain)
		{
		}

		protected override MasterService Proxy
		{
			// Each access asks the factory again, but the factory keeps one proxy, so repeated
			// calls reuse it until the next Connect drops it.
			get { return Domain.ProxyFactory.GetMasterProxyInstance(); }
		}

		public void Ping()
		{
			Proxy.Ping();
		}

		public MasterPulseDataSet GetMasterPulse()
		{
			// Failures are rethrown with the proxy URL added, so a connection error names the
			// server it tried; the original exception stays as the inner exception.
			try
			{
				return Proxy.GetMasterPulse();
			}
			catch (Exception ex)
			{
				throw new ApplicationException(
					string.Format("Error calling master service on {0}", Proxy.Url), ex);
			}
		}

		public OptionsDataSet GetServerOptions()
		{
			return Proxy.GetMasterOptions();
		}

		public void AlterServerOption(string optionName, string optionValue)
		{
			Proxy.AlterMasterOption(optionName, optionValue);
		}

		public DeployDataSet Deploy_ListInstances(Guid engineID)
		{
			return Proxy.Deploy_ListInstances(engineID);
		}

		public ApiResultOfString Deploy(Guid engineID, string zipFile)
		{
			return Proxy.Deploy(engineID, zipFile);
		}

		public ApiResultOfString RetrieveRuntime(string version)
		{
			return Proxy.RetrieveRuntime(version);
		}

		public PipelineConcurrencyDataSet Concurrency_List()
		{
			return Proxy.Concurrency_List();
		}

		public void Concurrency_Set(string tag, short limit)
		{
			Proxy.Concurrency_Set(tag, limit);
		}

		internal XElement TrackUserProfile_Get(Guid trackID, string userId)
		{
			// XElement.Parse throws on a null, empty or malformed reply, so a missing profile
			// surfaces as an exception, not as null.
			return XElement.Parse(Proxy.TrackUserProfile_Get(trackID, userId));
		}

		internal void TrackUserProfile_Set(Guid trackID, string userId, XElement profile)
		{
			// The profile is sent as its string form; a null profile throws before any request is
			// made.
			Proxy.TrackUserProfile_Set(trackID, userId, profile.ToString());
		}

		public LanguagesDataSet GetLanguages()
		{
			return Proxy.GetLanguages();
		}

		public void SetLanguagesSupported(string isoCode, bool supported)
		{
			Proxy.SetLanguagesSupported(isoCode, supported);
		}

		public EnginesDataSet Engine_List()
		{
			return Proxy.Engine_List();
		}

		public void Engine_Modify_CreateOrUpdate(Guid engineID, string engineName, EngineCode engineCode,
			string installationPath, string loadLibrary)
		{
			// This call is handed to Proxy.Call as a lambda instead of being invoked directly, so
			// whatever Call adds around the request applies here; the Server_Create, Server_Modify
			// and Project_Modify_CreateOrUpdate wrappers below do the same.
			Proxy.Call(() => Proxy.Engine_Modify_CreateOrUpdate(engineID, engineName, engineCode,
				installationPath, loadLibrary));
		}

		public string[] Engine_Delete(Guid engineID)
		{
			return Proxy.Engine_Delete(engineID);
		}

		public TracksDataSet Track_List()
		{
			return Proxy.Track_List();
		}

		public TrackModifyDataSet Track_Modify_Read(Guid? trackID)
		{
			return Proxy.Track_Modify_Read(trackID);
		}

		public bool Track_Modify_CreateOrUpdate(TrackModifyDataSet ds)
		{
			return Proxy.Track_Modify_CreateOrUpdate(ds);
		}

		public string[] Track_Delete(Guid trackID)
		{
			return Proxy.Track_Delete(trackID);
		}

		public TrackUsageModifyDataSet TrackUsage_Modify_Read(Guid trackID)
		{
			return Proxy.TrackUsage_Modify_Read(trackID);
		}

		public void TrackUsage_Modify_CreateOrUpdate(TrackUsageModifyDataSet ds)
		{
			Proxy.TrackUsage_Modify_CreateOrUpdate(ds);
		}

		public TrackLinkModifyDataSet TrackLink_Modify_Read(Guid trackID)
		{
			return Proxy.TrackLink_Modify_Read(trackID);
		}

		public void TrackLink_Modify_CreateOrUpdate(Guid trackID, Guid? archiveToID)
		{
			Proxy.TrackLink_Modify_CreateOrUpdate(trackID, archiveToID);
		}

		public ServersDataSet Server_List()
		{
			return Proxy.Server_List();
		}

		public int Server_Create(string machineName, string description, string qualifiedName, string instanceName,
			int? port, string defaultTrackPath)
		{
		    return Proxy.Call(() => Proxy.Server_Create(machineName, description, qualifiedName, instanceName,
		        port, defaultTrackPath));
		}

		public void Server_Modify(int serverId, string machineName, string description, string qualifiedName, string instanceName,
			int? port, string defaultTrackPath)
		{
			Proxy.Call(() => Proxy.Server_Modify(serverId, machineName, description, qualifiedName, instanceName,
				port, defaultTrackPath));
		}

		public string Server_GetDataSource(string machineName, string qualifiedName, string instanceName, int? port)
		{
			return Proxy.Server_GetDataSource(machineName, qualifiedName, instanceName, port);
		}

		public string[] Server_Delete(Int32 serverId)
		{
			return Proxy.Server_Delete(serverId);
		}

		public ProjectsDataSet Project_List()
		{
			return Proxy.Project_List();
		}

		public ProjectModifyDataSet Project_Modify_Read(Guid? projectID)
		{
			return Proxy.Project_Modify_Read(projectID);
		}

		public void Project_Modify_CreateOrUpdate(ProjectModifyDataSet ds)
		{
			Proxy.Call(() => Proxy.Project_Modify_CreateOrUpdate(ds));
		}

		public string[] Project_Delete(Guid projectID)
		{
			return Proxy.Project_Delete(projectID);
		}

		public ConfigDataSet Config_List()
		{
			return Proxy.Config_List();
		}

		public void Config_Set(ConfigDataSet ds)
		{
			Proxy.Config_Set(ds);
		}

		public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<Guid, string>> Project_PortalList()
		{
			var xml = Proxy.Project_PortalList();

			// The reply is parsed as XML, and each child of the root becomes one pair: its "id"
			// attribute parsed as a Guid and its text as the name. For example, a child p with id
			// set to some Guid and text "Alpha" yields (that Guid, "Alpha"). A child without "id"
			// throws NullReferenceException, and a malformed id throws FormatException. ToList
			// makes these errors appear here, not later during enumeration.
			return XElement.Parse(xml)
				.Elements()
				.Select(x => new System.Collections.Generic.KeyValuePair<Guid, string>(Guid.Parse(x.Attribute("id").Value), x.Value))
				.ToList();
		}

		public System.Collections.Generic.IEnumerable<Secret> Secret_List()
		{
			// The proxy call runs now, but Select is lazy: each entry is deserialized only when
			// the result is enumerated, and again on every enumeration.
			return Proxy.Secret_List().Select(Secret.Deserialize);
		}

		public void Secret_Create(Secret secret)
		{
			Proxy.Secret_Create(secret.Serialize());
		}

		public void Secret_Update(Secret secret)
		{
			Proxy.Secret_Update(secret.Serialize());
		}

		public void Secret_Delete(Int32 id)
		{
			Proxy.Secret_Delete(id);
		}

		public Secret Secret_Get(Int32 id)
		{
			return Secret.Deserialize(Proxy.Secret_Get(id));
		}
	}
}
