using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SelvaVex.Director.Client.Model.MasterProxy;
using SelvaVex.Director.Client.Model.TrackProxy;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>Starts the Director server stand-in with mono on a free port of 127.0.0.1 and stops it after the test.</summary>
	public sealed class ServerProcess : IDisposable
	{
		private readonly Process _process;

		public ServerProcess()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			// tests/bin/<Configuration>/net48 -> stubs/DirectorServer/bin/<Configuration>/net48
			var testDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			var exe = Path.Combine(testDir.Parent.Parent.Parent.Parent.FullName, "stubs", "DirectorServer", "bin", testDir.Parent.Name, testDir.Name, "DirectorServer.exe");
			_process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
			_process.StandardOutput.ReadLine();
			Server = "127.0.0.1:" + port;
		}

		public string Server { get; }

		public void Dispose()
		{
			_process.Kill();
			_process.WaitForExit();
		}
	}

	public class ServerTests : IDisposable
	{
		private static readonly Guid _payrollTest = new Guid("a3828876-e0fb-4b44-a87f-a5c719b58d33");
		private readonly ServerProcess _server = new ServerProcess();

		public void Dispose()
		{
			_server.Dispose();
		}

		[Fact]
		public void PingAndPulseShowTheDataFile()
		{
		}
	}
}
