using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// Add/modify dialog for one engine. It saves the engine itself on OK; an error from the
    /// server keeps it open and is shown.
    /// </summary>
    internal class EngineDialog : Form
    {
        private readonly Model.Master _master;
        private readonly Guid? _engineID;
        private readonly TextBox _tbName, _tbInstallationPath, _tbLoadLibrary, _tbError;
        private readonly ComboBox _cbCode;
        private readonly Button _btOk;

        public EngineDialog(Model.Master master, Guid? engineID, string engineName, SelvaVex.EngineCode? engineCode, string installationPath, string loadLibrary)
        {
            _master = master;
            _engineID = engineID;

            _tbName = _AddRow("Name", 12, new TextBox { Text = engineName ?? string.Empty });
            _cbCode = _AddRow("Type", 42, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, ValueMember = "Value", DisplayMember = "Display" });
            _tbInstallationPath = _AddRow("Installation path", 72, new TextBox { Text = installationPath ?? string.Empty });
            _tbLoadLibrary = _AddRow("Load library", 102, new TextBox { Text = loadLibrary ?? string.Empty });
            _tbError = new TextBox { Left = 12, Top = 134, Width = 396, Height = 30, Multiline = true, ReadOnly = true, BorderStyle = BorderStyle.None, ForeColor = Color.Red, BackColor = SystemColors.Control, TabStop = false };
            _btOk = new Button { Text = "OK", Left = 252, Top = 170 };
            var btCancel = new Button { Text = "Cancel", Left = 333, Top = 170, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { _tbError, _btOk, btCancel });

            _cbCode.DataSource = Enum.GetValues(typeof(SelvaVex.EngineCode)).Cast<SelvaVex.EngineCode>().Distinct()
                .Select(c => new d<SelvaVex.EngineCode, string>(c, c.GetLabel())).ToList();
            if (engineCode.HasValue)
            {
                _cbCode.SelectedValue = engineCode.Value;
            }
            else
            {
                _cbCode.SelectedIndex = -1;
            }

            AcceptButton = _btOk;
            CancelButton = btCancel;
            ClientSize = new Size(420, 204);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            _btOk.Click += _BtOk_Click;
            _tbName.TextChanged += _SomethingChanged;
            _cbCode.SelectedIndexChanged += _SomethingChanged;
            _tbInstallationPath.TextChanged += _SomethingChanged;
            _tbLoadLibrary.TextChanged += _SomethingChanged;
            _btOk.Enabled = false;
            ActiveControl = _tbName;
        }

        private T _AddRow<T>(string label, int top, T control) where T : Control
        {
            Controls.Add(new Label { Text = label, Left = 12, Top = top + 3, AutoSize = true });
            control.Left = 130;
            control.Top = top;
            control.Width = 278;
            Controls.Add(control);
            return control;
        }

        private void _SomethingChanged(object sender, EventArgs e)
        {
            // Name and type are required; the paths may stay empty.
            _btOk.Enabled = 0 < _tbName.Text.Length && null != _cbCode.SelectedValue;
        }

        private void _BtOk_Click(object sender, EventArgs e)
        {
            _tbError.Text = string.Empty;
            try
            {
                _master.Engine_Modify_CreateOrUpdate(_engineID ?? Guid.NewGuid(), _tbName.Text, (SelvaVex.EngineCode)_cbCode.SelectedValue, _tbInstallationPath.Text, _tbLoadLibrary.Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                _tbError.Text = ex.Message;
            }
        }
    }
}
