/*
 * Tests the client Model by feeding hand-built MasterPulseDataSets into a private Domain through
 * DomainDriver, then checking Projects, Servers and Tracks after each beat. The beats cover moves
 * between projects, removed projects, and failed and empty answers. Further tests run the
 * permission beat under a refused password and a job whose state poll throws. They also round-trip
 * the pulse data set, a Secret and job parameters through XML, and map portal roles to
 * permissions.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// The Model as the tray and command mode use it: the pulse keeps projects, servers and tracks
	/// in step with the master, and the portal role decides what the user may do.
	/// </summary>
	public class ModelTests
	{
		/// <summary>
		/// New ids on every run; the tests rely only on their identity.
		/// </summary>
		private static readonly Guid ProjectA = Guid.NewGuid(), ProjectB = Guid.NewGuid(), TrackId = Guid.NewGuid();

		[Fact]
		public void PulseKeepsProjectsServersAndTracksInStep()
		{
			var domain = _Domain();
			DomainPulseEventArgs last = null;
			domain.Pulse += (sender, e) => last = e;

			// Both projects exist because _Pulse always adds ProjectB, and the track sits in A;
			// Servers is keyed by ServerId 1.
			DomainDriver.Beat(domain, _Pulse("5.0", ProjectA, ProjectA));
			Model.Track track = domain.Tracks[TrackId];
			Assert.Same(track, domain.Projects[ProjectA].Tracks[TrackId]);
			Assert.Same(track, domain.Servers[1].Tracks[TrackId]);
			// Project name, description, then machine and number on server: "A", "Load", "SRV01",
			// 2.
			Assert.Equal("A Load [SRV01 - Track 2]", track.ToString());
			Assert.True(last.Succes);
			Assert.Equal("5.0", last.MinimumClientVersion);

			// The track moves to project B, then project A goes away: the same Track object follows.
			DomainDriver.Beat(domain, _Pulse("5.0", ProjectA, ProjectB));
			Assert.Same(track, domain.Tracks[TrackId]);
			Assert.Same(track, domain.Projects[ProjectB].Tracks[TrackId]);
			Assert.Empty(domain.Projects[ProjectA].Tracks);
			Assert.Equal("B Load [SRV01 - Track 2]", track.ToString());
			// Project ids are {B, B} made distinct, so A is absent from this beat and is removed.
			DomainDriver.Beat(domain, _Pulse("5.0", ProjectB, ProjectB));
			Assert.Equal(new[] { ProjectB }, domain.Projects.Keys);

			// A failed beat keeps what is known and says why.
			DomainDriver.Beat(domain, null);
			Assert.False(last.Succes);
			Assert.Equal("master down", last.Reason);
			Assert.Single(domain.Tracks);

			// An empty answer removes everything.
			var empty = new MasterPulseDataSet();
			// A version row with no values and no other rows: a successful beat that lists
			// nothing.
			empty.Version.Rows.Add(empty.Version.NewRow());
			DomainDriver.Beat(domain, empty);
			Assert.Empty(domain.Projects);
			Assert.Empty(domain.Servers);
			Assert.Empty(domain.Tracks);
		}

		[Fact]
		public void TrackMovesOutOfAProjectRemovedInTheSameBeat()
		{
			var domain = _Domain();
			DomainDriver.Beat(domain, _Pulse("5.0", ProjectA, ProjectA));

			// This one beat both removes A and moves the track to B; the same Track must end up
			// under B.
			DomainDriver.Beat(domain, _Pulse("5.0", ProjectB, ProjectB));

			Assert.Same(domain.Tracks[TrackId], domain.Projects[ProjectB].Tracks[TrackId]);
		}

		[Fact]
		public void RefusedPermissionCheckKeepsTheClientRunning()
		{
			// The portal refuses the password, e.g. after it was changed there.
			var domain = _Domain();
			object factory = typeof(Domain).GetProperty("ProxyFactory", Hidden).GetValue(domain);
			// Gives the proxy factory a connection and a wrong password so the portal refuses the
			// permission check.
			factory.GetType().GetField("_cn", Hidden).SetValue(factory, new AnonymousConnection { MasterServer = "localhost" });
			factory.GetType().GetField("_authCred", Hidden).SetValue(factory, new NetworkCredential("admin", "wrong"));
			var context = SynchronizationContext.Current;
			var ui = new UiContext();
			// UiContext is current only while the beat starts, so whatever the beat posts to its
			// captured context runs through UiContext.Post.
			SynchronizationContext.SetSynchronizationContext(ui);
			typeof(Domain).GetMethod("_privatePulse_PermissionBeat", Hidden).Invoke(domain, null);
			SynchronizationContext.SetSynchronizationContext(context);

			// Waits up to one minute for that post; no exception in it means the refusal did not
			// reach the UI thread as an error.
			Assert.True(ui.Done.Wait(TimeSpan.FromMinutes(1)));
			Assert.Null(ui.Error);
			Assert.False(domain.CheckAccess(DirectorPermission.Everyone));
		}

		[Fact]
		public void FailedJobPollReachesTheWaiter()
		{
			Func<JobStateCode> state = () => { throw new WebException("track server down"); };
			// Creates the internal JobInstance with a null first argument and a state poll that
			// always throws.
			var job = (IJobInstance)Activator.CreateInstance(typeof(Domain).Assembly.GetType("SelvaVex.Director.Client.Model.JobInstance"), Hidden, null, new object[] { null, state }, null);

			Assert.Throws<WebException>(() => job.Wait(false));
		}

		[Fact]
		public void PulseDataSetTravelsOverSoap()
		{
			// Uses the service namespace, as the SOAP proxy would.
			var serializer = new XmlSerializer(typeof(MasterPulseDataSet), ProxyDataSet.ServiceNamespace);
			var text = new StringWriter();
			serializer.Serialize(text, _Pulse("5.0", ProjectA, ProjectA));

			var received = (MasterPulseDataSet)serializer.Deserialize(new StringReader(text.ToString()));

			Assert.Equal("5.0", received.Version[0].MinimumClientVersion);
			Assert.Equal("SRV01", received.ServerTable.FindByServerId(1).MachineName);
			// Description was never set, and it must come back null, not empty.
			Assert.Null(received.ServerTable.FindByServerId(1).Description);
			Assert.Equal(ProjectA, received.TrackTable.FindByTrackID(TrackId).ProjectID);
			Assert.Null(received.TrackTable.FindByTrackID(Guid.NewGuid()));
		}

		/// <summary>
		/// Operators may run tracks but not administer; every role may view the job list.
		/// </summary>
		[Theory]
		[InlineData("team", false, false)]
		[InlineData("manager", false, false)]
		[InlineData("operator", true, false)]
		[InlineData("admin", true, true)]
		public void RoleDecidesWhatTheUserMay(string user, bool mayRunTrack, bool mayAdminister)
		{
			var permissions = _Portal(user, user).GetPermissions().ToList();

			Assert.Equal(mayRunTrack, permissions.Contains(DirectorPermission.ChangeRunPlan));
			Assert.Equal(mayAdminister, permissions.Contains(DirectorPermission.Administration));
			Assert.Contains(DirectorPermission.ViewJobList, permissions);
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			// Both a wrong password and an unknown user must throw.
			Assert.ThrowsAny<Exception>(() => _Portal("admin", "wrong").GetPermissions());
			Assert.ThrowsAny<Exception>(() => _Portal("nobody", "admin").GetAppCredentials());
		}

		[Fact]
		public void SecretSurvivesTheWire()
		{
			// The name carries XML special characters, and the null Value must survive as null.
			var secret = new Secret { Id = 7, Name = "Mail <relay> & \"key\"", Value = null };

			var received = Secret.Deserialize(secret.Serialize());

			Assert.Equal(7, received.Id);
			Assert.Equal(secret.Name, received.Name);
			Assert.Null(received.Value);
		}

		[Fact]
		public void JobParametersTravelAsXml()
		{
			var setup = new SelvaVex.Director.JobParameters.Setup { Action = "Director" };
			setup.Director.DirectorDb = SelvaVex.Director.Setup.DirectorDbCode.Setup;
			setup.Parameters.SetValue("Client Version", "4.0.0.0");

			// The track server keeps the XML; the job list reads it back into an InfoList.
			var received = new SelvaVex.Director.InfoList(setup.Parameters.Serialize());

			Assert.Equal("Director", received.GetString("Action"));
			Assert.Equal("4.0.0.0", received.GetString("Client Version"));
			Assert.Equal("Setup", received.GetList("Director").GetString("DirectorDb"));
		}

		/// <summary>
		/// Public as well as non-public instance members, for the proxy factory, its fields,
		/// Domain's private methods and the JobInstance constructor.
		/// </summary>
		private const BindingFlags Hidden = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// A domain of its own, stopped, so only the beats a test drives reach it. Made outside
		/// xunit's context, which would wait for the pulse's pending operation.
		/// </summary>
		private static Domain _Domain()
		{
			var context = SynchronizationContext.Current;
			// The context is cleared only for the constructor and restored at once.
			SynchronizationContext.SetSynchronizationContext(null);
			var domain = (Domain)Activator.CreateInstance(typeof(Domain), true);
			SynchronizationContext.SetSynchronizationContext(context);
			// Stops the new Domain so only the beats the test drives reach it.
			domain.Connect(null);
			return domain;
		}

		/// <summary>Runs what is posted to it, as the UI thread would, and keeps what it throws.</summary>
		private class UiContext : SynchronizationContext
		{
			public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
			public Exception Error;

			/// <summary>
			/// Runs the callback at once on the posting thread; Done is set after the first post,
			/// and any later post overwrites Error.
			/// </summary>
			public override void Post(SendOrPostCallback d, object state)
			{
				try { d(state); }
				catch (Exception ex) { Error = ex; }
				Done.Set();
			}
		}

		private static PortalAuthenticationService _Portal(string user, string password)
		{
			return new PortalAuthenticationService("https://localhost/Portal/", new NetworkCredential(user, password), false);
		}

		private static MasterPulseDataSet _Pulse(string minimumClientVersion, Guid firstProject, Guid trackProject)
		{
			var ds = new MasterPulseDataSet();
			var version = ds.Version.NewRow();
			version.MinimumClientVersion = minimumClientVersion;
			ds.Version.Rows.Add(version);
			// Distinct leaves one project when firstProject is ProjectB; otherwise both A and B
			// are listed.
			foreach (var id in new[] { firstProject, ProjectB }.Distinct())
			{
				var project = ds.ProjectTable.NewRow();
				project.ProjectID = id;
				project.ProjectName = id == ProjectA ? "A" : "B";
				ds.ProjectTable.Rows.Add(project);
			}
			var server = ds.ServerTable.NewRow();
			server.ServerId = 1;
			server.MachineName = "SRV01";
			ds.ServerTable.Rows.Add(server);
			// A single track, number 2 on server 1, in trackProject.
			var track = ds.TrackTable.NewRow();
			track.TrackID = TrackId;
			track.ServerId = 1;
			track.ProjectID = trackProject;
			track.NumberOnServer = 2;
			track.Description = "Load";
			ds.TrackTable.Rows.Add(track);
			return ds;
		}
	}
}
