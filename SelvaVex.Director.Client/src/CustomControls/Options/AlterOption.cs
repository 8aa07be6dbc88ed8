/*
 * Presents a modal editor for one option row. The two-argument constructor picks a check box,
 * string box or numeric box by the row's type and seeds it from Value or OverriddenValue,
 * depending on the mode. The Ok handler reads back whichever editor is visible and leaves the
 * result in NewValue. NewValue is null unless the entered value differs from the row's Value and
 * the override is not being cleared. Callers construct the form with a row, show it modally, then
 * read NewValue and OptionName once DialogResult is OK.
 */
using System;
using SelvaVex.Branding;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls.Options
{
    /// <summary>
    /// Edits one option. In Configure mode the value is changed directly; in other modes it is
    /// overridden, and the override can be cleared.
    /// </summary>
    public class AlterOption : Form
    {
        /// <summary>
        /// Row being edited; only the two-argument constructor sets it, and both OptionName and the
        /// Ok handler read it.
        /// </summary>
        SelectedRow _row;
        OptionMode _mode;
        /// <summary>
        /// Stays null until Ok is clicked, then holds only a changed value.
        /// </summary>
        string _newValue = null;

        public string NewValue
        {
            get { return _newValue; }
        }

        public string OptionName
        {
            get { return _row.Name; }
        }

        /// <summary>
        /// Runs first for the two-argument constructor through this(), so both handlers are
        /// attached before any editor is seeded.
        /// </summary>
        public AlterOption()
        {
            this.InitializeComponent();
            Icon = NorretraGraphics.SelvaVex.Director.Icon;

            // All three editors share one spot. The constructor shows only the one matching the
            // row's type.
            _textBoxStringValue.Location = _checkBoxValue.Location;
            // Both text boxes move from their designer spots to the check box's spot at (139,
            // 188), so whichever editor is shown sits beside the Value label.
            _textBoxIntValue.Location = _checkBoxValue.Location;

            _textBoxIntValue.TextChanged += _textBoxIntValue_TextChanged;
            _buttonOk.Click += _buttonOk_Click;
        }

        private void _textBoxIntValue_TextChanged(object sender, EventArgs e)
        {
            // Only the int editor toggles Ok, keeping it enabled just while it has text.
            _buttonOk.Enabled = 0 < _textBoxIntValue.Text.Length;
        }

        private void _buttonOk_Click(object sender, EventArgs e)
        {
            if (!_checkBoxClearOverride.Checked)
            {
                if (_checkBoxValue.Visible)
                {
                    // Bool results use lowercase "true" or "false", the same spelling the
                    // constructor checks when seeding the box.
                    _newValue = _checkBoxValue.Checked ? "true" : "false";
                }
                else if (_textBoxStringValue.Visible)
                {
                    // String input is trimmed; int input is taken as typed.
                    _newValue = _textBoxStringValue.Text.Trim();
                }
                else if (_textBoxIntValue.Visible)
                {
                    _newValue = _textBoxIntValue.Text;
                }

                // A value equal to the row's Value becomes null, meaning no change. The comparison
                // uses Value even when the editor was seeded from OverriddenValue. A type without an
                // editor leaves null.
                if (_row.Value == _newValue) { _newValue = null; }
            }
            else
            {
                // Clearing the override also reports null, so the caller sees the same NewValue as
                // for no change.
                _newValue = null;
            }

            // Ok has no designer DialogResult, so this assignment is what closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// mode decides whether the clear-override check box appears and which row value seeds the
        /// editor; row supplies the description, type and values.
        /// </summary>
        public AlterOption(OptionMode mode, SelectedRow row)
            : this()
        {
            _row  = row;
            _mode = mode;
            textBox1.Text = _row.Description;

            string value = null;
            // The type is matched after lowercasing and trimming, e.g. " Bool " becomes "bool".
            string type = _row.Type.ToLower().Trim();

            if (OptionMode.Configure == _mode)
            {
                // Hidden, so the check box stays unchecked and Ok always reads the editor in
                // Configure mode.
                _checkBoxClearOverride.Visible = false;
                value = _row.Value;
            }
            else
            {
                // Clearing is offered only when the row already has an override.
                _checkBoxClearOverride.Enabled = _row.Overridden;

                // A bool override starts from Value; other types start from OverriddenValue.
                if(type.Equals("bool"))
                {
                    value = _row.Value;
                }
                else
                {
                     value = _row.OverriddenValue;
                }

                // Only non-Configure modes retitle the form; Configure keeps the designer title
                // "Modify Option".
                Text = "Override Option";
            }

            // All editors are hidden first, so an unrecognised type leaves none visible.
            _checkBoxValue.Visible = false;
            _textBoxStringValue.Visible = false;
            _textBoxIntValue.Visible = false;

            switch (type)
            {
                case "bool":
                    {
                        _checkBoxValue.Visible = true;
                        // Only the exact lowercase "true" checks the box, so "True" leaves it
                        // unchecked.
                        _checkBoxValue.Checked = ("true" == value);
                        // ActiveControl gives the shown editor focus when the dialog opens.
                        this.ActiveControl = _checkBoxValue;
                        break;
                    }
                case "int":
                    {
                        _textBoxIntValue.Visible = true;
                        // E.g. in an override mode with OverriddenValue "30", the numeric box
                        // opens showing "30".
                        _textBoxIntValue.Text = value;
                        this.ActiveControl = _textBoxIntValue;
                        break;
                    }
                case "string":
                    {
                        _textBoxStringValue.Visible = true;
                        _textBoxStringValue.Text = value;
                        this.ActiveControl = _textBoxStringValue;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// components is left null by InitializeComponent, so the work here falls to base.Dispose,
        /// which disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: _buttonCancel carries DialogResult.Cancel and closes the form by
        /// itself, while _buttonOk has none and relies on its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this._textBoxIntValue = new SelvaVex.Director.Client.CustomControls.Options.NumericTextBox();
            this._textBoxStringValue = new System.Windows.Forms.TextBox();
            this._checkBoxValue = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this._checkBoxClearOverride = new System.Windows.Forms.CheckBox();
            this._buttonOk = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._textBoxIntValue);
            this.panel1.Controls.Add(this._textBoxStringValue);
            this.panel1.Controls.Add(this._checkBoxValue);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this._checkBoxClearOverride);
            this.panel1.Controls.Add(this._buttonOk);
            this.panel1.Controls.Add(this._buttonCancel);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(835, 439);
            this.panel1.TabIndex = 0;
            // 
            // _textBoxIntValue
            // 
            this._textBoxIntValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxIntValue.Location = new System.Drawing.Point(139, 298);
            this._textBoxIntValue.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._textBoxIntValue.Name = "_textBoxIntValue";
            this._textBoxIntValue.Size = new System.Drawing.Size(657, 38);
            this._textBoxIntValue.TabIndex = 15;
            this._textBoxIntValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _textBoxStringValue
            // 
            this._textBoxStringValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxStringValue.Location = new System.Drawing.Point(139, 236);
            this._textBoxStringValue.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._textBoxStringValue.Name = "_textBoxStringValue";
            this._textBoxStringValue.Size = new System.Drawing.Size(657, 38);
            this._textBoxStringValue.TabIndex = 14;
            // 
            // _checkBoxValue
            // 
            this._checkBoxValue.AutoSize = true;
            this._checkBoxValue.Location = new System.Drawing.Point(139, 188);
            this._checkBoxValue.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._checkBoxValue.Name = "_checkBoxValue";
            this._checkBoxValue.Size = new System.Drawing.Size(34, 33);
            this._checkBoxValue.TabIndex = 13;
            this._checkBoxValue.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 191);
            this.label1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 32);
            this.label1.TabIndex = 12;
            this.label1.Text = "Value";
            // 
            // _checkBoxClearOverride
            // 
            this._checkBoxClearOverride.AutoSize = true;
            this._checkBoxClearOverride.Location = new System.Drawing.Point(32, 365);
            this._checkBoxClearOverride.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._checkBoxClearOverride.Name = "_checkBoxClearOverride";
            this._checkBoxClearOverride.Size = new System.Drawing.Size(314, 36);
            this._checkBoxClearOverride.TabIndex = 11;
            this._checkBoxClearOverride.Text = "Clear Track Override";
            this._checkBoxClearOverride.UseVisualStyleBackColor = true;
            // 
            // _buttonOk
            // 
            this._buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOk.Location = new System.Drawing.Point(387, 355);
            this._buttonOk.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new System.Drawing.Size(200, 55);
            this._buttonOk.TabIndex = 10;
            this._buttonOk.Text = "Ok";
            this._buttonOk.UseVisualStyleBackColor = true;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(603, 355);
            this._buttonCancel.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(200, 55);
            this._buttonCancel.TabIndex = 9;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(32, 29);
            this.textBox1.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(771, 119);
            this.textBox1.TabIndex = 8;
            // 
            // AlterOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 439);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlterOption";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modify Option";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components = null;
        private Panel panel1;
        private NumericTextBox _textBoxIntValue;
        private TextBox _textBoxStringValue;
        private CheckBox _checkBoxValue;
        private Label label1;
        private CheckBox _checkBoxClearOverride;
        private Button _buttonOk;
        private Button _buttonCancel;
        private TextBox textBox1;
    }
}
