/*
 * Runs the tray side of the client. The constructor that takes the main form builds the tray menu,
 * tries to connect automatically and shows the connect form if that fails. Forms are kept in a
 * registry keyed by Guid. Each Show method and tray handler looks up its id there and activates
 * the form it finds, or else builds a new form with that id and this Master. The tray menu
 * rebuilds its project and track entries on every domain pulse and shows balloon tips for an
 * outdated client or a lost connection. Exit raises Exiting, then closes every registered form and
 * raises Exited.
 */
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Main;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Track;
using SelvaVex.Director.Client.Admin;
using SelvaVex.Utilities;
using SelvaVex.Director.Client.Properties;
using SelvaVex.Connection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.Contracts;
using Message = SelvaVex.Director.Client.CustomControls.Message;

namespace SelvaVex.Director.Client
{
	public class Master
	{
		/// <summary>
		/// A new id is made for each Master instance, so there is at most one admin and one options
		/// form per Master; the connect form uses the fixed ConnectForm.ID instead.
		/// </summary>
		private readonly Guid _adminFormId = Guid.NewGuid();
		private readonly Guid _optionsFormId = Guid.NewGuid();
		/// <summary>
		/// Filled only through RegisterForm; every lookup below goes by the form's Guid.
		/// </summary>
		private readonly MasterFormDictionary<MasterForm> _registeredForms = new MasterFormDictionary<MasterForm>();

		/// <summary>
		/// Raised with Cancel already true, so the exit goes ahead only when a handler sets Cancel
		/// to false; with no subscriber nothing is closed.
		/// </summary>
		public event CancelEventHandler Exiting;
		public event EventHandler Exited;
		private readonly SysTray _sysTray;

		/// <summary>
		/// Sets only the domain: no tray icon is made and no connection is tried.
		/// </summary>
		public Master(Domain domain)
		{
			this.Domain = domain;
		}
		
        /// <summary>
        /// Domain must be set before the SysTray is built, because the SysTray constructor
        /// subscribes to Domain.Pulse.
        /// </summary>
        public Master(SelvaVex.Director.Client.Main.MainForm mainForm)
		{
			this.Domain = Domain.Instance;
			
			// init SysTray
			_sysTray = new SysTray(this, mainForm.Notfyicon);
			_sysTray.ExitClicked += new Action(_sysTray_ExitClicked);
			_sysTray.AdministrationClicked += new Action(_sysTray_AdministrationClicked);
			_sysTray.OptionsClicked += new Action(_sysTray_OptionsClicked);
			_sysTray.ConnectClicked += new Action(_sysTray_ConnectClicked);
			_sysTray.TrackClicked += new EventHandler<EventArgs<Guid>>(_sysTray_TrackClicked);

			// try connect
			bool connected = false;
			// Auto-connect is tried only for a stored current connection that allows it. If
			// Connect or StartPulse throws, the exception is dropped and connected stays false, so
			// the connect form is shown.
			IRemoteConnection connection = RemoteConnectionStore.GetInstance().CurrentConnection;
			if (connection != null && connection.CanAutoConnect)
			{
				try
				{
					Domain.Connect(connection);
					Domain.StartPulse();
					connected = true;
				}
				catch { } // fall back to show connect dialog
			}

			// start on connect prompt
			if (!connected)
				this.ShowConnect();
		}





		public Domain Domain { get; private set; }

		/// <summary>
		/// Inside a static member, Domain here names the type, so this reads its static Version and
		/// not the instance property.
		/// </summary>
		public static string Version
		{
			get { return Domain.Version; }
		}


		/// <summary>
		/// Returns null both when no form has this id and when the form found is not a T.
		/// </summary>
		public T GetRegisteredForm<T> (Guid id) where T : MasterForm
		{
			MasterForm form;
			if(_registeredForms.TryGetValue(id, out form))
				return form as T;
			return null;
		}

		/// <summary>
		/// Returns the same form it was given, so a call can be chained.
		/// </summary>
		public MasterForm RegisterForm(MasterForm form)
		{
			_registeredForms.AddForm (form);
			return form;
		}


		#region Show Forms
		public void ShowOptions()
		{
			MasterForm form;
			if(_registeredForms.TryGetValue(_optionsFormId, out form))
                form.Activate();
			else
			{
				form = new OptionsForm(_optionsFormId, this);
				form.Show();
			}
		}

		/// <summary>
		/// ConnectForm.ID is a fixed key, so at most one connect form is found and reused.
		/// </summary>
		public void ShowConnect()
		{
			MasterForm form;
			if(_registeredForms.TryGetValue(ConnectForm.ID, out form))
                form.Activate();
			else
			{
				form = new ConnectForm(this);
				form.Show();
                // Activate after Show brings the new connect form to the front.
                form.Activate();
			}
		}
		#endregion Show Forms


		#region SysTray Events
		/// <summary>
		/// e.Data is the track id and is also the registry key, so a second click on the same track
		/// activates the open window.
		/// </summary>
		private void _sysTray_TrackClicked(object sender, EventArgs<Guid> e)
		{
			MasterForm form;
			if(_registeredForms.TryGetValue(e.Data, out form))
                form.Activate();
			else
			{
				// Errors from the TrackForm constructor or from Show are reported with
				// Message.Show and do not escape into the menu click.
				try
				{
					form = new TrackForm(e.Data, this);
					form.Show();
				}
				catch (Exception ex)
				{
					Message.Show(ex);
				}
			}
		}

		private void _sysTray_ConnectClicked()
		{
			this.ShowConnect();
		}

		void _sysTray_OptionsClicked()
		{
			this.ShowOptions();
		}

		void _sysTray_AdministrationClicked()
		{
			MasterForm form;
			if(_registeredForms.TryGetValue(_adminFormId, out form))
                form.Activate();
			else
			{
				try
				{
					form = new AdminForm(_adminFormId, this);
					form.Show();
				}
				catch (Exception ex)
				{
					Message.Show(ex);
				}
			}
		}

		void _sysTray_ExitClicked()
		{
		    // Cancel starts as true; see Exiting.
		    var e = new CancelEventArgs(true);
			if (Exiting != null)
				Exiting(this, e);

			if (!e.Cancel)
			{
				// The values are copied to an array first, so the loop does not enumerate the live
				// collection while the forms close.
				foreach(var f in _registeredForms.Values.ToArray())
					f.Close();

				if (Exited != null)
					Exited(this, EventArgs.Empty);
			}
		}
		#endregion SysTray Events





		// tray icon holder
		private class SysTray
		{
			/// <summary>
			/// Gives access to the domain, for permissions and the project and track lists read on
			/// every pulse.
			/// </summary>
			private Master _master;
			private NotifyIcon _icon;
			private ContextMenuStrip _menu;
			private System.Windows.Forms.ToolStripItem _adminstration;
			/// <summary>
			/// Menu index just after the first separator, where new project items are inserted; set
			/// once in the constructor.
			/// </summary>
			private int _projectsInsertionPoint;
			/// <summary>
			/// Result of the previous pulse, so the disable, log and balloon steps run only when
			/// the state changes.
			/// </summary>
			private bool _lastHeartBeatSucces;

			/// <summary>
			/// Items shown only while at least one project item exists.
			/// </summary>
			private List<ToolStripItem> _hideWhenNoProjects;
			/// <summary>
			/// Top-level project items keyed by project id; their dropdowns hold the track items.
			/// </summary>
			private Dictionary<Guid, IdMenuItem> _projectMenuItems;

            /// <summary>
            /// Builds the menu in this order: Options, Connection, Administration (hidden until a
            /// pulse grants the permission), separator, project items, separator, Exit. With three
            /// items and one separator before it, the insertion point is 4.
            /// </summary>
            public SysTray(Master master, NotifyIcon icon)
			{
				_master = master;
				_master.Domain.Pulse += new EventHandler<DomainPulseEventArgs>(_Domain_Pulse);

				_lastHeartBeatSucces = true;

				_hideWhenNoProjects = new List<ToolStripItem>();
				_projectMenuItems = new Dictionary<Guid, IdMenuItem>();
				_menu = new ContextMenuStrip();
				_icon = icon;
                _icon.Text = "selvaVex Director";
                _icon.Visible = true;
                _icon.ContextMenuStrip = _menu;
                _icon.MouseClick += new MouseEventHandler(_icon_MouseClick);
				ToolStripItem item;


				item = new ToolStripMenuItem("Options...");
				item.Click += (sender, e) => { if (OptionsClicked != null) OptionsClicked(); };
				_menu.Items.Add(item);
				item = new ToolStripMenuItem("Connection...");
				item.Click += (sender, e) => { if (ConnectClicked != null) ConnectClicked(); };
				_menu.Items.Add(item);
				item = new ToolStripMenuItem("Administration...");
				_adminstration = item;
				item.Click += (sender, e) => { if (AdministrationClicked != null) AdministrationClicked(); };
				item.Available = false;
				_menu.Items.Add(item);

				// zero projects conditional part
				item = new ToolStripSeparator();
				_hideWhenNoProjects.Add(item);
				_menu.Items.Add(item);

				// projects insertion part
				_projectsInsertionPoint = _menu.Items.Count;

				// rest
				item = new ToolStripSeparator();
				_menu.Items.Add(item);
				item = new ToolStripMenuItem("Exit...");
				item.Click += (sender, e) => { if (ExitClicked != null) ExitClicked(); };
				_menu.Items.Add(item);

				foreach (var i in _hideWhenNoProjects)
					i.Available = false;
			}
				

			public event Action ExitClicked;
			public event Action AdministrationClicked;
			public event Action ConnectClicked;
			public event Action OptionsClicked;
			public event EventHandler<EventArgs<Guid>> TrackClicked;

			/// <summary>
			/// On a successful pulse, checks the client version, sets whether Administration is
			/// shown, syncs the project menu and re-enables project items after a failure. On a
			/// failed pulse, only the first failure after a success disables the items, logs the
			/// reason and shows the balloon.
			/// </summary>
			void _Domain_Pulse(object sender, DomainPulseEventArgs e)
			{
				if (e.Succes)
				{
					// Runs on every successful pulse, so the update balloon is shown again each
					// time while the client is too old.
					if (!_VersionOk(e.MinimumClientVersion))
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("A recent update of the central Director services requires");
						sb.AppendLine(String.Format("you to install Director Client {0}. You are", e.MinimumClientVersion));
                        sb.AppendLine(string.Format("currently running Director Client version {0}", Master.Version));
						_icon.ShowBalloonTip(5000, "Please update your Director Client", sb.ToString(), ToolTipIcon.Warning);
					}

					_adminstration.Available = _master.Domain.CheckAccess(DirectorPermission.Administration);
					this._UpdateProjects(e);

					if (!_lastHeartBeatSucces)
					{
						_lastHeartBeatSucces = true;
						this._SetHeartbeatSucces(true);
					} 
				}
				else if(_lastHeartBeatSucces)
				{
					_lastHeartBeatSucces = false;
					this._SetHeartbeatSucces(false);
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("Problem connecting to the master server");
					sb.AppendLine();
					sb.AppendLine(e.Reason);
					MigLog.WriteError(sb.ToString());
					_icon.ShowBalloonTip(10000, "SelvaVex Director", "Not connected to master server", ToolTipIcon.Warning);
				}
			}

			/// <summary>
			/// Compares dot-separated numeric parts from the left, and the first part that differs
			/// decides. Required "1.3" against current "1.2.5" gives false; "1.2" against "1.10"
			/// gives true because 2 &lt; 10. Required "1.2.0" against "1.2" gives true, since a
			/// missing part passes when the required part is 0. int.Parse throws on a part that is
			/// not an integer.
			/// </summary>
			private bool _VersionOk(string minimumRequiredClientVersion)
			{
				string[] minRequired = minimumRequiredClientVersion.Split('.');
                string[] current = Master.Version.Split('.');
				for (int i = 0; i < minRequired.Length; i++)
				{
					int req = int.Parse(minRequired[i]);
					if (i >= current.Length)
					{
						if (0 < req)
							return false; // minimal requirement is to run client with a version containing more than we have
						continue;
					}
					int cur = int.Parse(current[i]);
					if (req < cur)
						return true;
					else if (req > cur)
						return false;
				}
				return true; // fall through: version correct (should be same length)
			}
			
			private void _SetHeartbeatSucces(bool succes)
			{
				foreach (var p in _projectMenuItems.Values)
					p.Enabled = succes;
			}


			/// <summary>
			/// Works in three passes: collect projects that no longer exist and drop track items
			/// missing from Domain.Tracks, remove those projects, then add or rename projects and
			/// tracks in name order.
			/// </summary>
			private void _UpdateProjects(DomainPulseEventArgs e)
			{
				List<IdMenuItem> removedProjectsMenuItems = new List<IdMenuItem>();

				// Update
				foreach(var menuItem in _projectMenuItems.Values)
				{
					if(!_master.Domain.Projects.ContainsKey(menuItem.Id))
					{
						removedProjectsMenuItems.Add(menuItem);
						continue;
					}

					// Goes backwards so that removing an item does not shift the items still to be
					// checked.
					for(int i = menuItem.DropDownItems.Count-1; i > -1; i--)
					{
						IdMenuItem trackMenuItem = menuItem.DropDownItems[i] as IdMenuItem;
						// The check is against the domain-wide Tracks, not against this project's
						// own track list.
						if(!_master.Domain.Tracks.ContainsKey(trackMenuItem.Id))
							menuItem.DropDownItems.Remove(trackMenuItem);
					}
				}

				// Remove non-existent projects and update
				foreach(var menuItem in removedProjectsMenuItems)
				{
					_projectMenuItems.Remove(menuItem.Id);
					_menu.Items.Remove(menuItem);
				}


				foreach(var project in _master.Domain.Projects.Values.OrderBy(s => s.ProjectName))
				{
					// Get the existing item or create a new one
					IdMenuItem projectMenuItem;
					// Each new project goes in at the insertion point, ahead of any project items
					// already there.
					if(!_projectMenuItems.TryGetValue(project.ProjectID, out projectMenuItem))
					{
						_projectMenuItems.Add(project.ProjectID, projectMenuItem = new IdMenuItem(project.ProjectID, project.ProjectName));
						_menu.Items.Insert(_projectsInsertionPoint, projectMenuItem);
					}
					projectMenuItem.Text = project.ProjectName;

					// Travers over tracks
					foreach(var trk in project.Tracks.Values.OrderBy(s => s.Description))
					{
						// Uses the server description when the domain setting asks for it and the
						// description is not null; otherwise the machine name.
						string machienName = _master.Domain.ServerDescriptionInTrackWindow
							? trk.Server.Description ?? trk.Server.MachineName
							: trk.Server.MachineName;
						// For example, track "Build" on server "srv01", number 2, gives "Build
						// [srv01 - Track 2]".
						string menuName = String.Format("{0} [{1} - Track {2}]", trk.Description, machienName, trk.NumberOnServer);

						// Find menu item
						IdMenuItem trackMenuItem = projectMenuItem.DropDownItems.Cast<IdMenuItem>().FirstOrDefault(i => i.Id == trk.TrackID);
						if(trackMenuItem == null)
						{
							// New tracks go to the top of the dropdown; existing ones keep their
							// place and only get new text.
							projectMenuItem.DropDownItems.Insert(0, trackMenuItem = new IdMenuItem(trk.TrackID, menuName));
							trackMenuItem.Click += trackItem_Click;
						}
						else
						{
							// Update menu item
							trackMenuItem.Text = menuName;
						}
					}
                }
                // Shows the first separator only when at least one project item exists.
                foreach (var i in _hideWhenNoProjects)
					i.Available = 0 < _projectMenuItems.Count;
			}

			/// <summary>
			/// The sender is the clicked track item; Master gets its id and opens or activates that
			/// track's form.
			/// </summary>
			void trackItem_Click(object sender, EventArgs e)
			{
				if(TrackClicked != null)
				{
					IdMenuItem menuItem = sender as IdMenuItem;
					TrackClicked(this, new EventArgs<Guid>(menuItem.Id));
				}
			}

			void _icon_MouseClick(object sender, MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Left)
				{
					// NotifyIcon has no public way to open its menu, so the non-public
					// ShowContextMenu is called by reflection. This makes a left click act like a
					// right click. Where that member is absent (Mono) the menu is shown at the cursor.
					var mi = typeof(NotifyIcon).GetMethod("ShowContextMenu",
						System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
					if (mi != null)
						mi.Invoke(_icon, null);
					else
						_menu.Show(Control.MousePosition);
				}
			}

			/// <summary>
			/// Keeps its Guid in Tag, so Id unboxes it and Tag must hold only that Guid.
			/// </summary>
			private class IdMenuItem : ToolStripMenuItem
			{
				public IdMenuItem(Guid id, string text)
					: base(text)
				{
					Tag = id;
				}

				public Guid Id
				{
					get { return (Guid)Tag; }
				}
			}
		}
	}
}
