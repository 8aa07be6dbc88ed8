/*
 * Drives the tray client without a live server. The constructor disconnects the Domain, clears its
 * permissions and saves the delegate values of its Pulse and AccessChanged fields before MainForm
 * subscribes. Tests then push hand-built MasterPulseDataSets, or null, through DomainDriver.Beat
 * and read the tray's context menu. Dispose closes every open form and writes the saved delegates
 * back, which drops MainForm's handlers before later test classes use the shared Domain.
 * _PulseData describes one project with one track on one server, varying only the
 * server-description flag and the description text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelvaVex.Director.Client.Main;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using Xunit;

// The Domain and the connection store are process-wide singletons that several test classes drive,
// so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// The tray client as Program starts it (MainForm, its Master and tray menu), fed with pulses
	/// through Domain's own pulse handler.
	/// </summary>
	public class ClientTrayTests : IDisposable
	{
		private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly Domain _domain;
		private MainForm _mainForm;
		private readonly ContextMenuStrip _menu;
		private readonly object _pulseHandlers;
		private readonly object _accessHandlers;

		public ClientTrayTests()
		{
			// Stops the domain's own timer so only the pulses below reach the tray.
			_domain = Domain.Instance;
			_domain.Connect(null);
			// With _permissions null no permission is held, so Administration stays hidden until
			// SetPermissions is called.
			typeof(Domain).GetField("_permissions", Hidden).SetValue(_domain, null);
			// Read before MainForm is built, so these values hold no handlers from this test's
			// form.
			_pulseHandlers = typeof(Domain).GetField("Pulse", Hidden).GetValue(_domain);
			_accessHandlers = typeof(Domain).GetField("AccessChanged", Hidden).GetValue(_domain);
			ConnectionFormsThread.Invoke(() => _mainForm = new MainForm());
			_menu = _mainForm.Notfyicon.ContextMenuStrip;
		}

		public void Dispose()
		{
			ConnectionFormsThread.Invoke(() =>
			{
				foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
					form.Close();
			});
			typeof(Domain).GetField("Pulse", Hidden).SetValue(_domain, _pulseHandlers);
			typeof(Domain).GetField("AccessChanged", Hidden).SetValue(_domain, _accessHandlers);
			// The form was created on the forms thread, so it is disposed there too.
			ConnectionFormsThread.Invoke(_mainForm.Dispose);
		}

		[Fact]
		public void PulseListsProjectsAndTracksByTheServersConfig()
		{
			DomainDriver.Beat(_domain, _PulseData("0", "False", "Main server"));
			ToolStripMenuItem project = _Item("Alpha");
			// With the flag False the item reads track description, machine name and
			// NumberOnServer, for example "Load [SRV01 - Track 2]". With True and a description it
			// uses "Main server" instead. With True and a null description it falls back to SRV01.
			Assert.Equal(new[] { "Load [SRV01 - Track 2]" }, project.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

			DomainDriver.Beat(_domain, _PulseData("0", "True", "Main server"));
			Assert.Equal("Load [Main server - Track 2]", project.DropDownItems[0].Text);

			DomainDriver.Beat(_domain, _PulseData("0", "True", null));
			Assert.Equal("Load [SRV01 - Track 2]", project.DropDownItems[0].Text);
		}

		[Fact]
		public void AdministrationShowsOnlyWithThePermission()
		{
			DomainDriver.Beat(_domain, _PulseData("0", "False", null));
			Assert.False(_Item("Administration...").Available);

			DomainDriver.SetPermissions(_domain, DirectorPermission.Administration);
			DomainDriver.Beat(_domain, _PulseData("0", "False", null));
			Assert.True(_Item("Administration...").Available);
		}

		[Fact]
		public void LostServerGreysProjectsUntilItAnswersAgain()
		{
			DomainDriver.Beat(_domain, _PulseData("0", "False", null));
			ToolStripMenuItem project = _Item("Alpha");
			Assert.True(project.Enabled);

			// After two pulses without data the project item is disabled, but the same item object
			// stays in the menu.
			DomainDriver.Beat(_domain, null);
			DomainDriver.Beat(_domain, null);
			Assert.False(project.Enabled);
			Assert.Same(project, _Item("Alpha"));

			DomainDriver.Beat(_domain, _PulseData("0", "False", null));
			Assert.True(project.Enabled);
		}

		[Fact]
		public void UpdateIsAskedOnlyForANewerClient()
		{
			object sysTray = typeof(Master).GetField("_sysTray", Hidden).GetValue(_Master());
			MethodInfo versionOk = sysTray.GetType().GetMethod("_VersionOk", Hidden);
			Func<string, bool> ok = required => (bool)versionOk.Invoke(sysTray, new object[] { required });
			// The version's parts are split and parsed, so Master.Version must have at least two
			// numeric parts. If it were 2.5, then 1.15 and 2.5.0 are accepted, while 2.5.1 and 2.6
			// are newer and refused.
			int[] current = Master.Version.Split('.').Select(int.Parse).ToArray();
			string Version(params int[] parts) => string.Join(".", parts);

			Assert.True(ok(Master.Version));
			Assert.True(ok(Version(current[0] - 1, current[1] + 10)));
			Assert.True(ok(Master.Version + ".0"));
			Assert.False(ok(Master.Version + ".1"));
			Assert.False(ok(Version(current[0], current[1] + 1)));
		}

		[Fact]
		public void ConnectionReopensTheDialogAndExitClosesEveryWindow()
		{
			Master master = _Master();
			// The connect dialog is registered as soon as MainForm is built. Closing it
			// unregisters it, and the Connection menu item opens a fresh one.
			Assert.NotNull(master.GetRegisteredForm<ConnectForm>(ConnectForm.ID));
			ConnectionFormsThread.Invoke(master.GetRegisteredForm<ConnectForm>(ConnectForm.ID).Close);
			Assert.Null(master.GetRegisteredForm<ConnectForm>(ConnectForm.ID));

			ConnectionFormsThread.Invoke(_Item("Connection...").PerformClick);
			ConnectForm connectForm = master.GetRegisteredForm<ConnectForm>(ConnectForm.ID);
			Assert.NotNull(connectForm);

			// Exit disposes the open dialog, removes it from the registry and hides the tray icon.
			ConnectionFormsThread.Invoke(_Item("Exit...").PerformClick);
			Assert.True(connectForm.IsDisposed);
			Assert.Null(master.GetRegisteredForm<ConnectForm>(ConnectForm.ID));
			Assert.False(_mainForm.Notfyicon.Visible);
		}

		private Master _Master()
		{
			return (Master)typeof(MainForm).GetField("_master", Hidden).GetValue(_mainForm);
		}

		private ToolStripMenuItem _Item(string text)
		{
			return _menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
		}

		private static MasterPulseDataSet _PulseData(string minimumClientVersion, string serverDescriptionInTrackWindow, string serverDescription)
		{
			var ds = new MasterPulseDataSet();
			Guid projectId = new Guid("11111111-1111-1111-1111-111111111111");
			_Add(ds.Version, "MinimumClientVersion", minimumClientVersion);
			_Add(ds.MasterParameterTable, "ParameterName", "ServerDescriptionInTrackWindow", "ParameterValue", serverDescriptionInTrackWindow);
			_Add(ds.ProjectTable, "ProjectID", projectId, "ProjectName", "Alpha", "ProjectMode", 0);
			// A DataRow column takes DBNull rather than null, so a missing description becomes
			// DBNull.
			_Add(ds.ServerTable, "ServerId", 1, "MachineName", "SRV01", "Description", (object)serverDescription ?? DBNull.Value, "ProcessState", 0);
			_Add(ds.TrackTable, "TrackID", new Guid("22222222-2222-2222-2222-222222222222"), "ServerId", 1, "ProjectID", projectId,
				"NumberOnServer", 2, "ProcessState", 0, "ProcessId", 0, "Description", "Load");
			return ds;
		}

		private static void _Add(DataTable table, params object[] namesAndValues)
		{
			DataRow row = table.NewRow();
			// Even positions hold column names and odd positions hold their values. An odd-length
			// array throws when it reads the value after the last name.
			for (int i = 0; i < namesAndValues.Length; i += 2)
				row[(string)namesAndValues[i]] = namesAndValues[i + 1];
			table.Rows.Add(row);
		}
	}
}
