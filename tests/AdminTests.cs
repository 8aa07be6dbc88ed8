/*
 * Runs Model.Master calls against one server process that the ConnectedServer fixture starts for
 * the whole class, and checks each change by reading a list or the pulse back. xUnit builds a new
 * AdminTests for every test, and each one reconnects the Domain singleton to that same server.
 * Changes made by one test therefore stay on the server for the tests that run after it. One test
 * opens the real administration form on the forms thread and drives its settings grid and its
 * private Save handler through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelvaVex.Connection;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>The Administration window's jobs through the Model.Master calls its panels and dialogs make, against the stand-in.</summary>
	public class AdminTests : IClassFixture<AdminTests.ConnectedServer>
	{
		/// <summary>
		/// Id the track test links its new track to; after linking it expects the listed track's
		/// ArchivingTo to be filled.
		/// </summary>
		private static readonly Guid _payrollTest = new Guid("a3828876-e0fb-4b44-a87f-a5c719b58d33");
		private readonly Model.Master _master;

		/// <summary>
		/// Runs before every test, so each test connects Domain.Instance afresh and takes the
		/// Master of that connection.
		/// </summary>
		public AdminTests(ConnectedServer server)
		{
			Domain.Instance.Connect(server.Connection);
			_master = Domain.Instance.Master;
		}

		[Fact]
		public void OptionAlteredShowsInTheNextList()
		{
			_master.AlterServerOption("JobRetentionDays", "45");
			Assert.Equal("45", _master.GetServerOptions().Options.Single(o => o.OptionName == "JobRetentionDays").OptionValue);
		}

		[Fact]
		public void ConcurrencySetChangesTheMasterLimit()
		{
			// Single throws unless the concurrency list holds exactly one row tagged "Export".
			_master.Concurrency_Set("Export", 7);
			Assert.Equal((short)7, _master.Concurrency_List().Concurrency.Single(c => c.Tag == "Export").LimitMaster);
		}

		[Fact]
		public void ServerAddModifyDeleteAndDataSource()
		{
			// Worked case: host "srv9.local", instance "SQL2" and port 1500 give
			// srv9.local\SQL2,1500; the first argument, "srv9", does not appear in the result.
			Assert.Equal(@"srv9.local\SQL2,1500", _master.Server_GetDataSource("srv9", "srv9.local", "SQL2", 1500));
			int id = _master.Server_Create("srv9", "Ninth", null, null, null, @"E:\Tracks");
			_master.Server_Modify(id, "srv9", "Ninth server", null, null, null, @"E:\Tracks");
			Assert.Equal("Ninth server", _master.Server_List().Servers.Single(s => s.ServerId == id).Description);

			// Server_Delete gives back what still uses the item, so an empty result means the
			// delete went through; the list read that follows confirms it.
			Assert.Empty(_master.Server_Delete(id));
			Assert.DoesNotContain(_master.Server_List().Servers, s => s.ServerId == id);
		}

		[Fact]
		public void EngineAddAndDelete()
		{
			var id = Guid.NewGuid();
			// A fresh Guid has no engine yet, so this call creates one, and the test then finds it
			// by that id.
			_master.Engine_Modify_CreateOrUpdate(id, "Extra engine", EngineCode.Import, @"C:\Engines\Extra", "Extra.dll");
			Assert.Equal("Extra engine", _master.Engine_List().Engines.Single(e => e.EngineID == id).EngineName);

			Assert.Empty(_master.Engine_Delete(id));
			Assert.DoesNotContain(_master.Engine_List().Engines, e => e.EngineID == id);
		}

		[Fact]
		public void ProjectAddedShowsInTheListAndThePulse()
		{
			// A read with null gives a dataset with no project, plus the engines to choose from;
			// the test needs at least two of them.
			var ds = _master.Project_Modify_Read(null);
			var project = ds.Project.NewRow();
			project.ProjectID = Guid.NewGuid();
			project.ProjectName = "Inventory";
			project.ProjectMode = ProjectMode.Engine;
			project.SourceEngineID = ds.Engines[0].EngineID;
			project.TargetEngineID = ds.Engines[1].EngineID;
			ds.Project.Rows.Add(project);
			_master.Project_Modify_CreateOrUpdate(ds);

			// Project_List shows the source engine by its name, not its id, so the name of
			// Engines[0] is compared.
			Assert.Equal(ds.Engines[0].EngineName, _master.Project_List().Projects.Single(p => p.ProjectName == "Inventory").SourceEngine);
			Assert.Contains(_master.GetMasterPulse().ProjectTable, p => p.ProjectName == "Inventory");
			Assert.Equal(ds.Engines[1].EngineID, _master.Project_Modify_Read(project.ProjectID).Project[0].TargetEngineID);
		}

		[Fact]
		public void TrackAddedUsedArchivedAndDeleted()
		{
			var ds = _master.Track_Modify_Read(null);
			var id = Guid.NewGuid();
			// The third argument, 9, comes back as the track's NumberOnServer.
			ds.Track.AddTrackRow(id, 2, 9, false, -1, "SelvaVex_09_Migration", null, -1, "SelvaVex_09_Staging", null, string.Empty, string.Empty);
			// CreateOrUpdate reports with a bool whether the track was stored; the
			// duplicate-number test below expects false.
			Assert.True(_master.Track_Modify_CreateOrUpdate(ds));
			Assert.Equal(9, _master.Track_List().Tracks.Single(t => t.TrackID == id).NumberOnServer);

			var usage = _master.TrackUsage_Modify_Read(id);
			// The usage row read for the new track is pointed at the first project offered, whose
			// name the track list then shows as Usage.
			usage.TrackUsage[0].ProjectID = usage.Projects[0].ProjectID;
			_master.TrackUsage_Modify_CreateOrUpdate(usage);
			_master.TrackLink_Modify_CreateOrUpdate(id, _payrollTest);
			var listed = _master.Track_List().Tracks.Single(t => t.TrackID == id);
			Assert.Equal(usage.Projects[0].ProjectName, listed.Usage);
			Assert.False(string.IsNullOrEmpty(listed.ArchivingTo));

			// Clears the link first, then expects Track_Delete to report nothing standing in the
			// way.
			_master.TrackLink_Modify_CreateOrUpdate(id, null);
			Assert.Empty(_master.Track_Delete(id));
			Assert.DoesNotContain(_master.Track_List().Tracks, t => t.TrackID == id);
		}

		[Fact]
		public void TrackNumberTakenOnTheServerIsRefused()
		{
			var ds = _master.Track_Modify_Read(null);
			// Server 1 already has a track numbered 1, so the store is refused with false and not
			// an exception.
			ds.Track.AddTrackRow(Guid.NewGuid(), 1, 1, false, -1, "Dup_Migration", null, -1, "Dup_Staging", null, string.Empty, string.Empty);
			Assert.False(_master.Track_Modify_CreateOrUpdate(ds));
		}

		[Fact]
		public void DeleteOfAnItemInUseIsRefusedWithItsUsers()
		{
			// Server 1, this project and the engine named "Source engine" are in use in the
			// server's data, so each delete returns the items that use them.
			Assert.NotEmpty(_master.Server_Delete(1));
			Assert.NotEmpty(_master.Project_Delete(new Guid("a2c52544-62a4-4345-b1e6-396544e13ee9")));
			Assert.NotEmpty(_master.Engine_Delete(_master.Engine_List().Engines.Single(e => e.EngineName == "Source engine").EngineID));
			Assert.Contains(_master.Server_List().Servers, s => s.ServerId == 1);
		}

		[Fact]
		public void ConfigSavedIsReadBack()
		{
			var ds = _master.Config_List();
			ds.Parameter.FindByParameterName("PulseInterval").ParameterValue = "7000";
			var setting = ds.Setting.NewRow();
			setting.Name = "Extra";
			setting.Type = (byte)SettingType.Setting;
			setting.Value = "1";
			ds.Setting.Rows.Add(setting);
			// After AcceptChanges every row counts as unchanged, yet the read-back below still
			// expects the new values.
			ds.AcceptChanges();
			_master.Config_Set(ds);

			var read = _master.Config_List();
			Assert.Equal("7000", read.Parameter.FindByParameterName("PulseInterval").ParameterValue);
			Assert.Contains(read.Setting, s => s.Name == "Extra" && s.Value == "1");
			// The pulse carries the master parameters too, so the saved interval must show there
			// as well.
			Assert.Equal("7000", _master.GetMasterPulse().MasterParameterTable.FindByParameterName("PulseInterval").ParameterValue);
		}

		[Fact]
		public void ConfigSaveWithTwoNamelessRowsStoresTheNamedSettingAlone()
		{
			Form form = null;
			Control panel = null;
			DataGridView grid = null;
			// WinForms controls belong to the thread that creates them, so the form is built,
			// shown and searched on the forms thread.
			ConnectionFormsThread.Invoke(() =>
			{
				form = (Form)Activator.CreateInstance(typeof(Main.MainForm).Assembly.GetType("SelvaVex.Director.Client.Admin.AdminForm"), Guid.NewGuid(), new Master(Domain.Instance));
				form.Show();
				var tree = (TreeView)TrackTests._Field(form, "_treeMenu");
				// Selecting the "Config" node under the second top node opens the config panel,
				// whose settings grid is taken next.
				tree.SelectedNode = tree.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "Config");
				panel = (Control)TrackTests._Field(form, "_configPanel");
				grid = (DataGridView)TrackTests._Field(panel, "_dgvSettings");
				// Application.DoEvents lets the forms thread keep working while this loop waits,
				// for at most 20 seconds, until the grid shows at least two rows.
				for (var until = DateTime.Now.AddSeconds(20); grid.RowCount < 2 && DateTime.Now < until;)
					Application.DoEvents();
			});
			// Entering the new row adds a data row: the named setting, then two without a name, and
			// Save follows at once. Under the fault the server refuses a nameless row and its
			// message box holds the Save.
			var save = form.BeginInvoke((Action)(() =>
			{
				// Null cells are visited but left empty, so the first pass enters name "MailRelay"
				// and value "relay.corp.local", and the second enters only the value "orphan".
				foreach (var cells in new[] { new[] { "MailRelay", null, "relay.corp.local" }, new[] { null, null, "orphan" } })
					for (var column = 0; column < 3; column++)
					{
						// Column 0 moves to the new row to start a row; columns 1 and 2 stay on
						// the row just started.
						grid.CurrentCell = grid[column, column == 0 ? grid.NewRowIndex : grid.CurrentCell.RowIndex];
						if (cells[column] != null)
							grid.EditingControl.Text = cells[column];
					}
				grid.CurrentCell = grid[0, grid.NewRowIndex];
				// The private click handler is called by reflection, with a null sender, just as a
				// click on Save would call it.
				panel.GetType().GetMethod("_BtSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty });
			}));
			// Waits at most 20 seconds; false means the Save is still held.
			var saved = save.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(20));
			ConnectionFormsThread.Invoke(() =>
			{
				// A held Save is let go by closing its message box.
				if (!saved)
					foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
						open.Close();
				form.Close();
			});
			// Asserted only after the cleanup, so that a failed Save still closes its message box
			// and the form.
			Assert.True(saved);
			var settings = _master.Config_List().Setting;
			Assert.Equal("relay.corp.local", settings.Single(s => s.Name == "MailRelay").Value);
			// No setting without a name may be stored, which shows the nameless rows were left
			// out.
			Assert.DoesNotContain(settings, s => string.IsNullOrEmpty(s.Name));
		}

		[Fact]
		public void SecretAddModifyDelete()
		{
			_master.Secret_Create(new Secret { Name = "DbPassword", Value = "one" });
			// Secret_Create gives no id back, so the new secret is found again by its name.
			var secret = _master.Secret_List().Single(s => s.Name == "DbPassword");
			secret.Value = "two";
			_master.Secret_Update(secret);
			Assert.Equal("two", _master.Secret_List().Single(s => s.Id == secret.Id).Value);

			_master.Secret_Delete(secret.Id);
			Assert.DoesNotContain(_master.Secret_List(), s => s.Id == secret.Id);
		}

		/// <summary>One stand-in server for the class, and the connection the tests sign in with.</summary>
		public sealed class ConnectedServer : IDisposable, IRemoteConnection
		{
			/// <summary>
			/// The server process is started when xUnit builds the fixture, once for the class.
			/// </summary>
			private readonly ServerProcess _server = new ServerProcess();

			/// <summary>
			/// The fixture is itself the connection the tests pass to Domain.Instance.Connect.
			/// </summary>
			public IRemoteConnection Connection => this;
			public string MasterServer => _server.MasterServer;
			/// <summary>
			/// Database mode with a fixed user and password, which the tests sign in with.
			/// </summary>
			public RemoteConnectionMode Mode { get; set; } = RemoteConnectionMode.Database;
			public string User { get; set; } = "admin";
			public string Password { get; set; } = "admin";
			public bool RememberPassword { get; set; }
			public bool SSL { get; set; }
			public bool AcceptUntrusted { get; set; }
			public DateTime LastConnect { get; set; }
			public bool CanAutoConnect => true;

			public void Dispose()
			{
				// Disconnects the Domain singleton before the server process is stopped.
				Domain.Instance.Connect(null);
				_server.Dispose();
			}
		}
	}
}
