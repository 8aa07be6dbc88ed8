/*
 * Lists Director projects in a read-only grid and lets the user add, modify or delete them through
 * the Master proxy. Loading the panel clicks the asynchronous refresh button, whose Run fetches
 * the project data set and whose Done rebinds the grid and fills the label columns. Add and Modify
 * share one path that reads an edit data set and shows a project dialog. Each add or modify
 * confirmed with OK, and each delete that Execute reports as done, ends with another refresh
 * click, so the grid reloads from the server.
 */
namespace SelvaVex.Director.Client.Admin
{
	using SelvaVex.Director.Client.CustomControls;
	using SelvaVex.Director.Client.Model.MasterProxy;
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Message = SelvaVex.Director.Client.CustomControls.Message;
	
	/// <summary>
	/// GUI for handling Director Projects.
	/// </summary>
	partial class ProjectPanel: AdminPanelBase
	{
		public ProjectPanel()
		{
			this.InitializeComponent();

			// Run returns the fetched data; Done gets that result and, through the cast, hands it
			// to _Refresh as a ProjectsDataSet.
			_btRefresh.Run = () => { return this.Master.Project_List(); };
			_btRefresh.Done = r => {
				_Refresh(r as ProjectsDataSet);
			};
			_btRefresh.Text = "Refresh";

			_btAdd.Click += _BtAdd_Click;
			_btModify.Click += _BtModify_Click;
			_btDelete.Click += _BtDelete_Click;
			// The first load goes through PerformClick, so it takes the same Run/Done path as a
			// manual refresh.
			this.Load += (sender, e) => _btRefresh.PerformClick();
			_dgv.SelectionChanged += _Dgv_SelectionChanged;
		} // ProjectPanel

		private void _BtModify_Click(object sender, EventArgs e)
		{
			if( 0 < _dgv.SelectedRows.Count )
			{
				ProjectsDataSet.ProjectsRow row = _dgv.SelectedRows[0].GetTypedRow<ProjectsDataSet.ProjectsRow>();
				if( row != null )
				{
					// Passing the selected project's ID makes _AddOrModify read that project; Add
					// passes null instead.
					this._AddOrModify(row.ProjectID);
				}
			}
		} // _BtModify_Click

		private void _BtDelete_Click(object sender, EventArgs e)
		{
			if( 0 < _dgv.SelectedRows.Count )
			{
				ProjectsDataSet.ProjectsRow prj = _dgv.SelectedRows[0].GetTypedRow<ProjectsDataSet.ProjectsRow>();
				using( DeleteDialog dlg = new DeleteDialog() )
				{
					dlg.Text = "Project in use";
					// The delete call runs inside DeleteDialog.Execute, and the grid refreshes
					// only when Execute returns true.
					if( dlg.Execute(
							"Delete Project " + prj.ProjectName + "?",
							() => this.Master.Project_Delete(prj.ProjectID))
					)
					{
						_btRefresh.PerformClick();
					}
				}
			}
		} // _BtDelete_Click

		private void _BtAdd_Click(object sender, EventArgs e)
		{
			this._AddOrModify(null);
		} // _BtAdd_Click

		private void _AddOrModify(Guid? projectID)
		{
			try
			{
				// One read serves both cases: null for Add, the project's ID for Modify.
				ProjectModifyDataSet ds = this.Master.Project_Modify_Read(projectID);
				using( ProjectDialog dialog = new ProjectDialog(this.Master, ds) )
				{
					dialog.Text = projectID.HasValue ? "Modify Project" : "Add Project";
					if( DialogResult.OK == dialog.ShowDialog() )
					{
						_btRefresh.PerformClick();
					}
				}
			}
			catch( Exception exc )
			{
				// A failing read or dialog is shown to the user and leaves the grid as it was.
				Message.Show(exc);
			}
		} // _AddOrModify

		private void _Dgv_SelectionChanged(object sender, EventArgs e)
		{
			var hasSelectedRow = (0 < _dgv.SelectedRows.Count);
			_btModify.Enabled = _btDelete.Enabled = hasSelectedRow;
		} // _Dgv_SelectionChanged

		private void _Refresh(ProjectsDataSet ds)
		{
			// The Mode and State columns have no DataPropertyName, so the loop below has to run
			// after every Rebind to fill them.
			_bs.Rebind(ds);

			// To show enums in readable form we need to manualy
			// set their values into labels.
			foreach( var row in _dgv.Rows.Cast<DataGridViewRow>() )
			{
				var prjRow = row.GetTypedRow<ProjectsDataSet.ProjectsRow>();
				row.Cells[_columnMode.Index].Value = prjRow.ProjectMode.GetLabel();
				row.Cells[_columnState.Index].Value = prjRow.ProjectState.GetLabel();
			}
		} // _Refresh
	} // ProjectPanel
} // SelvaVex.Director.Client.Admin
