using System;
using System.Drawing;
using SelvaVex.Director.Client.Core;

namespace SelvaVex.Director.Client.Track
{
	/// <summary>
	/// One window per track, registered under the track id. The menu and its panels come from the
	/// menu XML of the track's server, filtered by permission and project mode.
	/// </summary>
	partial class TrackForm : MasterForm
	{
		private readonly MenuMgr _menu;

		public TrackForm(Guid trackId, Client.Master master)
			: base(trackId, master)
		{
			InitializeComponent();
			// Overrides the designer size, as AdminForm does.
			this.ClientSize = new Size(1150, 650);

			Track = master.Domain.Tracks[trackId];
			Text = Track.ToString();
			_titleLabel.Text = String.Empty;
			// Keeps the chosen menu item highlighted after focus moves into a panel.
			_treeMenu.HideSelection = false;

			_menu = new MenuMgr(master.Domain, Track.TrackGetMenuTree, _treeMenu, _canvasPanel, _titleLabel, Track.Project.ProjectMode);
			// Plug-in nodes are added before the menu is shown, so they show at once.
			Extension.ExtensionManager.Intialize(_menu);
			_menu.DisplayMenu();
		}

		/// <summary>
		/// The track whose panels this window hosts; TrackPanelBase reads it through ParentForm.
		/// </summary>
		public Model.Track Track { get; private set; }
	}
}
