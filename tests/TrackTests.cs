/*
 * Opens the track window and drives its menu, Track, Jobs, Options and Garbage panels, along with
 * the track's job, event, profile and garbage calls, against a server process built for each test.
 * The domain only pulses when DomainDriver.Beat is called, so panel refreshes happen only where a
 * test beats or pumps messages. The constructor clears Pulse and connects the shared domain.
 * Dispose closes every form, empties Pulse and AccessChanged and disconnects. Private members are
 * read through _Field and _Property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SelvaVex.Connection;
using SelvaVex.Director;
using SelvaVex.Director.Client.Main;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// The track window and its Track, Jobs, Options and Garbage panels against the server
	/// stand-in, with the pulse given by hand.
	/// </summary>
	public class TrackTests : IDisposable
	{
		/// <summary>
		/// Private instance members only; fields of base classes are not reached with these flags.
		/// </summary>
		private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		private static readonly Assembly _client = typeof(MainForm).Assembly;
		private static readonly Guid _payrollTest = new Guid("a3828876-e0fb-4b44-a87f-a5c719b58d33");
		private readonly ServerProcess _server = new ServerProcess();
		private readonly Domain _domain = Domain.Instance;
		private readonly Model.Track _track;

		public TrackTests()
		{
			typeof(Domain).GetField("Pulse", Hidden).SetValue(_domain, null);
			_domain.Connect(new AnonymousConnection { MasterServer = _server.MasterServer });
			DomainDriver.Beat(_domain);
			// The window and the job calls run under these two permissions;
			// MenuShowsPermittedNodesOfTheProjectsModeOnly later replaces them.
			DomainDriver.SetPermissions(_domain, DirectorPermission.ViewJobList, DirectorPermission.ManageTrack);
			_track = _domain.Tracks[_payrollTest];
		}

		public void Dispose()
		{
			ConnectionFormsThread.Invoke(() =>
			{
				foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
					form.Close();
			});
			typeof(Domain).GetField("Pulse", Hidden).SetValue(_domain, null);
			typeof(Domain).GetField("AccessChanged", Hidden).SetValue(_domain, null);
			_domain.Connect(null);
			_server.Dispose();
		}

		/// <summary>
		/// The menu tree shows the server's eleven top-level nodes in order. Closing the window
		/// removes its MenuMgr from the domain's AccessChanged handlers.
		/// </summary>
		[Fact]
		public void TrackWindowShowsTheServersMenu()
		{
			var form = _OpenTrackForm();
			var tree = (TreeView)_Field(form, "_treeMenu");
			Assert.Equal(new[] { "Track", "Jobs", "Setup", "Source", "Conversion", "Item Sets", "Valuesets", "Parameters", "Options", "Extensions", "Garbage" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Equal(_payrollTest, ((Core.MasterForm)form).Id);

			// A closed window's menu no longer hears the domain's access changes.
			ConnectionFormsThread.Invoke(() => form.Close());
			// Reads the event's backing delegate, which is null when no one listens; the empty
			// array covers that case.
			var access = (Delegate)typeof(Domain).GetField("AccessChanged", Hidden).GetValue(_domain);
			Assert.DoesNotContain(access?.GetInvocationList() ?? new Delegate[0], h => h.Target?.GetType().Name == "MenuMgr");
		}

		/// <summary>
		/// A state change only shows after a beat, so each start and stop is followed by one.
		/// </summary>
		[Fact]
		public void StartedTrackRunsInThePulseAndKeepsItsConcurrency()
		{
			_track.StartTrack();
			DomainDriver.Beat(_domain);
			Assert.Equal(ProcessState.Running, _track.ProcessState);

			_track.JobSetConcurrencyMax(5);
			Assert.Equal(5, _track.JobGetConcurrency().Max[0].MaxConcurrency);

			_track.StopTrack();
			DomainDriver.Beat(_domain);
			Assert.Equal(ProcessState.Stopped, _track.ProcessState);
		}

		/// <summary>
		/// Sets job 2's batch size and priority, cancels it and restarts job 1, then reads them
		/// back. Job 1 must now have two instances, and its latest instance must have log rows.
		/// </summary>
		[Fact]
		public void JobSettingsCancelAndRestartShowInTheJobList()
		{
			_track.JobSetBatchSize(2, 250);
			_track.JobSetPriority(2, PriorityCode.High);
			_track.CancelJob(2);
			_track.JobRestart(1, false);

			var jobs = _track.JobList().Job;
			Assert.Equal(250, _track.JobGet(2).Job[0].BatchSize);
			Assert.Equal((int)PriorityCode.High, jobs.Single(j => j.JobId == 2).PriorityNum);
			Assert.Equal((int)JobStateCode.Canceled, jobs.Single(j => j.JobId == 2).JobStateNum);
			var instances = _track.JobInstanceList(1).JobInstance;
			Assert.Equal(2, instances.Count);
			// The latest instance is picked by the job's LastInstanceId, and the log call takes
			// that instance's ClientID.
			var log = _track.JobInstanceListLog(instances.Single(i => i.JobInstanceId == jobs.Single(j => j.JobId == 1).LastInstanceId).ClientID);
			Assert.NotEmpty(log.JobInstanceLog);
		}

		/// <summary>
		/// The grid lists Name=Value from columns 2 and 3 for each run parameter. Entering column 2
		/// of row 0 sets that cell's tool tip to the parameter's ItemID.
		/// </summary>
		[Fact]
		public void RunParameterListShowsTheInstancesParametersWithTheItemIdOnHover()
		{
			var ds = _track.JobInstanceListLog(_track.JobInstanceList(1).JobInstance[0].ClientID);
			Assert.NotEmpty(ds.RunParameter);
			ConnectionFormsThread.Invoke(() =>
			{
				using (var list = new Track.Common.JobList.RunParameterList(ds))
				{
					list.Show();
					Application.DoEvents();
					var grid = (DataGridView)_Field(list, "_dgv");
					Assert.Equal(ds.RunParameter.Select(p => p.Name + "=" + p.Value), grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + "=" + r.Cells[3].Value));
					// Calls the private handler directly, in place of the mouse entering the cell.
					list.GetType().GetMethod("_dgv_CellMouseEnter", Hidden).Invoke(list, new object[] { grid, new DataGridViewCellEventArgs(2, 0) });
					Assert.Equal(ds.RunParameter[0].ItemID.ToString(), grid.Rows[0].Cells[2].ToolTipText);
				}
			});
		}

		/// <summary>
		/// On a stopped track, restarted jobs wait Queued and can be canceled. Once the track
		/// starts, job 1 succeeds at High priority, job 2 stays Canceled, and no job can be
		/// canceled.
		/// </summary>
		[Fact]
		public void JobsOfAStoppedTrackWaitCancelableUntilTheTrackStarts()
		{
			_track.JobRestart(1, false);
			_track.JobRestart(2, false);
			var queued = _track.JobList().Job.Single(j => j.JobId == 1);
			Assert.Equal(ExecutionStateCode.Queued, queued.ExecutionState);
			Assert.True(queued.Cancelable);
			// Priority and cancel are addressed here by the last instance id taken from the list.
			_track.JobSetPriority(queued.LastInstanceId, PriorityCode.High);
			_track.CancelJob(_track.JobList().Job.Single(j => j.JobId == 2).LastInstanceId);

			_track.StartTrack();
			var jobs = _track.JobList().Job;
			Assert.Equal((int)PriorityCode.High, jobs.Single(j => j.JobId == 1).PriorityNum);
			Assert.Equal(new[] { (int)JobStateCode.Succeeded, (int)JobStateCode.Canceled }, jobs.OrderBy(j => j.JobId).Select(j => j.JobStateNum));
			Assert.DoesNotContain(jobs, j => j.Cancelable);
		}

		[Fact]
		public void JobEventsCountTheirSamplesAtTheChosenSeverity()
		{
			// Job 2 at severity 4 gives three distinct events, and the name-length event is
			// counted twice. At severity 2 no Employee event is listed.
			var events = _track.JobEventList(2, 4).Event;
			Assert.Equal(3, events.Count);
			var tooLong = events.Single(e => e.Message.StartsWith("Name is longer"));
			Assert.Equal(2, tooLong.Count);
			Assert.DoesNotContain(_track.JobEventList(2, 2).Event, e => e.EntityName == "Employee");

			// Asks for one sample of that event; the first table must hold exactly one row.
			var samples = _track.JobEventParameterList(2, tooLong.EntityID, tooLong.EventID, tooLong.Message, 1, (SelvaVex.EventSeverity)tooLong.Severity, (SelvaVex.EventReceiver)tooLong.Receiver);
			Assert.Single(samples.Tables[0].Rows.Cast<System.Data.DataRow>());
		}

		/// <summary>
		/// Job 2's frames give five items. Employee's inclusive time is 1,600,000,000 ticks, that
		/// is 160 seconds at 10,000,000 ticks per second. Its only caller is Export entities and
		/// its only callee is Read Employee.
		/// </summary>
		[Fact]
		public void ProfileSumsFramesAndFindsCallersAndCallees()
		{
			var frames = _track.Profile_ListAll(2).Frame;
			// The type name is used exactly as it stands in the client assembly.
			var extensions = _client.GetType("SelvaVex.Director.Client.Track.Common.Profile.FrameDataTableExtenstions");
			var all = ((IEnumerable<object>)extensions.GetMethod("GetAllItems").Invoke(null, new object[] { frames })).ToList();
			Assert.Equal(5, all.Count);

			var employee = all.Single(i => (string)_Property(i, "Scope") == "Employee");
			Assert.Equal(TimeSpan.FromTicks(1600000000), _Property(employee, "ElapsedInclusive"));
			var parents = (IEnumerable<object>)extensions.GetMethod("GetParentItems").Invoke(null, new[] { frames, employee });
			var children = (IEnumerable<object>)extensions.GetMethod("GetChildItems").Invoke(null, new[] { frames, employee });
			Assert.Equal(new[] { "Export entities" }, parents.Select(i => _Property(i, "Scope")));
			Assert.Equal(new[] { "Read Employee" }, children.Select(i => _Property(i, "Scope")));
		}

		/// <summary>
		/// With retention set to 0, starting the track runs one garbage pass that removes every
		/// job. That pass's details list JobInstanceLog, JobInstance and Job, in that order.
		/// </summary>
		[Fact]
		public void GarbagePassOfAStartedTrackIsLoggedAndItsSwitchIsKept()
		{
			_track.Option_Set("JobRetentionDays", "0");
			_track.StartTrack();
			Assert.Empty(_track.JobList().Job);
			var pass = _track.Garbage_ListLog().Log.Single();
			Assert.Equal(new[] { "JobInstanceLog", "JobInstance", "Job" }, _track.Garbage_ListLogDetail(pass.LogTime).LogDetail.Select(d => d.TableName));

			// Each set returns the switch as it stands after the call: false after disabling, true
			// after enabling.
			Assert.False(_track.Garbage_EnabledSet(false));
			Assert.False(_track.Garbage_EnabledGet());
			Assert.True(_track.Garbage_EnabledSet(true));
		}

		/// <summary>
		/// A click on the state column's header text, sent with row -1, must return without opening
		/// a message box.
		/// </summary>
		[Fact]
		public void GarbageDetailsStateHeaderClickedOpensNoMessage()
		{
			var form = _OpenTrackForm();
			ConnectionFormsThread.Invoke(() =>
			{
				var tree = (TreeView)_Field(form, "_treeMenu");
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Garbage");
				var panel = ((Control)_Field(form, "_canvasPanel")).Controls.Cast<Control>().Single(c => c.GetType().Name == "GarbagePanel");
				// .NET's grid reports a click on a column's header text with row -1 (Mono's raises none).
				var header = new DataGridViewCellEventArgs(((DataGridViewColumn)_Field(panel, "_dgvLogDetailState")).Index, -1);
				panel.GetType().GetMethod("_dgvLogDetail_CellContentClick", Hidden).Invoke(panel, new[] { _Field(panel, "_dgvLogDetail"), header });
			});
		}

		[Fact]
		public void WaitGivenUpAfterTheSlowActionNoticeEndsItsWorker()
		{
			// The track's state stays as it is, so only the Ok after the notice ends the wait.
			System.ComponentModel.BackgroundWorker worker = null;
			ConnectionFormsThread.Invoke(() =>
			{
				// A forms timer started before Run. Run's dialog keeps pumping messages, so the
				// tick fires inside it, disposes the timer, finds WaitForm, keeps its worker and
				// presses Ok.
				var ok = new Timer { Interval = 500 };
				ok.Tick += (s, e) =>
				{
					ok.Dispose();
					var dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "WaitForm");
					worker = (System.ComponentModel.BackgroundWorker)_Field(dialog, "_worker");
					((Button)_Field(dialog, "_buttonOk")).PerformClick();
				};
				ok.Start();
				_client.GetType("SelvaVex.Director.Client.Track.Common.WaitForm").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static)
					.Invoke(null, new object[] { _track, "Starting", 1, new Track.Common.WaitForm.CallBack(p => { }), new string[0] });
			});
			// Polls every 100 ms, for up to five seconds, for the dialog's worker to stop.
			for (var until = DateTime.Now.AddSeconds(5); worker.IsBusy && DateTime.Now < until;)
				System.Threading.Thread.Sleep(100);
			Assert.False(worker.IsBusy);
		}

		/// <summary>
		/// OptionsController.Update writes a track option. GetDataSource lists it back as
		/// overridden, with 7 as its value.
		/// </summary>
		[Fact]
		public void TrackOptionModifiedThroughTheControllerIsListedBack()
		{
			var controller = Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.Common.OptionsController"), _track);
			controller.GetType().GetMethod("Update").Invoke(controller, new object[] { "JobRetentionDays", "7" });

			var options = (OptionsDataSet)controller.GetType().GetMethod("GetDataSource").Invoke(controller, null);
			var row = options.Options.Single(o => o.OptionName == "JobRetentionDays");
			Assert.True(row.Overridden);
			Assert.Equal("7", row.OverriddenValue);
		}

		/// <summary>
		/// Nodes whose includeInModes leaves out Migration are hidden, and so are nodes whose
		/// permission is not held. A folder whose only child is hidden disappears, so Run and
		/// Folder swap places when the permissions change.
		/// </summary>
		[Fact]
		public void MenuShowsPermittedNodesOfTheProjectsModeOnly()
		{
			const string xml = "<menu>"
				+ "<node text='Run' panel='Track.Common.OptionsPanel' permission='ChangeRunPlan'/>"
				+ "<node text='Engine only' panel='Track.Common.OptionsPanel' includeInModes='Engine'/>"
				+ "<node text='Folder'><node text='Master' panel='Track.Common.OptionsPanel' permission='Master'/></node>"
				+ "<node text='All' panel='Track.Common.OptionsPanel' includeInModes='Migration, Engine'/>"
				+ "</menu>";
			var tree = (TreeView)Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.CustomControls.TreeMenu"), true);
			var menuType = _client.GetType("SelvaVex.Director.Client.Core.MenuMgr");
			Func<XmlElement> getXml = () => { var d = new XmlDocument(); d.LoadXml(xml); return d.DocumentElement; };
			// The lambda is rebound to MenuMgr's public nested delegate type so it can be passed
			// to the constructor by reflection.
			var callback = Delegate.CreateDelegate(menuType.GetNestedType("GetTreeXmlCallback", BindingFlags.Public), getXml.Target, getXml.Method);
			// Built for Migration mode, so the Engine only node is filtered out.
			var menu = Activator.CreateInstance(menuType, _domain, callback, tree, new Panel(), new Label(), ProjectMode.Migration);

			menuType.GetMethod("DisplayMenu").Invoke(menu, null);
			Assert.Equal(new[] { "Run", "All" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

			DomainDriver.SetPermissions(_domain, DirectorPermission.ManageSelvaVex);
			menuType.GetMethod("DisplayMenu").Invoke(menu, null);
			Assert.Equal(new[] { "Folder", "All" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
		}

		/// <summary>
		/// PausePulse calls nest, and beats during a pause leave the concurrency box at 2.
		/// Disposing the inner pause twice does not end the outer one. Disposing the outer pause,
		/// created with true, updates the box to 6.
		/// </summary>
		[Fact]
		public void PausedPulseWaitsForTheLastPauseAndThenRefreshes()
		{
			var form = _OpenTrackForm();
			var panel = ((Control)_Field(form, "_canvasPanel")).Controls.Cast<Control>().Single(c => c.GetType().Name == "TrackPanel");
			var max = (TextBox)_Field(panel, "_tbConcurrency");
			var pausePulse = _client.GetType("SelvaVex.Director.Client.Track.TrackPanelBase").GetMethod("PausePulse", Hidden);
			_track.StartTrack();
			DomainDriver.Beat(_domain);
			// Pumps the forms queue so the beat's refresh reaches the text box.
			ConnectionFormsThread.Invoke(Application.DoEvents);
			Assert.Equal("2", max.Text);

			var outer = (IDisposable)pausePulse.Invoke(panel, new object[] { true });
			var inner = (IDisposable)pausePulse.Invoke(panel, new object[] { false });
			_track.JobSetConcurrencyMax(6);
			DomainDriver.Beat(_domain);
			inner.Dispose();
			// A second Dispose of the same pause must not count as releasing the outer pause.
			inner.Dispose();
			DomainDriver.Beat(_domain);
			Assert.Equal("2", max.Text);

			// Ended on the forms thread; the box reads 6 right after, with no further beat.
			ConnectionFormsThread.Invoke(outer.Dispose);
			Assert.Equal("6", max.Text);
		}

		/// <summary>
		/// With row 1 current, refreshing to a single job must move the panel's current job row to
		/// the new job rather than keep an index past the end.
		/// </summary>
		[Fact]
		public void JobListRefreshedToFewerRowsThanTheSelectedIndexSelectsTheNewJob()
		{
			var form = _OpenTrackForm();
			Control panel = null;
			DataGridView grid = null;
			ConnectionFormsThread.Invoke(() =>
			{
				var tree = (TreeView)_Field(form, "_treeMenu");
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Jobs");
				panel = ((Control)_Field(form, "_canvasPanel")).Controls.Cast<Control>().Single(c => c.GetType().Name == "JobListPanel");
				grid = (DataGridView)_Field(panel, "_dgvJob");
				// Pumps messages for up to twenty seconds until the grid holds at least two jobs,
				// so row 1 can be made current.
				for (var until = DateTime.Now.AddSeconds(20); grid.RowCount < 2 && DateTime.Now < until;)
					Application.DoEvents();
				grid.CurrentCell = grid.Rows[1].Cells[1];
			});
			// Clearing the jobs and submitting one leaves a single job whose id the selection must
			// follow.
			_track.Setup_JobClear();
			_track.JobSubmit(new JobParameters.Setup { Action = "Director" }, "Only job");
			var only = _track.JobList().Job.Single();

			ConnectionFormsThread.Invoke(() =>
			{
				panel.GetType().GetMethod("_Refresh", Hidden).Invoke(panel, new object[] { _track.JobList() });
				grid.CurrentCell = grid.Rows[0].Cells[1];
			});
			Assert.Equal(only.JobId, ((JobListDataSet.JobRow)_Field(panel, "_currentJobRow")).JobId);
		}

		/// <summary>
		/// Builds and shows a TrackForm for the test track on the forms thread and returns it.
		/// DoEvents lets it finish its first layout before callers read its fields.
		/// </summary>
		private Form _OpenTrackForm()
		{
			Form form = null;
			ConnectionFormsThread.Invoke(() =>
			{
				form = (Form)Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.TrackForm"), _payrollTest, new Master(_domain));
				form.Show();
				Application.DoEvents();
			});
			return form;
		}

		/// <summary>
		/// Reads a private field declared on the object's runtime type; a private field of a base
		/// class returns null here.
		/// </summary>
		internal static object _Field(object target, string name)
		{
			return target.GetType().GetField(name, Hidden).GetValue(target);
		}

		/// <summary>
		/// Reads a public instance property by name, for items whose type is only known at run
		/// time.
		/// </summary>
		private static object _Property(object target, string name)
		{
			return target.GetType().GetProperty(name).GetValue(target);
		}

		/// <summary>
		/// A date option has no editor, so pressing Ok leaves NewValue null.
		/// </summary>
		[Fact]
		public void OptionOfATypeWithoutAnEditorIsLeftUnchangedOnOk()
		{
			ConnectionFormsThread.Invoke(() =>
			{
				using (var dialog = new CustomControls.Options.AlterOption(CustomControls.Options.OptionMode.Track, new CustomControls.Options.SelectedRow("2026-01-01", null, "LastPurge", "date", "Date of the last purge", true, false)))
				{
					dialog.Show();
					((Button)_Field(dialog, "_buttonOk")).PerformClick();
					Assert.Null(dialog.NewValue);
				}
			});
		}
	}
}
