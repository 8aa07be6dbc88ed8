/*
 * Drives the track window's setup panel, the confirmation dialog, the run parameter and extension
 * panels and the submit control against a server process, reaching their private members by
 * reflection. xUnit builds a new instance of the class for every test, so each test gets its own
 * server process, and the constructor connects the shared domain singleton to it. Dispose then
 * closes every open form, empties the domain's Pulse and AccessChanged events and disconnects, so
 * the next test starts with no listeners left. All form work goes through
 * ConnectionFormsThread.Invoke, while the test thread waits on timers, events or polling for
 * results that come from the forms thread or a background worker.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using SelvaVex.Connection;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Main;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.JobParameters;
using SelvaVex.Director.Setup;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// The track window's setup, valueset, run parameter and extension usage jobs against the
	/// server stand-in; forms run on the one forms thread.
	/// </summary>
	public class SetupTests : IDisposable
	{
		/// <summary>
		/// Binding flags for private instance members. Every field and method reached by reflection
		/// here is non-public, so if one became public or static, GetField or GetMethod would
		/// return null.
		/// </summary>
		private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		/// <summary>
		/// The client assembly, used to look up client types such as TrackForm by their full name.
		/// </summary>
		private static readonly Assembly _client = typeof(MainForm).Assembly;
		/// <summary>
		/// Id of the track that every test works on; _OpenTrackForm opens the window for this same
		/// id.
		/// </summary>
		private static readonly Guid _payrollTest = new Guid("a3828876-e0fb-4b44-a87f-a5c719b58d33");
		private readonly ServerProcess _server = new ServerProcess();
		/// <summary>
		/// The domain is one process-wide instance shared by all tests, which is why the
		/// constructor and Dispose reset its events and its connection.
		/// </summary>
		private readonly Domain _domain = Domain.Instance;
		private readonly Model.Track _track;

		public SetupTests()
		{
			// Setting the event's backing field to null drops every subscriber at once. Without
			// this, handlers left by an earlier test's forms would run on this test's beats.
			typeof(Domain).GetField("Pulse", Hidden).SetValue(_domain, null);
			_domain.Connect(new AnonymousConnection { MasterServer = _server.MasterServer });
			DomainDriver.Beat(_domain);
			// All setup, valueset and extension calls below run under ManageProject alone.
			DomainDriver.SetPermissions(_domain, DirectorPermission.ManageProject);
			_track = _domain.Tracks[_payrollTest];
		}

		public void Dispose()
		{
			// Forms are closed on the forms thread. ToArray takes a snapshot of OpenForms because
			// closing a form removes it from the collection being enumerated.
			ConnectionFormsThread.Invoke(() =>
			{
				foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
					form.Close();
			});
			// Handlers of the closed windows can still be attached here, so both events are
			// emptied before the domain disconnects and the server is disposed.
			typeof(Domain).GetField("Pulse", Hidden).SetValue(_domain, null);
			typeof(Domain).GetField("AccessChanged", Hidden).SetValue(_domain, null);
			_domain.Connect(null);
			_server.Dispose();
		}

		/// <summary>
		/// The Director setup step is handed the other steps as its continuation. Afterwards the
		/// job list holds exactly the Director job and then the SourceFiles job, and the first
		/// job's parameters carry DirectorDb=Load.
		/// </summary>
		[Fact]
		public void SetupDirectorStepClearsTheJobsAndRunsBeforeTheOtherSteps()
		{
			var panel = _OpenTrackForm().Single(p => p.GetType().Name == "SetupPanel");
			// Created and set up on the forms thread because it is a control. It is passed to both
			// private steps so that they submit through it.
			var submitter = default(SubmitControl);
			ConnectionFormsThread.Invoke(() =>
			{
				submitter = new SubmitControl();
				submitter.Setup(_track, null, null);
			});
			// The continuation handed to the Director step; it is only built here, so whether and
			// when it runs is decided by _GoDirectorDb.
			Action others = () => panel.GetType().GetMethod("_GoSourceFiles", Hidden).Invoke(panel, new object[] { submitter, SourceFilesCode.Reset });
			_track.StartTrack();

			panel.GetType().GetMethod("_GoDirectorDb", Hidden).Invoke(panel, new object[] { submitter, DirectorDbCode.Load, EnvironmentCode.Skip, others });

			// Ordering by JobId lets the assert check that the Director job was given the lower id
			// of the two.
			var jobs = _track.JobList().Job.OrderBy(j => j.JobId).ToList();
			Assert.Equal(new[] { "Setup Director", "Setup SourceFiles" }, jobs.Select(j => j.Header));
			// Parameters is XML; the value element keyed DirectorDb holds the code that was passed
			// in, here Load.
			var director = XElement.Parse(_track.JobGet(jobs[0].JobId).Job[0].Parameters);
			Assert.Equal("Load", director.Descendants("value").Single(v => (string)v.Attribute("key") == "DirectorDb").Value);
		}

		/// <summary>
		/// The dialog starts with OK disabled and enables it once its previews have loaded. The
		/// test polls for up to ten seconds, then checks the export preview's first action and the
		/// run tracking preview's two entities.
		/// </summary>
		[Fact]
		public void SetupPreviewsEnableOkOnceLoaded()
		{
			Form dialog = null;
			Button ok = null;
			ConnectionFormsThread.Invoke(() =>
			{
				dialog = new Track.Common.Setup.ConfirmationDialog(_track, null, DirectorDbCode.Skip, ExportDbCode.Setup, RuntrackingCode.Setup, SetupCode.Load);
				ok = ((SubmitControl)dialog.GetType().GetField("_submitControl", Hidden).GetValue(dialog)).OkButton;
				Assert.False(ok.Enabled);
			});

			// Each poll reads Enabled on the forms thread so the control is never touched from the
			// test thread. SpinUntil returns false on timeout, which fails the assert.
			Assert.True(SpinWait.SpinUntil(() => { bool enabled = false; ConnectionFormsThread.Invoke(() => enabled = ok.Enabled); return enabled; }, 10000));
			ConnectionFormsThread.Invoke(() =>
			{
				// _dgv is declared on PreviewControlBase, so the field is read through that type.
				// GetType() on the derived preview would not return a private field of its base
				// class.
				var export = (DataGridView)typeof(Track.Common.Setup.PreviewControlBase).GetField("_dgv", Hidden).GetValue(((Track.Common.Setup.ConfirmationDialog)dialog).Export);
				Assert.Equal("Drop and load", ((System.Data.DataTable)export.DataSource).Rows[0]["Action"]);
				Assert.Equal(2, ((Track.Common.Setup.ConfirmationDialog)dialog).Runtracking.Entities.Count());
				dialog.Dispose();
			});
		}

		/// <summary>
		/// Saving with the last argument true makes the new baseline the only current one.
		/// SetBaselineCurrent(1) moves current to baseline 1, and deleting the saved baseline
		/// leaves only the one titled First load.
		/// </summary>
		[Fact]
		public void BaselinesAreSavedModifiedMadeCurrentAndDeleted()
		{
			var saved = _track.SaveBaseline(new DateTime(2026, 12, 5), "Second", "c", true).Baseline.Single(b => b.Title == "Second");
			Assert.Equal(new[] { saved.BaselineId }, _track.GetBaselineList().Baseline.Where(b => b.IsCurrent).Select(b => b.BaselineId));

			// Keeps the saved time and changes only the title; the result of this call is not
			// checked.
			_track.ModifyBaseline(saved.BaselineId, saved.Time, "Renamed", "c");
			Assert.True(_track.SetBaselineCurrent(1).Baseline.Single(b => b.BaselineId == 1).IsCurrent);
			Assert.Equal(new[] { "First load" }, _track.DeleteBaseline(saved.BaselineId).Baseline.Select(b => b.Title));
		}

		/// <summary>
		/// After ValuesetSaveBaseline(false), every Target valueset's Count equals its Baseline
		/// while some Source valueset still differs. An update job naming one Target valueset must
		/// then store that valueset's item id in its parameters.
		/// </summary>
		[Fact]
		public void ValuesetsOfOneProjectTypeAreListedBaselinedAndUpdated()
		{
			Assert.Equal(new[] { "Cost centre", "Department" }, _track.ValuesetList("Source").Valueset.Select(v => v.Name).OrderBy(n => n));

			_track.ValuesetSaveBaseline(false);
			Assert.All(_track.ValuesetList("Target").Valueset, v => Assert.Equal(v.Count, v.Baseline));
			Assert.Contains(_track.ValuesetList("Source").Valueset, v => v.Count != v.Baseline);

			var update = new DataservicesUpdateValuesets { ProjectType = "Target" };
			var payGrade = _track.ValuesetList("Target").Valueset.Single(v => v.Name == "Pay grade");
			// Names the valueset by project id, item id and name. The item id is what the assert
			// at the end looks for in the stored parameters.
			update.AddValueset(payGrade.ProjectID, payGrade.ItemID, payGrade.Name);
			_track.StartTrack();
			// Waits on the submission before the job list is read, so the new job is already
			// listed.
			_track.JobSubmit(update, "Update Valuesets", false).Wait(true);
			var job = _track.JobList().Job.Single(j => j.Header == "Update Valuesets");
			Assert.Contains(payGrade.ItemID.ToString(), _track.JobGet(job.JobId).Job[0].Parameters);
		}

		/// <summary>
		/// Saves Target's run parameters to a temp file and sets CompanyCode to HR. Loading the
		/// file into the Source panel must be refused and leave HR, while loading it into the
		/// Target panel restores PAY.
		/// </summary>
		[Fact]
		public void RunParametersSavedToAFileAreLoadedBackAndAFileOfTheOtherTypeIsRefused()
		{
			var file = Path.GetTempFileName();
			// Two RunParametersPanel instances are expected, told apart by their Parameter
			// property.
			var panels = _OpenTrackForm().Where(c => c.GetType().Name == "RunParametersPanel").ToList();
			ConnectionFormsThread.Invoke(() =>
			{
				var target = panels.Single(p => (string)p.GetType().GetProperty("Parameter").GetValue(p) == "Target");
				var source = panels.Single(p => p != target);
				target.Visible = source.Visible = true;
				Application.DoEvents();
				// Closes the message boxes the panel shows.
				var closer = new System.Windows.Forms.Timer { Interval = 100 };
				// The timer's ticks are delivered by the message box's own modal loop on this same
				// thread, so the box is closed while _Save or _Load is still inside its call.
				closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
				closer.Start();

				target.GetType().GetMethod("_Save", Hidden).Invoke(target, new object[] { file });
				// Sets the value straight on the server, so the later loads have something to
				// overwrite or to leave alone.
				_track.Runparameter_Set(new Guid("a2c52544-62a4-4345-b1e6-396544e13ee9"), new Guid("8b9c0d1e-2f3a-4b5c-6d7e-8f9a0b1c2d3e"), "HR");
				source.GetType().GetMethod("_Load", Hidden).Invoke(source, new object[] { file });
				Assert.Equal("HR", _track.Runparameter_List("Target").RunParameter.Single(p => p.Name == "CompanyCode").Value);
				target.GetType().GetMethod("_Load", Hidden).Invoke(target, new object[] { file });
				closer.Dispose();
			});
			// Read after the forms-thread block has returned, once the Target load has written the
			// saved value back.
			Assert.Equal("PAY", _track.Runparameter_List("Target").RunParameter.Single(p => p.Name == "CompanyCode").Value);
			File.Delete(file);
		}

		/// <summary>
		/// Adds a usage with one Separator value and renames it, then makes it the default from
		/// ExtensionsPanel and deletes it through the track.
		/// </summary>
		[Fact]
		public void ExtensionUsagesAreAddedModifiedMadeDefaultAndDeleted()
		{
			var values = new XElement("values", new XElement("value", new XAttribute("name", "Separator"), new XAttribute("value", "|")));
			_track.ExtensionUsageAdd("Pipe", "Director.Extensions.CsvSerializer", "CSV serializer", ExtensionType.ExportSerializer, values);
			var pipe = _track.ExtensionUsageList().ExtensionUsage.Single(u => u.Name == "Pipe");
			Assert.False(pipe.IsDefault);

			_track.ExtensionUsageModify(pipe.ID, "Pipe CSV", pipe.ExtensionClassName, pipe.ExtensionDisplayName, values);
			// Set Default from the panel: its refresh leaves Delete off until a row of the new grid is chosen.
			_track.StartTrack();
			DomainDriver.Beat(_domain);
			var panel = _OpenTrackForm().Single(p => p.GetType().Name == "ExtensionsPanel");
			Func<string, object> field = name => panel.GetType().GetField(name, Hidden).GetValue(panel);
			var refresh = (Button)field("_btRefresh");
			// Runs the action on the forms thread, then polls every 100 ms for up to ten seconds
			// until Refresh is enabled again, which is taken here as the end of the panel's
			// refresh.
			Action<Action> refreshed = action =>
			{
				ConnectionFormsThread.Invoke(action);
				for (var until = DateTime.Now.AddSeconds(10); DateTime.Now < until;)
				{
					var done = false;
					ConnectionFormsThread.Invoke(() => done = refresh.Enabled);
					if (done)
						break;
					Thread.Sleep(100);
				}
			};
			// The first refresh fills the grid for the visible panel.
			refreshed(() => { panel.Visible = true; refresh.PerformClick(); });
			var delete = (Button)field("_btDelete");
			// The type is chosen before a row is selected, and the row is found by the name in its
			// first cell.
			refreshed(() =>
			{
				((ComboBox)field("_cbType")).SelectedValue = ExtensionType.ExportSerializer;
				var grid = (DataGridView)field("_dgv");
				grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Pipe CSV").Selected = true;
				Assert.True(delete.Enabled);
				((Button)field("_btSetDefault")).PerformClick();
			});
			ConnectionFormsThread.Invoke(() => Assert.False(delete.Enabled));
			// Pipe CSV must be the only default among the export serializers.
			Assert.Equal(new[] { "Pipe CSV" }, _track.ExtensionUsageTypeList(ExtensionType.ExportSerializer).Where(u => u.IsDefault).Select(u => u.Name));

			_track.ExtensionUsageDelete(pipe.ID);
			Assert.DoesNotContain(_track.ExtensionUsageList().ExtensionUsage, u => u.ID == pipe.ID);
		}

		/// <summary>
		/// Choosing the first extension of the ExportEntityExport type fills in the usage name and
		/// gives one parameter value per editor, in the order Where, MaxRows, SkipRejected.
		/// </summary>
		[Fact]
		public void AddingAnExportEntityUsageOffersItsExtensionWithAnEditorForEachParameter()
		{
			var ds = _track.ExtensionUsageList();
			ConnectionFormsThread.Invoke(() =>
			{
				using (var dialog = new Track.Common.Extensions.ExtensionDialog(ds, ExtensionType.ExportEntityExport))
				{
					((ComboBox)dialog.GetType().GetField("_cbExtension", Hidden).GetValue(dialog)).SelectedIndex = 0;
					Assert.Equal("Entity filter", dialog.UsageName);
					Assert.Equal(new[] { "Where", "MaxRows", "SkipRejected" }, dialog.ParameterValues.Elements().Select(x => (string)x.Attribute("name")));
				}
			});
		}

		/// <summary>The panels of a new track window of the track.</summary>
		private System.Collections.Generic.List<Control> _OpenTrackForm()
		{
			var panels = new System.Collections.Generic.List<Control>();
			ConnectionFormsThread.Invoke(() =>
			{
				// TrackForm is looked up by name in the client assembly and built with the track
				// id and a Master over the domain. Show and DoEvents let it lay out before the
				// children of _canvasPanel are read.
				var form = (Form)Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.TrackForm"), _payrollTest, new Master(_domain));
				form.Show();
				Application.DoEvents();
				panels.AddRange(((Control)form.GetType().GetField("_canvasPanel", Hidden).GetValue(form)).Controls.Cast<Control>());
			});
			return panels;
		}

		/// <summary>
		/// An exception thrown by the submit callback ends in exactly one message box captioned
		/// Error, and Done still fires.
		/// </summary>
		[Fact]
		public void SubmitFailingOnTheWorkerShowsItsError()
		{
			var captions = new System.Collections.Generic.List<string>();
			var done = new ManualResetEventSlim();
			var closer = default(System.Windows.Forms.Timer);
			ConnectionFormsThread.Invoke(() =>
			{
				var control = new SubmitControl();
				// The callback throws on the worker thread. The error has to reach the forms
				// thread as a message box for the assert to pass.
				control.Setup(_track, submitter => { throw new InvalidOperationException("Track is gone"); }, null);
				control.Done += status => done.Set();
				// Hosted in a shown form so the click and the message box run as they would in a
				// window.
				var form = new Form();
				form.Controls.Add(control);
				form.Show();
				// Records and closes the message boxes shown.
				closer = new System.Windows.Forms.Timer { Interval = 100 };
				closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => { captions.Add(f.Text); f.Close(); });
				closer.Start();
				control.OkButton.PerformClick();
			});
			// done is set by the Done event; ten seconds without it fails the test.
			Assert.True(done.Wait(10000));
			// The timer is disposed on the thread that created it.
			ConnectionFormsThread.Invoke(() => closer.Dispose());
			Assert.Equal(new[] { "Error" }, captions);
		}

		/// <summary>
		/// Pressing Cancel while the callback is between its two submits keeps the second job off
		/// the server, and Done fires only once.
		/// </summary>
		[Fact]
		public void SubmitCancelledWhileSubmittingSubmitsNoMoreAndIsDoneOnce()
		{
			var first = new ManualResetEventSlim();
			var release = new ManualResetEventSlim();
			var done = 0;
			SubmitControl control = null;
			ConnectionFormsThread.Invoke(() =>
			{
				control = new SubmitControl();
				control.Setup(_track, submitter =>
				{
					submitter.SubmitJob(new DataservicesUpdateValuesets { ProjectType = "Target" }, "First");
					first.Set();
					release.Wait();
					submitter.SubmitJob(new DataservicesUpdateValuesets { ProjectType = "Target" }, "Second");
				}, null);
				control.Done += status => done++;
				var form = new Form();
				form.Controls.Add(control);
				form.Show();
				control.OkButton.PerformClick();
			});
			Assert.True(first.Wait(10000));
			// Clicked on the forms thread while the worker is parked on release.
			ConnectionFormsThread.Invoke(() => ((Button)control.GetType().GetField("_buttonCancel", Hidden).GetValue(control)).PerformClick());
			// Releasing the worker lets the callback call SubmitJob again after the cancel, and
			// that submit must not reach the job list.
			release.Set();

			var worker = (System.ComponentModel.BackgroundWorker)control.GetType().GetField("_worker", Hidden).GetValue(control);
			// Waits up to ten seconds for the worker to finish, reading IsBusy on the forms
			// thread.
			Assert.True(SpinWait.SpinUntil(() => { bool busy = true; ConnectionFormsThread.Invoke(() => busy = worker.IsBusy); return !busy; }, 10000));
			// Pumps queued messages so that a completion posted to the forms thread, such as
			// RunWorkerCompleted, has run before done is counted.
			ConnectionFormsThread.Invoke(() => Application.DoEvents());
			Assert.Equal(1, done);
			Assert.DoesNotContain("Second", _track.JobList().Job.Select(j => j.Header));
		}
	}
}
