/*
 * Runs the command-line verbs end to end. The fixture writes a one-file build folder and saves a
 * database connection to its own ServerProcess. Each test may first start a track over the ASMX
 * proxy. It then posts a timer-driven script with _Drive for the dialog the verb will open, and
 * calls Cmd.Run through _Run. The script reads and sets the dialog's private controls through _Get
 * on every tick. It returns true after its last action, and that stops the timer. _Run captures
 * stdout and stderr in per-instance writers and returns Environment.ExitCode, so the assertions
 * see only this run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelvaVex.Connection;
using SelvaVex.Director.Client.Cli;
using SelvaVex.Director.Client.Cli.Deploy;
using SelvaVex.Director.Client.Cli.LocalDebug;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// Command mode as Program runs it: Cmd.Run with the arguments, against the server stand-in
	/// through the saved connection; the dialogs are driven by a timer on their message loop.
	/// </summary>
	public class CliTests : IDisposable
	{
		/// <summary>
		/// Used by _Get to reach the dialogs' private instance fields by name.
		/// </summary>
		private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		/// <summary>
		/// The two engine IDs that the tests pass as --EngineID. The Debug theories expect a
		/// different loader line for each.
		/// </summary>
		private const string _sourceEngine = "490f0cf3-4fd0-4f03-a685-0bc38612f531";
		private const string _targetEngine = "122a1ec9-d762-40eb-93f8-6fa4ac1d4249";
		private static readonly Guid _payrollTest = new Guid("a3828876-e0fb-4b44-a87f-a5c719b58d33");
		private readonly ServerProcess _server = new ServerProcess();
		/// <summary>
		/// A unique folder named bin under a GUID folder. Dispose deletes the parent, which also
		/// takes the bin.zip that Deploy creates next to it. Appending "-missing" names a sibling
		/// that never exists.
		/// </summary>
		private readonly string _buildOutput = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "CliTests", Guid.NewGuid().ToString("N"), "bin")).FullName;
		private readonly StringWriter _out = new StringWriter();
		private readonly StringWriter _err = new StringWriter();

		public CliTests()
		{
			// Gives the verbs a non-empty build folder to work on.
			File.WriteAllText(Path.Combine(_buildOutput, "Engine.dll"), "build output");
			// Points the store's master server at this fixture's server, so Cmd.Run connects
			// there.
			_SaveConnection(_server.MasterServer);
		}

		public void Dispose()
		{
			_server.Dispose();
			// Deletes the GUID folder one level above bin, together with anything written beside
			// bin.
			Directory.Delete(Path.GetDirectoryName(_buildOutput), true);
		}

		[Fact]
		public void WrongArgumentsPrintTheHelp()
		{
			// Parse failures print the help text to stdout and leave exit code 0. This covers a
			// missing required option and an unrecognised verb; only Debug, in any case, is
			// accepted for debugging.
			Assert.Equal(0, _Run("Deploy", "--EngineID", _sourceEngine));
			Assert.Contains("Required option 'BuildOutput' is missing", _out.ToString());
			Assert.Equal(0, _Run("LocalDebug"));
			Assert.Contains("Verb 'LocalDebug' is not recognized", _out.ToString());
		}

		[Fact]
		public void ArgumentAndConnectionErrorsGiveTheirExitCodes()
		{
			foreach (var verb in new[] { "Deploy", "debug" })
			{
				// Exit codes: 100 when EngineID is not a Guid, 200 when the BuildOutput folder
				// does not exist, and 255 when the master server cannot be reached. The messages
				// go to stderr.
				Assert.Equal(100, _Run(verb, "--EngineID", "engine", "--BuildOutput", _buildOutput));
				Assert.Contains("EngineID: engine is not a valid Guid", _err.ToString());
				Assert.Equal(200, _Run(verb, "--EngineID", _sourceEngine, "--BuildOutput", _buildOutput + "-missing"));
				Assert.Contains("folder '" + _buildOutput + "-missing' does not exist", _err.ToString());
			}
			// Nothing listens on port 1 on loopback, so the next run fails to connect.
			_SaveConnection("127.0.0.1:1");
			Assert.Equal(255, _Run("Deploy", "--EngineID", _sourceEngine, "--BuildOutput", _buildOutput));
			Assert.Contains("Error connecting to remote Director Api", _err.ToString());
		}

		[Fact]
		public void DeployUploadsTheBuildAndStartsTheTickedTrackWithItsSetup()
		{
			bool? setupLocked = null;
			// The step waits for Deploy to be enabled, which happens once the track list is
			// loaded. It then ticks Restart on the payroll track's view model, records whether the
			// Run setup cell is editable, ticks RunSetup and presses Deploy.
			_Drive<DeployDialog>(dlg =>
			{
				var deploy = _Get<Button>(dlg, "_btDeploy");
				if (!deploy.Enabled)
					return false;
				var vm = _Get<List<ViewModelTrack>>(dlg, "_list").Single(t => t.TrackID == _payrollTest);
				vm.Restart = true;
				// The user ticks Run setup in the grid once Restart is ticked.
				var row = _Get<DataGridView>(dlg, "_dgvTrack").Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem == vm);
				// Read before RunSetup is set, so the assertion below checks that ticking Restart
				// alone unlocked the cell.
				setupLocked = row.Cells[_Get<DataGridViewColumn>(dlg, "_columnRunSetup").Index].ReadOnly;
				vm.RunSetup = true;
				deploy.PerformClick();
				return true;
			});
			Assert.Equal(0, _Run("Deploy", "--EngineID", _sourceEngine, "--BuildOutput", _buildOutput));
			var output = _out.ToString();
			Assert.False(setupLocked);
			Assert.Contains("Deployed successfully to remote location", output);
			Assert.Contains("localhost #1 Track is Running", output);
			Assert.Contains("localhost #1 Setup completed", output);
			// Only the ticked track reports running and setup; the track on the other server is
			// reported as Skipped.
			Assert.Contains("migsrv02 #1 Skipped", output);
			// The zip of the build folder, named after it with .zip added, has been removed by the
			// end of the run.
			Assert.False(File.Exists(_buildOutput + ".zip"));
		}

		[Theory]
		[InlineData(_sourceEngine, "Engine.Source.ProjectDLL = Source.Engine.dll")]
		[InlineData(_targetEngine, "Engine.Target.FactoryDll = Target.Engine.dll")]
		public void DebugRunsTheRuntimeOnTheBuildWithItsConfig(string engine, string loader)
		{
			// The track is started on the server before the dialog opens; the polling test further
			// down leaves it stopped.
			_StartTrack(_payrollTest);
			_Drive<LocalDebugDialog>(_StartItemSet);
			Assert.Equal(0, _Run("Debug", "--EngineID", engine, "--BuildOutput", _buildOutput));
			var output = _out.ToString();
			// The launched runtime echoes its job line with the track ID in D format, and the
			// loader setting for the chosen engine.
			Assert.Contains($"Director runtime stand-in: runjob {_payrollTest:D} ", output);
			Assert.Contains(loader, output);
			Assert.Contains("Debug session terminated", output);
		}

		[Fact]
		public void DebugStartWaitsForATrackAndABusinessObject()
		{
			_StartTrack(_payrollTest);
			bool? startEnabled = null, startEnabledWithoutObject = null;
			// Each tick advances at most one stage. The first tick that finds the tracks loaded
			// records Start's state and selects the track. Once the track panel is enabled, the
			// business-object radio is checked. When that list holds more than its first entry,
			// Start is read again and the dialog is closed.
			_Drive<LocalDebugDialog>(dlg =>
			{
				var track = _Get<ComboBox>(dlg, "_cbTrack");
				var bo = _Get<RadioButton>(dlg, "_rbBO");
				if (startEnabled == null && track.DataSource != null)
				{
					startEnabled = _Get<Button>(dlg, "_btStart").Enabled;
					track.SelectedValue = _payrollTest;
				}
				else if (startEnabled != null && !bo.Checked && _Get<Panel>(dlg, "_pnlTrack").Enabled)
					bo.Checked = true;
				else if (bo.Checked && _Get<ComboBox>(dlg, "_cbBO").Items.Count > 1)
				{
					// Any is checked, and the business object is still "Select...".
					startEnabledWithoutObject = _Get<Button>(dlg, "_btStart").Enabled;
					dlg.Close();
					return true;
				}
				return false;
			});
			Assert.Equal(0, _Run("Debug", "--EngineID", _sourceEngine, "--BuildOutput", _buildOutput));
			Assert.False(startEnabled);
			Assert.False(startEnabledWithoutObject);
		}

		[Fact]
		public void DebugGoesOnWhenItsCancelIsDeclined()
		{
			_StartTrack(_payrollTest);
			_Drive<LocalDebugDialog>(dlg =>
			{
				// Until the session is running, the step reuses _StartItemSet. The "&& false"
				// keeps the timer alive so that it reaches the running phase.
				if (!_Get<bool>(dlg, "_running"))
					return _StartItemSet(dlg) && false;
				// The user answers the confirmation No (its message box is closed).
				var closer = new Timer { Interval = 100 };
				// Closes every modal form other than the dialog. This ends the confirmation box
				// without a Yes answer.
				closer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != dlg).ToList().ForEach(f => f.Close());
				closer.Start();
				// PerformClick returns only after the modal confirmation box has closed. The
				// closer's ticks run inside that nested loop.
				_Get<Button>(dlg, "_btCancel").PerformClick();
				closer.Dispose();
				return true;
			});
			Assert.Equal(0, _Run("Debug", "--EngineID", _sourceEngine, "--BuildOutput", _buildOutput));
			// With the cancel declined, the session runs on to its own end and prints the
			// terminated line.
			Assert.Contains("Debug session terminated", _out.ToString());
		}

		[Fact]
		public void DebugThatFailsToLaunchStaysOpen()
		{
			// A cached runtime whose program does not start.
			var cache = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SelvaVex", "RuntimeCache")).FullName;
			// Compiles an assembly holding only a file-version attribute under the library's file
			// name, so the cache looks like a runtime of that version. The executable beside it is
			// plain text and cannot start.
			new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters { OutputAssembly = Path.Combine(cache, "SelvaVex.Director.JobLibrary.dll") }, "[assembly: System.Reflection.AssemblyFileVersion(\"4.0.0.0\")]");
			File.WriteAllText(Path.Combine(cache, "SelvaVex.Track.exe"), "no program");
			File.WriteAllText(Path.Combine(cache, "SelvaVex.Track.dll.config"), "<configuration><connectionStrings/><appSettings/></configuration>");
			_StartTrack(_payrollTest);
			var started = false;
			_Drive<LocalDebugDialog>(dlg =>
			{
				if (!started)
					return (started = _StartItemSet(dlg)) && false;
				if (_Get<bool>(dlg, "_running"))
					return false;
				// The dialog stays open after the failure, so the step closes it to let Cmd.Run
				// return.
				dlg.Close();
				return true;
			});
			try
			{
				Assert.Equal(0, _Run("Debug", "--EngineID", _sourceEngine, "--BuildOutput", _buildOutput));
			}
			finally
			{
				// The cache is under the user's real ApplicationData folder, so it is removed even
				// if the run throws.
				Directory.Delete(cache, true);
			}
			Assert.Contains("Error starting job process", _err.ToString());
			Assert.DoesNotContain("Debug session terminated", _out.ToString());
		}

		[Theory]
		[InlineData(_sourceEngine)]
		[InlineData(_targetEngine)]
		public void DebugOfAnyRecordSendsNoKeyTypedBefore(string engine)
		{
			_StartTrack(_payrollTest);
			var step = 0;
			// Stages 0 to 3 advance one per tick, each waiting until the dialog has reacted to the
			// one before. The stages select the track, switch to business-object mode, pick the
			// first real object, and then type a key, go back to Any and press Start. "++step ==
			// 4" ends driving after Start is pressed.
			_Drive<LocalDebugDialog>(dlg =>
			{
				var track = _Get<ComboBox>(dlg, "_cbTrack");
				var bo = _Get<ComboBox>(dlg, "_cbBO");
				if (step == 0 && track.DataSource != null)
					track.SelectedValue = _payrollTest;
				else if (step == 1 && _Get<Panel>(dlg, "_pnlTrack").Enabled)
					_Get<RadioButton>(dlg, "_rbBO").Checked = true;
				else if (step == 2 && bo.Items.Count > 1)
					bo.SelectedIndex = 1;
				else if (step == 3 && _Get<RadioButton>(dlg, "_rbKey").Enabled)
				{
					// The user types a key, then goes back to Any.
					_Get<RadioButton>(dlg, "_rbKey").Checked = true;
					_Get<TextBox>(dlg, "_tbKey").Text = "E42";
					_Get<RadioButton>(dlg, "_rbAny").Checked = true;
					_Get<Button>(dlg, "_btStart").PerformClick();
				}
				else
					return false;
				return ++step == 4;
			});
			Assert.Equal(0, _Run("Debug", "--EngineID", engine, "--BuildOutput", _buildOutput));
			using (var proxy = new SelvaVex.Director.Client.Model.TrackProxy.TrackService { Url = "http://" + _server.MasterServer + "/Director/TrackService.asmx" })
			{
				// Fetches the newest job of the track, the one with the highest JobId. Its Key
				// parameter must hold % rather than the E42 typed earlier.
				var job = proxy.JobGet(_payrollTest, proxy.JobList(_payrollTest).Job.Max(j => j.JobId)).Job.Single();
				Assert.Contains("<value key=\"Key\">%</value>", job.Parameters);
			}
		}

		[Fact]
		public void DebugClosedOnAStoppedTrackStopsPolling()
		{
			LocalDebugDialog closed = null;
			// Selects the track while the selection is still Guid.Empty. Once the dialog's _timer
			// field exists, the step closes the dialog and keeps a reference so the timer can be
			// read after Cmd.Run returns.
			_Drive<LocalDebugDialog>(dlg =>
			{
				var track = _Get<ComboBox>(dlg, "_cbTrack");
				if (track.DataSource != null && Guid.Empty.Equals(track.SelectedValue))
					track.SelectedValue = _payrollTest;
				else if (_Get<Timer>(dlg, "_timer") != null)
				{
					dlg.Close();
					closed = dlg;
					return true;
				}
				return false;
			});
			Assert.Equal(0, _Run("Debug", "--EngineID", _sourceEngine, "--BuildOutput", _buildOutput));
			// The track was never started here, so this checks that closing the dialog on a
			// stopped track leaves its polling timer disabled.
			Assert.False(_Get<Timer>(closed, "_timer").Enabled);
		}

		/// <summary>Picks the payroll track and its first item set, then presses Start; true once pressed.</summary>
		private static bool _StartItemSet(LocalDebugDialog dlg)
		{
			var track = _Get<ComboBox>(dlg, "_cbTrack");
			var itemSet = _Get<ComboBox>(dlg, "_cbItemSet");
			// Each call takes at most one action, because each action needs the dialog to react
			// first. Selecting the track enables the panel, checking the item-set radio fills the
			// list, and index 1 is chosen as the first entry after index 0.
			if (track.DataSource != null && Guid.Empty.Equals(track.SelectedValue))
				track.SelectedValue = _payrollTest;
			else if (_Get<Panel>(dlg, "_pnlTrack").Enabled && !_Get<RadioButton>(dlg, "_rbItemSet").Checked)
				_Get<RadioButton>(dlg, "_rbItemSet").Checked = true;
			else if (itemSet.Items.Count > 1 && itemSet.SelectedIndex < 1)
				itemSet.SelectedIndex = 1;
			else if (_Get<Button>(dlg, "_btStart").Enabled && itemSet.SelectedIndex >= 0)
			{
				_Get<Button>(dlg, "_btStart").PerformClick();
				return true;
			}
			return false;
		}

		private int _Run(params string[] args)
		{
			// The real writers are kept so that finally can restore them even when Cmd.Run throws.
			var (stdout, stderr) = (Console.Out, Console.Error);
			Console.SetOut(_out);
			Console.SetError(_err);
			// Cmd.Run reports its result through Environment.ExitCode, so the code is zeroed first
			// and an untouched code reads as 0. It is zeroed again in finally so the test host is
			// not left with a non-zero code.
			Environment.ExitCode = 0;
			try
			{
				// On the tests' one UI thread, as Program runs it on its own.
				ConnectionFormsThread.Invoke(() => typeof(CliForm).Assembly.GetType("SelvaVex.Director.Client.Cli.Cmd").GetMethod("Run").Invoke(null, new object[] { args }));
				return Environment.ExitCode;
			}
			finally
			{
				Console.SetOut(stdout);
				Console.SetError(stderr);
				Environment.ExitCode = 0;
			}
		}

		/// <summary>Calls the step on each tick while a T is open, until it returns true.</summary>
		private static void _Drive<T>(Func<T, bool> step) where T : Form
		{
			ConnectionFormsThread.Invoke(() =>
			{
				// A Forms timer ticks on the thread that created it. Creating it inside Invoke
				// makes it tick on the forms thread, including through the dialog's modal loop.
				var timer = new Timer { Interval = 200 };
				timer.Tick += (sender, e) =>
				{
					var dlg = Application.OpenForms.OfType<T>().FirstOrDefault();
					// IsHandleCreated skips a form that is still being built. Disposing the timer
					// after the step returns true stops further ticks.
					if (dlg != null && dlg.IsHandleCreated && step(dlg))
						timer.Dispose();
				};
				timer.Start();
			});
		}

		private static T _Get<T>(object o, string field)
		{
			// GetField returns null for an unknown name, so a misspelt field ends in a
			// NullReferenceException here.
			return (T)o.GetType().GetField(field, Hidden).GetValue(o);
		}

		private static void _SaveConnection(string server)
		{
			var store = RemoteConnectionStore.GetInstance();
			// A null result means the store has no entry for this server, so a new connection is
			// created and added. Otherwise the existing entry's settings are overwritten.
			var cn = store[server];
			if (cn == null)
			{
				store.AddConnection(cn = store.NewConnection(server));
			}
			cn.Mode = RemoteConnectionMode.Database;
			cn.User = "admin";
			cn.Password = "admin";
			// Making this the master server selects it as the connection that Cmd.Run uses.
			store.MasterServer = server;
		}

		private void _StartTrack(Guid trackID)
		{
			// Calls the track service directly, outside any dialog, using the server's own
			// address.
			using (var proxy = new SelvaVex.Director.Client.Model.TrackProxy.TrackService { Url = "http://" + _server.MasterServer + "/Director/TrackService.asmx" })
			{
				proxy.StartTrack(trackID, "admin");
			}
		}
	}
}
