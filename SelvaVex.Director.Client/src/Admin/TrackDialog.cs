/*
 * Lets an admin create or edit one track held in a TrackModifyDataSet, covering its execution
 * server, number, archive flag and migration and staging databases, and then sends the dataset to
 * the master. With no Track row the dialog works in create mode, where database names are
 * generated from the number until the user types their own. Otherwise it loads the first Track
 * row. Changes to the server, number, archive box and both database controls run
 * _SomethingChanged, which enables or disables the Ok and Paths buttons. Ok writes the row, clears
 * the Server table, accepts changes and calls Track_Modify_CreateOrUpdate.
 */
using SelvaVex.Branding;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Admin
{
	public partial class TrackDialog : Form
	{
		private TrackModifyDataSet _ds;
		private Model.Master _master;

		/// <summary>
		/// Set once the user edits a database name, so later number changes no longer overwrite
		/// that name; only wired up in create mode.
		/// </summary>
		bool _userEditedMigrationDb;
		bool _userEditedStagingDb;

		public TrackDialog()
		{
			InitializeComponent();

			Icon = NorretraGraphics.SelvaVex.Director.Icon;

			_btOk.Enabled = false;
			_btOk.Click += new EventHandler(_BtOk_Click);

			_lblError.Visible = false;

			_lblArchiving.Visible = false;
			// The archiving label takes the checkbox's place, since only one of the two is ever
			// shown.
			_lblArchiving.Location = _cbArchive.Location;

			_cbServer.ValueMember = "Key";
			_cbServer.DisplayMember = "Value";

			_btPaths.Click += new EventHandler(_BtPaths_Click);
		}

		internal TrackDialog(Model.Master master, TrackModifyDataSet ds)
			: this()
		{
			_master = master;
			_ds = ds;

			List<KeyValuePair<int, string>> serversDataSource = ds.Server
				.Select(s => new KeyValuePair<int, string>(s.ServerId, s.IsDescriptionNull() ? s.MachineName : s.Description)).OrderBy(v => v.Value).ToList();

			_cbServer.DataSource = serversDataSource;

			// Range(-1, 1) yields the single value -1, which is placed ahead of the servers sorted
			// by name.
			IEnumerable<KeyValuePair<int, string>> serversDbDataSource = 
				Enumerable.Range(-1, 1)	//-1 in case of Execution Server
					.Select(i => new KeyValuePair<int, string>(i, "(Execution Server)"))
					.Concat(serversDataSource);

			if (ds.Track.Count == 0)
			{
				_cbServer.SelectedIndex = -1;

				_dbInfoMigration.Initialize(serversDbDataSource.ToList(), -1, null, null);
				_dbInfoStaging.Initialize(serversDbDataSource.ToList(), -1, null, null);

				// Auto-naming is wired only in create mode, so editing an existing track never
				// renames its databases.
				_tbNumberOnServer.TextChanged += new EventHandler(_TbNumber_TextChanged);
				_dbInfoMigration.DbNameChanged += new Action(_TbMigrationDbName_TextChanged);
				_dbInfoStaging.DbNameChanged += new Action(_TbStagingDbName_TextChanged);
			}
			else
			{
				var track = ds.Track[0];

				_tbTrackID.Text = track.TrackID.ToString("D");
				_cbServer.SelectedValue = track.ServerId;

				_tbNumberOnServer.Text = track.NumberOnServer.ToString();

				_cbArchive.Checked = track.IsArchive;
				// A track already linked as archive for or archiving to another can't toggle the
				// flag; ArchiveFor wins in the label when both are set.
				if (!track.IsArchiveForNull() || !track.IsArchiveToNull())
				{
					_cbArchive.Visible = false;
					_lblArchiving.Visible = true;

					_lblArchiving.Text = !track.IsArchiveForNull() ? "Track is archive for " + track.ArchiveFor : "Track is archiving to " + track.ArchiveTo;
				}

				_dbInfoMigration.Initialize(serversDbDataSource.ToList(), track.MigrationDB_ServerId, track.MigrationDB_Name, track.IsMigrationDB_CSFormatNull() ? null : track.MigrationDB_CSFormat);
				_dbInfoStaging.Initialize(serversDbDataSource.ToList(), track.StagingDB_ServerId, track.StagingDB_Name, track.IsStagingDB_CSFormatNull() ? null : track.StagingDB_CSFormat);

				//Otherwise selectionStart for some reason shows on last digit
				_tbTrackID.SelectionLength = 0;
			}

			ActiveControl = _cbServer;

			// Hooked after the fields are filled, so loading fires none of these, and Ok stays
			// disabled until the first change.
			_cbServer.SelectedValueChanged += new EventHandler(_SomethingChanged);
			_tbNumberOnServer.TextChanged += new EventHandler(_SomethingChanged);
			_cbArchive.CheckedChanged += new EventHandler(_SomethingChanged);

			_dbInfoMigration.Changed += () => _SomethingChanged(null, null);
			_dbInfoStaging.Changed += () => _SomethingChanged(null, null);

			_SetBtPathsState();
		}

		private void _TbNumber_TextChanged(object sender, EventArgs e)
		{
			if (0 < _tbNumberOnServer.Text.Length)
			{
				if (!_userEditedMigrationDb)
				{
					// The name-changed handler is detached around the write so a generated name
					// doesn't count as a user edit; number 5 gives "SelvaVex_05_Staging" below.
					_dbInfoMigration.DbNameChanged -= new Action(_TbMigrationDbName_TextChanged);
					// Number 5 gives "SelvaVex_05_Migration"; 123 gives "SelvaVex_123_Migration".
					_dbInfoMigration.DbName = "SelvaVex_" + _tbNumberOnServer.Value.ToString("D2") + "_Migration";
					_dbInfoMigration.DbNameChanged += new Action(_TbMigrationDbName_TextChanged);
				}

				if (!_userEditedStagingDb)
				{
					_dbInfoStaging.DbNameChanged -= new Action(_TbStagingDbName_TextChanged);
					_dbInfoStaging.DbName = "SelvaVex_" + _tbNumberOnServer.Value.ToString("D2") + "_Staging";
					_dbInfoStaging.DbNameChanged += new Action(_TbStagingDbName_TextChanged);
				}
			}
		}

		private void _TbMigrationDbName_TextChanged()
		{
			_userEditedMigrationDb = true;
		}

		private void _TbStagingDbName_TextChanged()
		{
			_userEditedStagingDb = true;
		}

		private void _SetEmptyPaths()
		{
			var trackPath = _GetDefaultTrackPath();
			if (!string.IsNullOrEmpty(trackPath))
			{
				// Only folders without a path get one, built as default track path plus the
				// folder's DefaultPath; with no default track path nothing changes.
				foreach (var r in _ds.Folder.Where(r => string.IsNullOrEmpty(r.Path)))
				{
					r.Path = System.IO.Path.Combine(trackPath, r.DefaultPath);
				}
			}
		}

		private void _BtOk_Click(object sender, EventArgs e)
		{
			// If either connection format fails validation, the dialog stays open with nothing
			// written.
			if (!_dbInfoMigration.ValidateCsFormat() || !_dbInfoStaging.ValidateCsFormat())
				return;

			if (_ds.Track.Count == 0)
			{
				// A database control without a server id stores -1, the execution-server key.
				_ds.Track.AddTrackRow(Guid.NewGuid(),
					(int)_cbServer.SelectedValue, _tbNumberOnServer.Value, _cbArchive.Checked,
					_dbInfoMigration.ServerId ?? -1, _dbInfoMigration.DbName, _dbInfoMigration.CsFormat,
					_dbInfoStaging.ServerId ?? -1, _dbInfoStaging.DbName, _dbInfoStaging.CsFormat,
					string.Empty, string.Empty);

				// Archive tracks get no default folder paths.
				if (!_cbArchive.Checked)
					_SetEmptyPaths();
			}
			else
			{
				var track = _ds.Track[0];
				
				track.ServerId = (int)_cbServer.SelectedValue;
				track.NumberOnServer = _tbNumberOnServer.Value;
				track.IsArchive = _cbArchive.Checked;

				track.MigrationDB_ServerId = _dbInfoMigration.ServerId ?? -1;
				track.MigrationDB_Name = _dbInfoMigration.DbName;
				track.MigrationDB_CSFormat = _dbInfoMigration.CsFormat;

				track.StagingDB_ServerId = _dbInfoStaging.ServerId ?? -1;
				track.StagingDB_Name = _dbInfoStaging.DbName;
				track.StagingDB_CSFormat = _dbInfoStaging.CsFormat;
			}
			
			//No need of server list at server
			_ds.Server.Clear();
			_ds.AcceptChanges();

			if (!_master.Track_Modify_CreateOrUpdate(_ds))
			{
				// DialogResult stays unset, so the dialog stays open with the error shown.
				_lblError.Visible = true;
				return;
			}

			DialogResult = DialogResult.OK;
		}

		private string _GetDefaultTrackPath()
		{
			string trackPath = null;
			if (0 < _tbNumberOnServer.Text.Length)
			{
				object serverIdObj = _cbServer.SelectedValue;
				if (null != serverIdObj)
				{
					// For DefaultTrackPath C:\Tracks and number 7 this gives C:\Tracks\07; without
					// a number, a selected server or its default path the result is null.
					var server = _ds.Server.FirstOrDefault(s => s.ServerId == (int)serverIdObj);
					if (null != server)
					{
						if (!server.IsDefaultTrackPathNull())
						{
							trackPath = System.IO.Path.Combine(server.DefaultTrackPath, _tbNumberOnServer.Value.ToString("D2"));
						}
					}
				}
			}

			return trackPath;
		}

		private void _BtPaths_Click(object sender, EventArgs e)
		{
			// Defaults are filled only while no folder has a path, so paths already set are kept.
			if (!_ds.Folder.Any(r => !string.IsNullOrEmpty(r.Path)))
			{
				_SetEmptyPaths();
			}

			using (var trackPathsDialog = new TrackPathsDialog(_GetDefaultTrackPath(), _ds.Folder))
			{
				// On cancel RejectChanges also rolls back defaults filled in just above, since
				// none were accepted yet.
				if (DialogResult.OK == trackPathsDialog.ShowDialog())
				{
					_SomethingChanged(null, null);
					_ds.Folder.AcceptChanges();
				}
				else
				{
					_ds.Folder.RejectChanges();
				}
			}
		}

		private void _SomethingChanged(object sender, EventArgs e)
		{
			_SetBtPathsState();

			// Ok needs a server, a number and both database names non-empty.
			_btOk.Enabled = null != _cbServer.SelectedValue && 0 < _tbNumberOnServer.Text.Length
				&& 0 < _dbInfoMigration.DbName.Length && 0 < _dbInfoStaging.DbName.Length;
		}

		private void _SetBtPathsState()
		{
			// These are the inputs _GetDefaultTrackPath needs; archive tracks get no paths.
			_btPaths.Enabled = !_cbArchive.Checked
				&& 0 < _tbNumberOnServer.Text.Length && null != _cbServer.SelectedValue;
		}
	}
}
