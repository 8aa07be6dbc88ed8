/*
 * Binds the name, mode and two engine lists to a project data set, where the Engines table
 * supplies the choices and the Project table holds at most the one project being edited. Stored
 * values are shown first and change handlers are hooked afterwards, and every change re-runs one
 * check that requires all four fields. On save the row is either edited in place or created
 * detached, filled and then added, and the whole data set goes to the master model in one call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// Add/modify dialog for one project: name, mode and its source and target engines. An empty
    /// Project table means a new project. It saves the data set itself on OK; an error from the
    /// server keeps it open and is shown.
    /// </summary>
    internal class ProjectDialog : ModifyDialogBase
    {
        private readonly Model.Master _master;
        private readonly ProjectModifyDataSet _ds;
        private readonly TextBox _tbName;
        private readonly ComboBox _cbMode, _cbSourceEngine, _cbTargetEngine;

        public ProjectDialog(Model.Master master, ProjectModifyDataSet ds)
        {
            _master = master;
            _ds = ds;

            _tbName = _AddRow("Name", 12, new TextBox());
            _cbMode = _AddRow("Mode", 42, new ComboBox());
            _cbSourceEngine = _AddRow("Source engine", 72, new ComboBox());
            _cbTargetEngine = _AddRow("Target engine", 102, new ComboBox());

            _cbMode.DataSource = Enum.GetValues(typeof(ProjectMode)).Cast<ProjectMode>()
                .Select(m => new ValueDisplayPair<ProjectMode, string>(m, m.GetLabel())).ToList();
            // The query is lazy; each engine is shown as its name with the label of its code in
            // brackets, sorted by that text.
            var engines = ds.Engines
                .Select(r => new ValueDisplayPair<Guid, string>(r.EngineID, r.EngineName + " (" + r.EngineCode.GetLabel() + ")")).OrderBy(r => r.Display);
            // Each combo gets its own list: two combos bound to the same list instance share one
            // position, so picking a source would also move the target.
            _cbSourceEngine.DataSource = engines.ToList();
            _cbTargetEngine.DataSource = engines.ToList();

            if (0 == ds.Project.Count)
            {
                // The chained assignment clears all three selections, so a new project starts with
                // nothing chosen and OK stays off.
                _cbMode.SelectedIndex = _cbSourceEngine.SelectedIndex = _cbTargetEngine.SelectedIndex = -1;
            }
            else
            {
                var project = ds.Project[0];
                _tbName.Text = project.ProjectName;
                _cbMode.SelectedValue = project.ProjectMode;
                _cbSourceEngine.SelectedValue = project.SourceEngineID;
                _cbTargetEngine.SelectedValue = project.TargetEngineID;
            }

            // Hooked after the stored values are shown, so loading them does not enable OK.
            _tbName.TextChanged += _SomethingChanged;
            _cbMode.SelectedIndexChanged += _SomethingChanged;
            _cbSourceEngine.SelectedIndexChanged += _SomethingChanged;
            _cbTargetEngine.SelectedIndexChanged += _SomethingChanged;
            ActiveControl = _tbName;
        }

        private void _SomethingChanged(object sender, EventArgs e)
        {
            _btOk.Enabled = 0 < _tbName.Text.Length && null != _cbMode.SelectedValue
                && null != _cbSourceEngine.SelectedValue && null != _cbTargetEngine.SelectedValue;
        }

        protected override void Save()
        {
            // A row from NewRow stays Detached until it is added, and that state is what marks the
            // project as new in the steps below.
            var project = 0 == _ds.Project.Count ? _ds.Project.NewRow() : _ds.Project[0];
            if (project.RowState == System.Data.DataRowState.Detached)
            {
                // Only a new row gets an ID, so an existing project keeps its key and is updated
                // rather than duplicated.
                project.ProjectID = Guid.NewGuid();
            }
            project.ProjectName = _tbName.Text;
            project.ProjectMode = (ProjectMode)_cbMode.SelectedValue;
            project.SourceEngineID = (Guid)_cbSourceEngine.SelectedValue;
            project.TargetEngineID = (Guid)_cbTargetEngine.SelectedValue;
            if (project.RowState == System.Data.DataRowState.Detached)
            {
                // The new row is added only after every field is filled, so it enters the table
                // complete.
                _ds.Project.Rows.Add(project);
            }
            // The whole data set is sent, including the Engines table that fed the lists.
            _master.Project_Modify_CreateOrUpdate(_ds);
        }
    }
}
