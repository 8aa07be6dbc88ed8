using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Xml;
using SelvaVex.Connection;
using SelvaVex.Director.Client.Main;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Extension;
using SelvaVex.Director.Public;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// Plug-ins: the managers found beside the program, and the extension job a plug-in panel submits.
	/// </summary>
	public class ExtensionTests
	{
		private static readonly Assembly _client = typeof(MainForm).Assembly;

		[Fact]
		public void OnlyLibrariesMarkedAsExtensionsGiveManagers()
		{
			// ExamplePlugin.dll beside the tests is marked; this library is not, though it holds UnmarkedManager.
			var managers = (IEnumerable<ExtensionManagerBase>)_client.GetType("SelvaVex.Director.Client.Track.Extension.ExtensionManager")
				.GetField("_managers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Assert.Equal(new[] { "ExamplePlugin.ExampleManager" }, managers.Select(m => m.GetType().FullName));
		}

		[Fact]
		public void NativeLibrariesAndAbstractManagersBesideTheProgramAreSkipped()
		{
			// Beside the program: a library that is no .NET assembly, and a marked one whose only manager is abstract.
			var folder = Path.GetDirectoryName(_client.Location);
			var files = new[] { Path.Combine(folder, "Native.dll"), Path.Combine(folder, "AbstractManager.dll") };
			File.WriteAllBytes(files[0], new byte[] { 0x7F, 0x45, 0x4C, 0x46, 2, 1, 1 });
			var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("AbstractManager"), AssemblyBuilderAccess.Save, folder);
			builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(MigDirectorExtensionAttribute).GetConstructor(Type.EmptyTypes), new object[0]));
			builder.DefineDynamicModule("AbstractManager", "AbstractManager.dll").DefineType("AbstractManager", TypeAttributes.Public | TypeAttributes.Abstract, typeof(ExtensionManagerBase)).CreateType();
			builder.Save("AbstractManager.dll");
			try
			{
				// The scan runs again with both files there.
				var manager = _client.GetType("SelvaVex.Director.Client.Track.Extension.ExtensionManager");
				manager.TypeInitializer.Invoke(null, null);
				var managers = (IEnumerable<ExtensionManagerBase>)manager.GetField("_managers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				Assert.Equal(new[] { "ExamplePlugin.ExampleManager" }, managers.Select(m => m.GetType().FullName));
			}
			finally
			{
				foreach (var file in files)
					File.Delete(file);
			}
		}

		[Fact]
		public void ExtensionJobIsRecordedWithItsParameters()
		{
			using (var server = new ServerProcess())
			{
				// A domain of its own, so tests that connect Domain.Instance elsewhere don't redirect it; made
				// outside xunit's context, which would wait for the pulse operation the domain opens.
				SynchronizationContext.SetSynchronizationContext(null);
				var domain = (Domain)Activator.CreateInstance(typeof(Domain), true);
				domain.Connect(new AnonymousConnection { MasterServer = server.MasterServer });
				var track = new Model.Track(domain, domain.Master.GetMasterPulse().TrackTable.First());
				var job = (ExtensionJobBase)Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.Extension.ExtensionJob"), track, "Example");
				job.Parameters.SetValue("Value", "42");
				job.Submit("Example job", false);

				var row = track.JobList().Job.Single(j => j.Header == "Example job");
				var document = new XmlDocument();
				document.LoadXml(track.JobGet(row.JobId).Job[0].Parameters);
				var parameters = new InfoList(document);
				Assert.Equal("Example", parameters.GetString("ExtensionName"));
				Assert.Equal("42", parameters.GetList("ExtensionParameters").GetString("Value"));
			}
		}

		[Fact]
		public void HostedPanelHearsTheTracksStateFromTheFirstOneOn()
		{
			// A track that is stopped when the panel loads is reported stopped, not started.
			var host = Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.Extension.ExtensionPanel"), true);
			var hosted = new RecordingPanel();
			host.GetType().GetMethod("SetHostedPanel").Invoke(host, new object[] { hosted });
			var change = host.GetType().GetMethod("ProcessStateChange", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (var state in new[] { ProcessState.Stopped, ProcessState.Starting, ProcessState.Running, ProcessState.Stopped })
				change.Invoke(host, new object[] { state });
			Assert.Equal(new[] { "stopped", "started", "started", "stopped" }, hosted.Heard);
		}

		private class RecordingPanel : ExtensionPanelBase
		{
			public readonly List<string> Heard = new List<string>();
			public override void TrackStarted() { Heard.Add("started"); }
			public override void TrackStopped() { Heard.Add("stopped"); }
		}

		private class UnmarkedManager : ExtensionManagerBase
		{
			public override void Initialize(IExtensionManagerContext context)
			{
			}
		}
	}
}
