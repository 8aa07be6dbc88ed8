/*
 * A modal form collects a baseline's title, time and comment, and a caller can preset them through
 * the properties before showing it. The constructor sets the picker's format and range and wires
 * the title's TextChanged handler, which alone decides whether OK is enabled. SetMode then renames
 * the form and locks fields or hides the checkbox. OK and Cancel close the form through their
 * DialogResult settings, so the caller reads the properties after OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelvaVex.Director.Client.Properties;

namespace SelvaVex.Director.Client.Track.Common
{
    /// <summary>
    /// Dialog for the title, time and comment of a baseline; SetMode decides which of them can be
    /// edited.
    /// </summary>
    public class BaselineDialog : Form
    {
        /// <summary>
        /// These are the four cases SetMode handles; any other value falls to default and changes
        /// nothing.
        /// </summary>
        public enum Mode { Save, Modify, SetCurrent, Delete }

        System.ComponentModel.IContainer components;
        Panel panel1;
        Button _buttonOk;
        TextBox _textBoxComment;
        Label label2;
        TextBox _textBoxTitle;
        Label label1;
        Button _buttonCancel;
        CheckBox _cbSetCurrent;
        /// <summary>
        /// Designer sets Custom format with up-down spinning, so date and time are edited field by
        /// field with no drop-down calendar.
        /// </summary>
        DateTimePicker _dtTime;
        Label label3;

        public BaselineDialog()
        {
            InitializeComponent();

            Icon = global::SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;

            // The designer leaves CustomFormat empty, so the shown format comes only from this
            // line.
            _dtTime.CustomFormat = "yyyy-MM-dd HH:mm";
            // Seconds are zeroed to match the minute-only format, so Time returns what the user
            // sees.
            _dtTime.Value = new System.DateTime(
                System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day,
                System.DateTime.Now.Hour, System.DateTime.Now.Minute, 0);
            // These are the widest limits the control allows, so a caller's Time is accepted
            // anywhere in that span; outside it the picker throws.
            _dtTime.MaxDate = DateTimePicker.MaximumDateTime;
            _dtTime.MinDate = DateTimePicker.MinimumDateTime;

            // OK stays disabled until the title has text. Setting Title in code also raises
            // TextChanged and enables it.
            _buttonOk.Enabled = false;

            _textBoxTitle.TextChanged += new EventHandler(_textBoxTitle_TextChanged);
        }

        public string Title { get { return _textBoxTitle.Text; } set { _textBoxTitle.Text = value; } }
        /// <summary>
        /// The setter keeps the seconds it is given; only the constructor's default is cut to the
        /// minute.
        /// </summary>
        public System.DateTime Time { get { return _dtTime.Value; } set { _dtTime.Value = value; } }
        public string Comment { get { return _textBoxComment.Text; } set { _textBoxComment.Text = value; } }
        /// <summary>
        /// Only meaningful in Save mode; elsewhere the checkbox is hidden and stays unchecked.
        /// </summary>
        public bool SetCurrent { get { return _cbSetCurrent.Checked; } }

        /// <summary>
        /// Each mode sets only the controls it names and never restores the others, so call it once
        /// on a fresh dialog. SetCurrent and Delete lock every field, leaving a confirmation.
        /// </summary>
        public void SetMode(Mode mode)
        {
            switch (mode)
            {
                case Mode.Save:
                    Text = "Save new baseline";
                    _cbSetCurrent.Visible = true;
                    break;
                // Modify keeps title, time and comment editable and only hides the checkbox.
                case Mode.Modify:
                    Text = "Modify baseline";
                    _cbSetCurrent.Visible = false;
                    break;
                case Mode.SetCurrent:
                    Text = "Set baseline current";
                    _dtTime.Enabled = false;
                    _textBoxTitle.ReadOnly = true;
                    _textBoxComment.ReadOnly = true;
                    _cbSetCurrent.Visible = false;
                    break;
                case Mode.Delete:
                    Text = "Delete baseline";
                    _dtTime.Enabled = false;
                    _textBoxTitle.ReadOnly = true;
                    _textBoxComment.ReadOnly = true;
                    _cbSetCurrent.Visible = false;
                    break;
                default:
                    break;
            }
        }

        void _textBoxTitle_TextChanged(object sender, EventArgs e)
        {
            // Only Length is checked: for example, a single space enables OK, and clearing the box
            // disables it again.
            _buttonOk.Enabled = (0 < _textBoxTitle.Text.Length);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A fill-docked panel holds every control; the buttons anchor bottom-right and the text
        /// boxes stretch with the width.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this._cbSetCurrent = new System.Windows.Forms.CheckBox();
            this._buttonOk = new System.Windows.Forms.Button();
            this._textBoxComment = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._textBoxTitle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._buttonCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this._dtTime = new System.Windows.Forms.DateTimePicker();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._dtTime);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this._cbSetCurrent);
            this.panel1.Controls.Add(this._buttonOk);
            this.panel1.Controls.Add(this._textBoxComment);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this._textBoxTitle);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this._buttonCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(345, 128);
            this.panel1.TabIndex = 0;
            // 
            // _cbSetCurrent
            // 
            this._cbSetCurrent.AutoSize = true;
            this._cbSetCurrent.Location = new System.Drawing.Point(69, 93);
            this._cbSetCurrent.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this._cbSetCurrent.Name = "_cbSetCurrent";
            this._cbSetCurrent.Size = new System.Drawing.Size(78, 17);
            this._cbSetCurrent.TabIndex = 12;
            this._cbSetCurrent.Text = "Set current";
            this._cbSetCurrent.UseVisualStyleBackColor = true;
            // 
            // _buttonOk
            // 
            this._buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOk.Location = new System.Drawing.Point(177, 93);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new System.Drawing.Size(75, 23);
            this._buttonOk.TabIndex = 11;
            this._buttonOk.Text = "Ok";
            this._buttonOk.UseVisualStyleBackColor = true;
            // 
            // _textBoxComment
            // 
            this._textBoxComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxComment.Location = new System.Drawing.Point(69, 59);
            this._textBoxComment.Name = "_textBoxComment";
            this._textBoxComment.Size = new System.Drawing.Size(266, 20);
            this._textBoxComment.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Comment";
            // 
            // _textBoxTitle
            // 
            this._textBoxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxTitle.Location = new System.Drawing.Point(69, 33);
            this._textBoxTitle.Name = "_textBoxTitle";
            this._textBoxTitle.Size = new System.Drawing.Size(266, 20);
            this._textBoxTitle.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Title";
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(258, 93);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 6;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Time";
            // 
            // _dtTime
            // 
            this._dtTime.CustomFormat = "";
            this._dtTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtTime.Location = new System.Drawing.Point(69, 7);
            this._dtTime.Name = "_dtTime";
            this._dtTime.ShowUpDown = true;
            this._dtTime.Size = new System.Drawing.Size(113, 20);
            this._dtTime.TabIndex = 14;
            // 
            // BaselineDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 128);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaselineDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BaselineDialog";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
