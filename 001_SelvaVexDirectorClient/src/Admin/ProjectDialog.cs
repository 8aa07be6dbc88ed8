using System;
using System.Drawing;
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
    internal class ProjectDialog : Form
    {
        private readonly Model.Master _master;
        private readonly ProjectModifyDataSet _ds;
        private readonly TextBox _tbName, _tbError;
        private readonly ComboBox _cbMode, _cbSourceEngine, _cbTargetEngine;
        private readonly Button _btOk;

        public ProjectDialog(Model.Master master, ProjectModifyDataSet ds)
        {
            _master = master;
            _ds = ds;

            _tbName = _AddRow("Name", 12, new TextBox());
            _cbMode = _AddRow("Mode", 42, new ComboBox());
            _cbSourceEngine = _AddRow("Source engine", 72, new ComboBox());
            _cbTargetEngine = _AddRow("Target engine", 102, new ComboBox());
            _tbError = new TextBox { Left = 12, Top = 134, Width = 396, Height = 30, Multiline = true, ReadOnly = true, BorderStyle = BorderStyle.None, ForeColor = Color.Red, BackColor = SystemColors.Control, TabStop = false };
            _btOk = new Button { Text = "OK", Left = 252, Top = 170 };
            var btCancel = new Button { Text = "Cancel", Left = 333, Top = 170, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { _tbError, _btOk, btCancel });

            _cbMode.DataSource = Enum.GetValues(typeof(ProjectMode)).Cast<ProjectMode>()
                .Select(m => new d<ProjectMode, string>(m, m.GetLabel())).ToList();
            var engines = ds.Engines
                .Select(r => new d<Guid, string>(r.EngineID, r.EngineName + " (" + r.EngineCode.GetLabel() + ")")).OrderBy(r => r.Display);
            _cbSourceEngine.DataSource = engines.ToList();
            _cbTargetEngine.DataSource = engines.ToList();

            if (0 == ds.Project.Count)
            {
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

            AcceptButton = _btOk;
            CancelButton = btCancel;
            ClientSize = new Size(420, 204);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            // Hooked after the stored values are shown, so loading them does not enable OK.
            _btOk.Click += _BtOk_Click;
            _tbName.TextChanged += _SomethingChanged;
            _cbMode.SelectedIndexChanged += _SomethingChanged;
            _cbSourceEngine.SelectedIndexChanged += _SomethingChanged;
            _cbTargetEngine.SelectedIndexChanged += _SomethingChanged;
            _btOk.Enabled = false;
            ActiveControl = _tbName;
        }

        private T _AddRow<T>(string label, int top, T control) where T : Control
        {
            Controls.Add(new Label { Text = label, Left = 12, Top = top + 3, AutoSize = true });
            control.Left = 130;
            control.Top = top;
            control.Width = 278;
            var comboBox = control as ComboBox;
            if (null != comboBox)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.ValueMember = "Value";
                comboBox.DisplayMember = "Display";
            }
            Controls.Add(control);
            return control;
        }

        private void _SomethingChanged(object sender, EventArgs e)
        {
            _btOk.Enabled = 0 < _tbName.Text.Length && null != _cbMode.SelectedValue
                && null != _cbSourceEngine.SelectedValue && null != _cbTargetEngine.SelectedValue;
        }

        private void _BtOk_Click(object sender, EventArgs e)
        {
            _tbError.Text = string.Empty;
            var project = 0 == _ds.Project.Count ? _ds.Project.NewRow() : _ds.Project[0];
            if (project.RowState == System.Data.DataRowState.Detached)
            {
                project.ProjectID = Guid.NewGuid();
            }
            project.ProjectName = _tbName.Text;
            project.ProjectMode = (ProjectMode)_cbMode.SelectedValue;
            project.SourceEngineID = (Guid)_cbSourceEngine.SelectedValue;
            project.TargetEngineID = (Guid)_cbTargetEngine.SelectedValue;
            if (project.RowState == System.Data.DataRowState.Detached)
            {
                _ds.Project.Rows.Add(project);
            }
            try
            {
                _master.Project_Modify_CreateOrUpdate(_ds);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                _tbError.Text = ex.Message;
            }
        }
    }
}
