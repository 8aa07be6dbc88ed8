/*
 * Exercises the track's export-side Model calls against a ServerProcess. The constructor connects
 * the Domain anonymously and forces one pulse so that Tracks holds the payroll track; Dispose
 * disconnects and stops the server. Job tests build JobParameters objects, submit them with
 * JobSubmit, read the stored parameters back through _Parameters and query them with XPath. Other
 * tests call ExcelProcessor directly, sort rows with the grouped comparer, or host an export panel
 * in a TrackForm on the forms thread through _InTrackForm and call the panel's private refresh
 * methods by reflection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SelvaVex.Connection;
using SelvaVex.Director;
using SelvaVex.Director.Client.Main;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Client.Track.ErrorList;
using SelvaVex.Director.JobParameters;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// The jobs of the export, conversion and item set panels through the Model calls they make,
	/// against the server stand-in; then the error list's merge and the grouped sort.
	/// </summary>
	public class ExportTests : IDisposable
	{
		private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		/// <summary>
		/// The client assembly, used to create non-public panels, the comparer and TrackForm by
		/// type name.
		/// </summary>
		private static readonly Assembly _client = typeof(MainForm).Assembly;
		private static readonly Guid _payrollTest = new Guid("a3828876-e0fb-4b44-a87f-a5c719b58d33");
		private readonly ServerProcess _server = new ServerProcess();
		private readonly Domain _domain = Domain.Instance;
		private readonly Model.Track _track;

		public ExportTests()
		{
			_domain.Connect(new AnonymousConnection { MasterServer = _server.MasterServer });
			// One beat fills Tracks with the server's tracks, which the next line indexes by ID.
			DomainDriver.Beat(_domain);
			_track = _domain.Tracks[_payrollTest];
		}

		public void Dispose()
		{
			_domain.Connect(null);
			_server.Dispose();
		}

		[Fact]
		public void ItemSetsAreListedAndTheirJobsRecorded()
		{
			var sets = _track.ItemSetList().ItemSet;
			Assert.Equal(new[] { 1, 2 }, sets.Select(s => s.SetId));

			var import = new ImportEntityImport { Action = "ImportByItemSet", IncludeDescendants = true };
			foreach (var set in sets)
				import.AddSet(set.SetId, set.Source);
			_track.JobSubmit(import, "ItemSet", false);
			_track.JobSubmit(new JobParameters.ItemSet { Action = "CreateSql", Source = "select 1" }, "Create from Sql", false);

			// Only jobs with an ID above 2 are compared, so jobs with lower IDs already on the
			// server are left out; the new ones come back in submission order.
			var jobs = _track.JobList().Job.Where(j => j.JobId > 2).ToList();
			Assert.Equal(new[] { "ItemSet", "Create from Sql" }, jobs.Select(j => j.Header));
			var parameters = _Parameters(jobs[0].JobId);
			// Parameters are value and list elements keyed by @key. Each set is an unnamed list
			// under the list keyed Sets, carrying its Name.
			Assert.Equal("True", parameters.SelectSingleNode("value[@key='IncludeDescendants']").InnerText);
			Assert.Equal(new[] { "Initial load", "Rejected departments" }, parameters.SelectNodes("list[@key='Sets']/list/value[@key='Name']").Cast<XmlNode>().Select(n => n.InnerText));
		}

		[Fact]
		public void EventsAreListedDownToTheLowestSeverityAndExportedByEntity()
		{
			// The enum values are passed as the lowest severity to include. Reject (1) returns
			// only the reject event, while Warning (3) widens the result to two events.
			Assert.Equal(new[] { "Reject" }, _track.EventList(true, (int)SeverityLevel.Reject).Event.Select(e => e.SeverityLabel));
			var events = _track.EventList(true, (int)SeverityLevel.Warning).Event.ToList();
			Assert.Equal(2, events.Count);
			// The false call at level 4 leaves the MissingManager event out.
			Assert.DoesNotContain(_track.EventList(false, 4).Event, e => e.EventName == "MissingManager");

			var job = new ExportEntityExport { Action = "ExportByEvent", Limit = 500 };
			foreach (var e in events)
			{
				var entity = job.AddEntityEvents(e.EntityID, e.EntityName);
				// An empty EventID marks a system event, which carries only the engine label and
				// message. Any other event is added as a user event with its ID.
				if (Guid.Empty == e.EventID)
					entity.AddSystemEvent(e.EngineLabel, e.Message);
				else
					entity.AddUserEvent(e.EngineLabel, e.EventID, e.Message);
			}
			_track.JobSubmit(job, "Event 500", false);

			var parameters = _Parameters(_track.JobList().Job.Single(j => j.Header == "Event 500").JobId);
			// Entities are lists keyed by entity name, and each event is a list whose key starts
			// with System or User.
			Assert.Equal("Duplicate key in source", parameters.SelectSingleNode("list[@key='Entities']/list[@key='Department']/list[starts-with(@key,'System')]/value[@key='Message']").InnerText);
			Assert.NotNull(parameters.SelectSingleNode("list[@key='Entities']/list[@key='Employee']/list[starts-with(@key,'User')]/value[@key='EventID']"));
		}

		[Fact]
		public void EntityIgnoreAndSourceScopeReformatAndBaselineAreListedBack()
		{
			var employee = _track.ExportListEntityStatus(false).Entity.Single(e => e.EntityName == "Employee");
			// Once ignored, Employee drops out of the false listing. The true listing still
			// returns it, with Ignored set.
			_track.ExportEntitySetIgnored(employee.EntityID, true);
			Assert.DoesNotContain(_track.ExportListEntityStatus(false).Entity, e => e.EntityName == "Employee");
			Assert.True(_track.ExportListEntityStatus(true).Entity.FindByEntityID(employee.EntityID).Ignored);

			var tables = _track.ExportSourceTableStatusList();
			var reformatter = tables.Reformatter.First();
			_track.ExportSourceTableSetForceInScope("dbo.Department", true);
			_track.ExportSourceTableSetReformat("dbo.Department", reformatter.ID);
			_track.ExportSourceTableSaveBaseline();
			var department = _track.ExportSourceTableStatusList().SourceTable.Single(t => t.FullName == "dbo.Department");
			Assert.True(department.ForceInScope);
			Assert.Equal(reformatter.ID, department.ReformatExtensionID);
			// Saving the baseline copies each table's loaded count into its baseline count.
			Assert.Equal(department.LoadedCount, department.BaselineCount);

			_track.ExportSourceViewSetForceInScope("dbo.vEmployee", true);
			Assert.True(_track.ExportSourceViewStatusList().SourceView.Single(v => v.FullName == "dbo.vEmployee").ForceInScope);
		}

		[Fact]
		public void SourceTableAndViewJobsCarryTheirItems()
		{
			var table = _track.ExportSourceTableStatusList().SourceTable.First();
			var clear = new ExportSourceTable { Action = "Clear all files" };
			clear.AddTable(table.ItemID, table.FullName);
			_track.JobSubmit(clear, "Clear Files", false);
			var view = _track.ExportSourceViewStatusList().SourceView.Single(v => v.FullName == "dbo.vEmployee");
			var load = new ExportSourceView { Action = "Load", IncludeDescendants = true };
			load.AddView(view.ItemID, view.FullName);
			_track.JobSubmit(load, "Load " + view.ViewName, false);

			var jobs = _track.JobList().Job;
			// Tables and views are stored under their own keyed lists: tables identified by Name
			// and views by ID.
			Assert.Equal(table.FullName, _Parameters(jobs.Single(j => j.Header == "Clear Files").JobId).SelectSingleNode("list[@key='Tables']/list/value[@key='Name']").InnerText);
			Assert.Equal(view.ItemID.ToString(), _Parameters(jobs.Single(j => j.Header == "Load vEmployee").JobId).SelectSingleNode("list[@key='Views']/list/value[@key='ID']").InnerText);
		}

		[Fact]
		public void ViewQueryPlansAreFetchedForTheSqlplanFile()
		{
			var view = _track.ExportSourceViewStatusList().SourceView.Single(v => v.FullName == "dbo.vEmployee");
			Assert.StartsWith("<ShowPlanXML", _track.ExportSourceViewCurrentQueryPlan(view.ItemID));
			Assert.StartsWith("<ShowPlanXML", _track.ExportSourceViewAcceptedQueryPlan(view.ItemID));
		}

		[Fact]
		public void EntitiesLaunchRowKeepsItsButtonsInAPanelNarrowerThanDesigned()
		{
			// The true argument lets Activator use the panel's non-public constructor.
			using (var panel = (Control)Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.Export.EntitiesPanel"), true))
			{
				// With the panel 70 pixels narrower than designed, every button must still end
				// inside the launch row's width.
				panel.Width -= 70;
				var row = panel.Controls["_panelLaunch1"];
				Assert.All(row.Controls.Cast<Control>(), b => Assert.True(b.Right <= row.Width, b.Name));
			}
		}

		[Fact]
		public void ErrorListMergeCountsKeepsLastAndClosesTheGoneErrors()
		{
			var file = Path.GetTempFileName();
			try
			{
				var first = _Events(("Employee", "MissingManager", 14), ("Department", "TooLong", 3));
				// The first merge writes MissingManager 14 and TooLong 3. Only MissingManager 9 is
				// merged next, after the file is reopened.
				ExcelProcessor.CreateNew("Payroll").Merge("Export", first).Save(file);
				var doc = ExcelProcessor.OpenExisting(file).Merge("Export", _Events(("Employee", "MissingManager", 9)));

				var ns = new XmlNamespaceManager(doc.NameTable);
				ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
				// Skip(1) drops the header row. Each row becomes the texts of its cells in column
				// order.
				var rows = doc.SelectNodes("//ss:Worksheet[@ss:Name='Export']/ss:Table/ss:Row", ns).Cast<XmlNode>().Skip(1)
					.Select(r => r.ChildNodes.Cast<XmlNode>().Select(c => c.InnerText).ToArray()).ToList();
				// Rows come back in entity order. TooLong was absent from the second merge, so its
				// current count is 0, the earlier 3 is kept and its status becomes Done.
				// MissingManager shows 9 now, keeps 14 and stays Open.
				Assert.Equal(new[] { "Department", "TooLong", "Message", "Business", "Error", "0", "", "3", "Done" }, rows[0]);
				Assert.Equal(new[] { "Employee", "MissingManager", "Message", "Business", "Error", "9", "", "14", "Open" }, rows[1]);
				// Merging into Export leaves the Conversion sheet with nothing but its header row.
				Assert.Empty(doc.SelectNodes("//ss:Worksheet[@ss:Name='Conversion']/ss:Table/ss:Row", ns).Cast<XmlNode>().Skip(1));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ErrorListRefusesAnotherWorkbookAndAnUnknownStatus()
		{
			var file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, "<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet'/>");
				// A bare workbook is refused as soon as it is opened.
				Assert.Throws<ApplicationException>(() => ExcelProcessor.OpenExisting(file));

				var events = _Events(("Employee", "MissingManager", 1));
				var doc = ExcelProcessor.CreateNew("Payroll").Merge("Conversion", events);
				// Every Open or New status becomes Parked, so the next merge meets a status it
				// rejects.
				doc.InnerXml = doc.InnerXml.Replace(">Open<", ">Parked<").Replace(">New<", ">Parked<");
				doc.Save(file);
				Assert.Throws<ApplicationException>(() => ExcelProcessor.OpenExisting(file).Merge("Conversion", events));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void GroupedSortComparesTheColumnTextInTheChosenDirection()
		{
			var table = new DataTable();
			table.Columns.Add("Name");
			table.Columns.Add("Type");
			var rows = new[] { "9", "10", "Personnel" }.Select(t => table.Rows.Add("x", t)).ToList();
			var comparerType = _client.GetType("SelvaVex.Director.Client.Track.GroupedDgvDataRowComparer");
			// Sorts on column 1, Type. In ascending order "10" comes before "9" because the text
			// is compared as strings. Descending gives the exact reverse.
			var ascending = (IComparer)Activator.CreateInstance(comparerType, 1, ListSortDirection.Ascending);
			var descending = (IComparer)Activator.CreateInstance(comparerType, 1, ListSortDirection.Descending);

			rows.Sort(ascending.Compare);
			Assert.Equal(new[] { "10", "9", "Personnel" }, rows.Select(r => r[1]));
			rows.Sort(descending.Compare);
			Assert.Equal(new[] { "Personnel", "9", "10" }, rows.Select(r => r[1]));
		}

		[Fact]
		public void EntitiesRefreshThatDropsTheSelectedEntityDisablesDependencies()
		{
			_InTrackForm("EntitiesPanel", panel =>
			{
				// The entity set is refreshed again after Employee is ignored. That drops the
				// selected row, and Dependencies must become disabled.
				var refresh = panel.GetType().GetMethod("_Refresh", Hidden);
				refresh.Invoke(panel, new object[] { _track.ExportListEntityStatus(false) });
				var grid = (DataGridView)TrackTests._Field(panel, "_dgv");
				var employee = grid.Rows.Cast<DataGridViewRow>().Single(r => "Employee".Equals(r.Cells[(int)TrackTests._Field(panel, "_idxEntityName")].Value));
				employee.Selected = true;
				var dependencies = (Button)TrackTests._Field(panel, "_btDependencies");
				Assert.True(dependencies.Enabled);

				_track.ExportEntitySetIgnored(_track.ExportListEntityStatus(false).Entity.Single(e => e.EntityName == "Employee").EntityID, true);
				refresh.Invoke(panel, new object[] { _track.ExportListEntityStatus(false) });
				Assert.False(dependencies.Enabled);
			});
		}

		[Fact]
		public void ViewsSortKeepsTheReadinessImagesAndOutOfScopeColours()
		{
			_InTrackForm("ViewsPanel", panel =>
			{
				((CheckBox)TrackTests._Field(panel, "_cbOutOfScope")).Checked = true;
				panel.GetType().GetMethod("_Update", Hidden).Invoke(panel, new object[] { _track.ExportSourceViewStatusList() });
				var grid = (DataGridView)TrackTests._Field(panel, "_dgv");
				grid.Sort(grid.Columns["_columnViewName"], ListSortDirection.Descending);

				Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.NotNull(r.Cells["_columnImg"].Value));
				Assert.Equal(Color.LightYellow, grid.Rows.Cast<DataGridViewRow>().Single(r => "vDepartment".Equals(r.Cells["_columnViewName"].Value)).Cells["_columnViewName"].Style.BackColor);
			});
		}

		[Fact]
		public void TablesAndViewsWindowClosesWithARowSelected()
		{
			// Passes if each form, which closes when its using block ends, closes without throwing
			// while a grid row is selected.
			_InTrackForm("TablesPanel", panel =>
			{
				panel.GetType().GetMethod("_Update", Hidden).Invoke(panel, new object[] { _track.ExportSourceTableStatusList() });
				((DataGridView)TrackTests._Field(panel, "_dgv")).Rows[0].Selected = true;
			});
			_InTrackForm("ViewsPanel", panel =>
			{
				panel.GetType().GetMethod("_Update", Hidden).Invoke(panel, new object[] { _track.ExportSourceViewStatusList() });
				((DataGridView)TrackTests._Field(panel, "_dgv")).Rows[0].Selected = true;
			});
		}

		[Fact]
		public void TablesLaunchPanelShowsItsIncludeReformatCheckBox()
		{
			using (var panel = (Control)Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.Export.TablesPanel"), true))
			{
				var launch = (Control)TrackTests._Field(panel, "_panelLaunch");
				// The reformat check box must end within the launch panel's height.
				Assert.True(((Control)TrackTests._Field(panel, "_checkBoxReformat")).Bottom <= launch.Height);
			}
		}

		private void _InTrackForm(string panelType, Action<Control> act)
		{
			ConnectionFormsThread.Invoke(() =>
			{
				// TrackForm gets the track ID and a new Master over the shared Domain. The form is
				// disposed at the end of the using block.
				using (var form = (Form)Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.TrackForm"), _payrollTest, new Master(_domain)))
				{
					var panel = (Control)Activator.CreateInstance(_client.GetType("SelvaVex.Director.Client.Track.Export." + panelType), true);
					form.Controls.Add(panel);
					panel.BringToFront();
					form.Show();
					// Lets the shown form process its pending messages before the panel is used.
					Application.DoEvents();
					act(panel);
				}
			});
		}

		private enum SeverityLevel { Reject = 1, Error = 2, Warning = 3 }

		private XmlElement _Parameters(int jobId)
		{
			var doc = new XmlDocument();
			// JobGet returns the job as its first row. Its Parameters text is parsed, and the root
			// element is returned so that the XPath queries above stay relative to it.
			doc.LoadXml(_track.JobGet(jobId).Job[0].Parameters);
			return doc.DocumentElement;
		}

		private static EventListDataSet _Events(params (string Entity, string Event, int Count)[] events)
		{
			var ds = new EventListDataSet();
			foreach (var e in events)
			{
				// Every row shares the message, receiver and severity texts. Only entity, event
				// and count vary, and those are what the merge tests compare.
				var row = ds.Event.NewRow();
				row.EntityName = e.Entity;
				row.EventName = e.Event;
				row.Message = "Message";
				row.ReceiverLabel = "Business";
				row.SeverityLabel = "Error";
				row.Count = e.Count;
				ds.Event.Rows.Add(row);
			}
			return ds;
		}

		[Fact]
		public void ExportDialogSubmittedForOneEntityKeepsOneJobPerEntity()
		{
			var entities = _track.ExportListEntityStatus(false).Entity.Select(e => new System.Collections.Generic.KeyValuePair<Guid, string>(e.EntityID, e.EntityName)).ToList();
			ConnectionFormsThread.Invoke(() =>
			{
				using (var dialog = new CustomControls.EntitySelectionDialog(entities, new[] { "Employee" }, "Export entities"))
				{
					dialog.Show();
					((Button)TrackTests._Field(dialog, "_btSubmit")).PerformClick();
					// Submitting with one entity preselected leaves SeperateJobs true.
					Assert.True(dialog.SeperateJobs);
				}
			});
		}

		[Fact]
		public void ExportDialogEnablesSubmitOnceAFastTrackUnloaderIsChosen()
		{
			var entities = _track.ExportListEntityStatus(false).Entity.Select(e => new System.Collections.Generic.KeyValuePair<Guid, string>(e.EntityID, e.EntityName)).ToList();
			// The first unloader added is the default; with it deleted, none is.
			_track.ExtensionUsageAdd("Old files", "Director.Extensions.FixedWidth", "Fixed width reformatter", ExtensionType.ImportFilesUnloader, new System.Xml.Linq.XElement("values"));
			_track.ExtensionUsageAdd("Target files", "Director.Extensions.FixedWidth", "Fixed width reformatter", ExtensionType.ImportFilesUnloader, new System.Xml.Linq.XElement("values"));
			// Deleting whichever usage is marked default leaves the list without a default, so the
			// dialog opens with no unloader chosen.
			_track.ExtensionUsageDelete(_track.ExtensionUsageTypeList(ExtensionType.ImportFilesUnloader).Single(u => u.IsDefault).ID);
			var unloaders = _track.ExtensionUsageTypeList(ExtensionType.ImportFilesUnloader).ToList();
			ConnectionFormsThread.Invoke(() =>
			{
				using (var dialog = new CustomControls.EntitySelectionDialog(entities, new[] { "Employee" }, "Export entities"))
				{
					dialog.ShowFastTrack = true;
					dialog.SetTargetUnloaderUsages(unloaders);
					dialog.Show();
					((CheckBox)TrackTests._Field(dialog, "_cbFastTrack")).Checked = true;
					var submit = (Button)TrackTests._Field(dialog, "_btSubmit");
					// Fast track is checked but no unloader is chosen, so Submit stays disabled.
					// Choosing the first unloader enables it.
					Assert.False(submit.Enabled);

					((ComboBox)TrackTests._Field(dialog, "_cbTargetUnloader")).SelectedIndex = 0;
					Assert.True(submit.Enabled);
				}
			});
		}
	}
}
