/*
 * Modal dialog for changing one parameter value as text, checked against a data type read from
 * XML. The constructor parses the format XML into a MigDataType, which supplies the format label
 * and the hint, and remembers the starting value. While the user types, Ok is enabled only when
 * the text differs from that starting value. Ok runs the type's assignment check on the trimmed
 * text and closes the dialog with an OK result only when the value will assign. Callers read
 * ConstantValue after an OK result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SelvaVex.Director.Common;
using SelvaVex.Director.Public;

namespace SelvaVex.Director.Client.Track.Common
{
    /// <summary>
    ///     UI to edit a project parameter
    /// </summary>
    internal class RunParameterEditForm : Form
    {
        /// <summary>
        /// Parsed from the format XML in the constructor; both the labels and the Ok check use it.
        /// </summary>
        private MigDataType _dataType;
        /// <summary>
        /// Text shown when the dialog opened; TextChanged compares the current, untrimmed text
        /// against it.
        /// </summary>
        private readonly string _entryValue;

        /// <summary>
        ///     Construct
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="formatXml"></param>
        /// <param name="description"></param>
        public RunParameterEditForm(string name, string value, string formatXml, string description)
        {
            InitializeComponent();

            Icon = Branding.NorretraGraphics.SelvaVex.Director.Icon;

            // XElement.Parse throws on malformed XML, so construction fails before the value or
            // type fields are set.
            var serializedDataType = XElement.Parse(formatXml);

            _entryValue = value;

            _dataType = MigDataType.Deserialize(serializedDataType);

            Text = name;
            _labelFormat.Text = _dataType.ToString();
            _labelHint.Text = _dataType.Hint;
            _textBoxDescription.Text = description;
            _textBoxValue.Text = value;
            _labelError.Text = string.Empty;

            _buttonOk.Click += _buttonOk_Click;
            _textBoxValue.TextChanged += _textBoxValue_TextChanged;
            // Ok starts disabled in the designer, so Enter is bound to Cancel until the text
            // changes.
            AcceptButton = _buttonCancel;
        }

        /// <summary>
        ///     Entered constant
        /// </summary>
        public string ConstantValue
        {
            get { return _textBoxValue.Text.Trim(); }
        }

        private void _textBoxValue_TextChanged(object sender, EventArgs e)
        {
            // Exact, case-sensitive comparison of untrimmed text: adding a trailing space counts
            // as a change, and typing the original text back disables Ok again.
            if (string.Equals(_entryValue, _textBoxValue.Text))
            {
                _buttonOk.Enabled = false;
                AcceptButton = _buttonCancel;
                return;
            }
            _buttonOk.Enabled = true;
            AcceptButton = _buttonOk;
        }

        private void _buttonOk_Click(object sender, EventArgs e)
        {
            // Checks the same trimmed text that ConstantValue returns, so the value that was
            // validated is the one the caller receives.
            var result = _dataType.CanAssignFrom(_textBoxValue.Text.Trim(), false);
            if (result.HighestResultCode != MigAssignmentResultCode.WillAssign)
            {
                // Shows the reason of the entry with the largest numeric result code, then
                // disables Ok until the text changes again.
                _labelError.Text = result.ResultList.OrderByDescending(r => (int)r.ResultCode).First().Reason;
                _buttonOk.Enabled = false;
                AcceptButton = _buttonCancel;
                return;
            }

            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        ///     Cleanup
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            _labelHint = new Label();
            _textBoxDescription = new TextBox();
            _labelError = new Label();
            _buttonOk = new Button();
            _buttonCancel = new Button();
            _textBoxValue = new TextBox();
            _labelFormat = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(_labelHint);
            panel1.Controls.Add(_textBoxDescription);
            panel1.Controls.Add(_labelError);
            panel1.Controls.Add(_buttonOk);
            panel1.Controls.Add(_buttonCancel);
            panel1.Controls.Add(_textBoxValue);
            panel1.Controls.Add(_labelFormat);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(1, 1, 1, 1);
            panel1.Name = "panel1";
            panel1.Size = new Size(499, 144);
            panel1.TabIndex = 0;
            // 
            // _labelHint
            // 
            _labelHint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _labelHint.AutoSize = true;
            _labelHint.Location = new Point(14, 33);
            _labelHint.Name = "_labelHint";
            _labelHint.Size = new Size(54, 13);
            _labelHint.TabIndex = 19;
            _labelHint.Text = "_labelHint";
            // 
            // _textBoxDescription
            // 
            _textBoxDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _textBoxDescription.BackColor = SystemColors.Control;
            _textBoxDescription.BorderStyle = BorderStyle.None;
            _textBoxDescription.Location = new Point(12, 54);
            _textBoxDescription.Multiline = true;
            _textBoxDescription.Name = "_textBoxDescription";
            _textBoxDescription.ReadOnly = true;
            _textBoxDescription.Size = new Size(476, 38);
            _textBoxDescription.TabIndex = 18;
            // 
            // _labelError
            // 
            _labelError.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _labelError.AutoSize = true;
            _labelError.ForeColor = Color.Red;
            _labelError.Location = new Point(9, 120);
            _labelError.Name = "_labelError";
            _labelError.Size = new Size(57, 13);
            _labelError.TabIndex = 17;
            _labelError.Text = "_labelError";
            // 
            // _buttonOk
            // 
            _buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _buttonOk.Enabled = false;
            _buttonOk.Location = new Point(333, 98);
            _buttonOk.Name = "_buttonOk";
            _buttonOk.Size = new Size(75, 23);
            _buttonOk.TabIndex = 16;
            _buttonOk.Text = "Ok";
            _buttonOk.UseVisualStyleBackColor = true;
            // 
            // _buttonCancel
            // 
            _buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _buttonCancel.DialogResult = DialogResult.Cancel;
            _buttonCancel.Location = new Point(414, 98);
            _buttonCancel.Name = "_buttonCancel";
            _buttonCancel.Size = new Size(75, 23);
            _buttonCancel.TabIndex = 15;
            _buttonCancel.Text = "Cancel";
            _buttonCancel.UseVisualStyleBackColor = true;
            // 
            // _textBoxValue
            // 
            _textBoxValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _textBoxValue.Location = new Point(12, 10);
            _textBoxValue.Name = "_textBoxValue";
            _textBoxValue.Size = new Size(394, 20);
            _textBoxValue.TabIndex = 14;
            // 
            // _labelFormat
            // 
            _labelFormat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _labelFormat.AutoSize = true;
            _labelFormat.Location = new Point(410, 13);
            _labelFormat.Name = "_labelFormat";
            _labelFormat.Size = new Size(67, 13);
            _labelFormat.TabIndex = 13;
            _labelFormat.Text = "_labelFormat";
            // 
            // RunParameterEditForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(499, 144);
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RunParameterEditForm";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Modify Constant Value";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Form Designer methods and variables

        /// <summary>
        ///     Container for components
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     Panel
        /// </summary>
        private Panel panel1;

        private Label _labelHint;
        private TextBox _textBoxDescription;
        private Label _labelError;
        private Button _buttonOk;
        private Button _buttonCancel;
        private TextBox _textBoxValue;
        private Label _labelFormat;

        #endregion
    }
}
