using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// The shell of the engine and project add/modify dialogs: labelled rows, an error line, OK and
    /// Cancel. OK is enabled by the dialog once its input is complete; it saves, and an error from
    /// the server keeps the dialog open and is shown.
    /// </summary>
    internal abstract class ModifyDialogBase : Form
    {
        protected readonly Button _btOk;
        private readonly TextBox _tbError;

        protected ModifyDialogBase()
        {
            _tbError = new TextBox { Left = 12, Top = 134, Width = 396, Height = 30, Multiline = true, ReadOnly = true, BorderStyle = BorderStyle.None, ForeColor = Color.Red, BackColor = SystemColors.Control, TabStop = false };
            _btOk = new Button { Text = "OK", Left = 252, Top = 170, Enabled = false };
            var btCancel = new Button { Text = "Cancel", Left = 333, Top = 170, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { _tbError, _btOk, btCancel });

            AcceptButton = _btOk;
            CancelButton = btCancel;
            ClientSize = new Size(420, 204);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            _btOk.Click += _BtOk_Click;
        }

        /// <summary>Saves the input on the server; what the server refuses is thrown.</summary>
        protected abstract void Save();

        protected T _AddRow<T>(string label, int top, T control) where T : Control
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

        private void _BtOk_Click(object sender, EventArgs e)
        {
            _tbError.Text = string.Empty;
            try
            {
                Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                _tbError.Text = ex.Message;
            }
        }
    }
}
