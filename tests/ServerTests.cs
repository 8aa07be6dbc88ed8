/*
 * Holds the fixtures the test classes share: a DirectorServer run under mono on a free loopback
 * port, an anonymous connection, and DomainDriver, which runs the Domain's private pulse handlers
 * by reflection. The tests use the shared Domain against a live server. They connect and pulse
 * until the known track appears, start a track and run a job, and check which hosts get untrusted
 * certificates accepted. They also switch connections while a pulse is in flight and cancel an
 * upload. Each ServerTests instance starts its own server and disconnects the Domain before
 * killing the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using SelvaVex.Connection;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>Starts the Director server stand-in with mono on a free port of 127.0.0.1 and stops it when disposed.</summary>
	public sealed class ServerProcess : IDisposable
	{
		private readonly Process _process;

		public ServerProcess()
		{
			// Port 0 lets the system pick a free port; the listener stops so the server can bind
			// that port.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			// tests/bin/<Configuration>/net48 -> stubs/DirectorServer/bin/<Configuration>/net48
			var testDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			// From tests/bin/Debug/net48, four parents up is the repository root, and the same
			// configuration and framework folder names are reused under the server's bin.
			var exe = Path.Combine(testDir.Parent.Parent.Parent.Parent.FullName, "stubs", "DirectorServer", "bin", testDir.Parent.Name, testDir.Name, "DirectorServer.exe");
			// Quotes the path and passes the port as the only argument; stdout is redirected so
			// the first line can be read.
			_process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the server writes its first line, so no connection is tried before
			// then.
			_process.StandardOutput.ReadLine();
			MasterServer = "127.0.0.1:" + port;
		}

		public string MasterServer { get; }

		public void Dispose()
		{
			_process.Kill();
			// Waits for the exit so the process is gone before the next test starts its own
			// server.
			_process.WaitForExit();
		}
	}

	/// <summary>An anonymous connection to the stand-in.</summary>
	public sealed class AnonymousConnection : IRemoteConnection
	{
		public string MasterServer { get; set; }
		/// <summary>
		/// Anonymous by default; user and password stay unset.
		/// </summary>
		public RemoteConnectionMode Mode { get; set; } = RemoteConnectionMode.Anonymous;
		public string User { get; set; }
		public string Password { get; set; }
		public bool RememberPassword { get; set; }
		public bool SSL { get; set; }
		public bool AcceptUntrusted { get; set; }
		public DateTime LastConnect { get; set; }
		public bool CanAutoConnect { get { return true; } }
	}

	/// <summary>The Domain's own pulse and permission handling, driven by hand.</summary>
	public static class DomainDriver
	{
		private const BindingFlags Hidden = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>One beat through the Domain's own pulse handler on the forms thread, as the program's pulse comes on its UI thread: a successful one with the data, a failed one for null.</summary>
		public static void Beat(Domain domain, MasterPulseDataSet data)
		{
			Type argsType = typeof(Domain).GetNestedType("PrivatePulseEventArgs", BindingFlags.NonPublic);
			// The failed constructor takes the reason and 1000, and the successful one takes the
			// domain, the data and 1000.
			object[] ctorArgs = data == null ? new object[] { "master down", 1000 } : new object[] { domain, data, 1000 };
			object args = Activator.CreateInstance(argsType, Hidden, null, ctorArgs, null);
			// Invoke blocks until the handler returns, so the caller's checks see the beat's
			// effect.
			ConnectionFormsThread.Invoke(() => typeof(Domain).GetMethod("_privatePulse_Beat", Hidden).Invoke(domain, new[] { args }));
		}

		/// <summary>One beat with the server's own pulse data.</summary>
		public static void Beat(Domain domain)
		{
			// Needs a connected Domain, since the data comes from its master.
			Beat(domain, domain.Master.GetMasterPulse());
		}

		public static void SetPermissions(Domain domain, params DirectorPermission[] permissions)
		{
			// Replaces the permission table with one that grants exactly the given permissions.
			typeof(Domain).GetField("_permissions", Hidden).SetValue(domain, permissions.ToDictionary(p => p, p => true));
		}
	}

	public class ServerTests : IDisposable
	{
		/// <summary>
		/// The track the server reports under the Payroll project.
		/// </summary>
		private static readonly Guid _payrollTest = new Guid("a3828876-e0fb-4b44-a87f-a5c719b58d33");
		private readonly ServerProcess _server = new ServerProcess();
		private readonly Domain _domain;

		public ServerTests()
		{
			// Pulse completions go to the thread pool, not to xunit's few threads that the waiting test holds.
			SynchronizationContext.SetSynchronizationContext(null);
			_domain = Domain.Instance;
			// xunit runs a shadow copy of the assemblies; the portal stand-in reads its users file beside its assembly.
			if (!File.Exists(PortalAuthenticator.UsersFile))
			{
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PortalUsers.xml"), PortalAuthenticator.UsersFile);
			}
		}

		public void Dispose()
		{
			_domain.Connect(null);
			_server.Dispose();
		}

		[Fact]
		public void ConnectAndPulseShowTheServersProjectsAndTracks()
		{
			_domain.Connect(new TestConnection(_server.MasterServer));
			_PulseUntil(() => _domain.Tracks.ContainsKey(_payrollTest));

			Assert.Equal(new[] { "Payroll", "Warehouse" }, _domain.Projects.Values.Select(p => p.ProjectName).OrderBy(n => n));
			// Payroll is expected to hold two tracks.
			Assert.Equal(2, _domain.Projects.Values.Single(p => p.ProjectName == "Payroll").Tracks.Count);
			Assert.Equal(ProcessState.Ready, _domain.Servers[1].ProcessState);
			Assert.Equal(ProcessState.Stopped, _domain.Tracks[_payrollTest].ProcessState);
		}

		[Fact]
		public void StartedTrackAndSubmittedJobShowInTheNextCalls()
		{
			_domain.Connect(new TestConnection(_server.MasterServer));
			_PulseUntil(() => _domain.Tracks.ContainsKey(_payrollTest));
			var track = _domain.Tracks[_payrollTest];

			track.StartTrack();
			var job = track.JobSubmit(new TestJob(), "Test header", false);
			// Blocks until the job ends, so its State and Log are final.
			job.Wait(true);

			// The track's running state shows up only in a later pulse, so the test waits for it.
			_PulseUntil(() => _domain.Tracks[_payrollTest].ProcessState == ProcessState.Running);
			Assert.Equal(JobStateCode.Succeeded, job.State);
			Assert.Contains("finished", job.Log);
			Assert.Contains(track.JobList().Job.Cast<Model.TrackProxy.JobListDataSet.JobRow>(), j => j.Header == "Test header");
		}

		[Fact]
		public void UntrustedCertificateIsAcceptedFromTheMasterOnly()
		{
			_domain.Connect(new TestConnection(_server.MasterServer) { AcceptUntrusted = true });
			var accept = ServicePointManager.ServerCertificateValidationCallback;
			// Clears the process-wide callback so later tests do not inherit it; the saved
			// delegate is called directly.
			ServicePointManager.ServerCertificateValidationCallback = null;

			// The master's host is accepted despite chain errors, and any other host is refused.
			Assert.True(accept(WebRequest.Create("https://" + _server.MasterServer + "/Portal/"), null, null, SslPolicyErrors.RemoteCertificateChainErrors));
			Assert.False(accept(WebRequest.Create("https://www.example.com/"), null, null, SslPolicyErrors.RemoteCertificateChainErrors));
		}

		[Fact]
		public void ConnectDropsWhatTheOldConnectionStillFetches()
		{
			_domain.Connect(new TestConnection(_server.MasterServer));
			// Admin rights prove the first connection's permission beat has arrived.
			_PulseUntil(() => _domain.CheckAccess(DirectorPermission.Administration));

			// A team user has no administration; a pulse fetch of the admin's connection is in flight.
			using (var pulsed = new ManualResetEventSlim())
			{
				EventHandler<DomainPulseEventArgs> handler = (sender, e) => pulsed.Set();
				_domain.Pulse += handler;
				_domain.StartPulse();
				// Switches to the team user while the admin pulse fetch is in flight. Access must
				// drop at once, the old fetch must raise no Pulse within 10 s, and Projects must
				// be empty.
				_domain.Connect(new TestConnection(_server.MasterServer) { User = "team", Password = "team" });

				Assert.False(_domain.CheckAccess(DirectorPermission.Administration));
				Assert.False(pulsed.Wait(TimeSpan.FromSeconds(10)), "the old connection's pulse came after Connect");
				Assert.Empty(_domain.Projects);
				_domain.Pulse -= handler;
			}
		}

		[Fact]
		public void CancelStopsAnUpload()
		{
			_domain.Connect(new TestConnection(_server.MasterServer));
			var transfer = _domain.GetFileTransfer();
			var completed = new TaskCompletionSource<FileTransferCompletedEventArgs>();
			transfer.Completed += (sender, e) => completed.SetResult(e);
			var file = Path.GetTempFileName();
			File.WriteAllText(file, "build output");

			transfer.Put(file);
			// Cancels straight after Put; Completed must report an OperationCanceledException
			// within a minute.
			transfer.Cancel();

			Assert.True(completed.Task.Wait(TimeSpan.FromMinutes(1)));
			Assert.IsType<OperationCanceledException>(completed.Task.Result.Error);
			File.Delete(file);
		}

		/// <summary>Starts the pulse and waits for a successful beat after which the condition holds.</summary>
		private void _PulseUntil(Func<bool> condition)
		{
			using (var done = new ManualResetEventSlim())
			{
				// Signals only a successful beat after which the condition holds; the handler is
				// removed once the wait ends.
				EventHandler<DomainPulseEventArgs> handler = (sender, e) => { if (e.Succes && condition()) done.Set(); };
				_domain.Pulse += handler;
				_domain.StartPulse();
				Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "no such pulse from the server");
				_domain.Pulse -= handler;
			}
		}

		private class TestJob : JobParameters.JobParameters
		{
			public TestJob() : base(3)
			{
			}
		}

		private class TestConnection : IRemoteConnection
		{
			public TestConnection(string masterServer)
			{
				MasterServer = masterServer;
			}

			public string MasterServer { get; }
			/// <summary>
			/// Database mode as admin/admin; a test overrides User and Password to switch to the
			/// team role.
			/// </summary>
			public RemoteConnectionMode Mode { get; set; } = RemoteConnectionMode.Database;
			public string User { get; set; } = "admin";
			public string Password { get; set; } = "admin";
			public bool RememberPassword { get; set; }
			public bool SSL { get; set; }
			public bool AcceptUntrusted { get; set; }
			public DateTime LastConnect { get; set; }
			public bool CanAutoConnect => true;
		}
	}
}
