/*
 * Debug verb: after connecting, it checks that EngineID is a Guid and that BuildOutput is an
 * existing folder, then opens a dialog for local debugging against Master. If the dialog is
 * confirmed, it waits for the process the dialog exposes, if any, and calls Cleanup.
 */
using CommandLine;
using SelvaVex.Director.Client.Model;
using SelvaVex.Utilities;
using System;
using System.Diagnostics;
using System.IO;

namespace SelvaVex.Director.Client.Cli.LocalDebug
{
	[Verb("Debug")]
	class CmdLocalDebug : CmdConnected
	{
		[Option("EngineID", Required = true, HelpText = "The identification of the engine in the Director Runtime")]
		public string EngineID { get; set; }
		[Option("BuildOutput", Required = true, HelpText = "The Zip archive containing the build output for the engine")]
		public string BuildOutput { get; set; }

		protected override int Execute()
		{
			int rc = base.Execute();
			if (0 != rc)
				return rc;

			if (!Guid.TryParse(EngineID, out var engineID)) {
				Console.Error.WriteLine($"EngineID: {EngineID} is not a valid Guid");
				return 100;
			}
			// Surrounding quotes are stripped, so "C:\out" in quotes becomes C:\out. A null value
			// makes Directory.Exists false, which returns 200.
			var buildOutput = BuildOutput?.Trim('"');
			if (!Directory.Exists(buildOutput)) {
				Console.Error.WriteLine($"BuildOutput folder '{buildOutput}' does not exist");
				return 200;
			}

			Console.WriteLine($"Launching dialog for local debug of EngineID: {EngineID}, BuildOutput: '{buildOutput}'");
			using (var dlg = new LocalDebugDialog(Master, engineID, buildOutput)) {
				if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog()) {
					var p = dlg.Process;
					if (null != p) {
						p.WaitForExit();
						if (0 != p.ExitCode) {
							// A non-zero child exit code is only logged, and the verb still
							// returns 0.
							Console.Error.WriteLine($"Process {p.Id} terminated with a non-zero exit code (0x{p.ExitCode:X})");
						}
					}
					dlg.Cleanup();
				}
			}
			return 0;
		}
	}
}
