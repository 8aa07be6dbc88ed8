/*
 * Wraps a SubmitControl in a modal confirmation: Ask builds the dialog, optionally replaces the
 * prompt, shows it and disposes it. The private constructor hands the control the track, the onOk
 * callback and a callback that disables the hidden Ok button, and subscribes to Done before the
 * dialog is shown. Done either closes the dialog or swaps the control out for the result text and
 * the Ok button.
 */
using SelvaVex.Branding;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.CustomControls
{
    using Track = SelvaVex.Director.Client.Model.Track;

    /// <summary>
    /// Confirmation dialog that hosts a SubmitControl. Once the submit reports back, it switches to
    /// showing the result text with a plain Ok button.
    /// </summary>
    public class SubmitJobDialog : Form
    {
        private IContainer components = null;
        private Panel panel1;
        private Button _buttonOk;
        private Label _label;
        private SubmitControl _submitControl;

        /// <summary>
        /// Builds the layout only; the submit control is set up solely by the private constructor.
        /// </summary>
        public SubmitJobDialog()
        {
            this.InitializeComponent();
            this.Icon = NorretraGraphics.SelvaVex.Director.Icon;
        }

        /// <summary>
        /// Private, so Ask is the only way to get a wired dialog.
        /// </summary>
        private SubmitJobDialog(Track track, Action<ISubmitter> onOk)
            : this()
        {
            // The hidden Ok button gets disabled through this callback. Done re-enables it when
            // the result is shown.
            this._submitControl.Setup(track, onOk, () => { _buttonOk.Enabled = false; });
            this._submitControl.Done += _submitControl_Done;
            // While asking, Enter triggers the submit control's button. Done hands Enter back to
            // _buttonOk.
            AcceptButton = _submitControl.OkButton;

            _buttonOk.Visible = false;
        }

        /// <summary>
        /// Blocks until the dialog closes and disposes it on return. A null text keeps the designer
        /// prompt.
        /// </summary>
        public static void Ask(Track track, Action<ISubmitter> onOk, string text = null)
        {
            using (var dialog = new SubmitJobDialog(track, onOk))
            {
                if(null != text)
                {
                    dialog._label.Text = text;
                }



                // The result is not read; disposal follows as soon as the dialog closes.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// A null text means there is nothing to report, so the dialog just closes. Otherwise the
        /// Ok button, whose DialogResult is Cancel, is what closes it.
        /// </summary>
        private void _submitControl_Done(string text)
        {
            if (null == text)
            {
                Close();
                return;
            }

            Text = "Done";
            _label.Text = text;

            _submitControl.Visible = false;
            _buttonOk.Visible = true;
            _buttonOk.Enabled = true;
            // Ok's designer DialogResult is Cancel, so pressing Enter or Ok now closes the dialog.
            AcceptButton = _buttonOk;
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
        /// Designer layout; the dialog has no separate Cancel button, and _buttonOk shares the
        /// submit control's bottom row at y 85.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubmitJobDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this._buttonOk = new System.Windows.Forms.Button();
            this._label = new System.Windows.Forms.Label();
            this._submitControl = new SelvaVex.Director.Client.CustomControls.SubmitControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._buttonOk);
            this.panel1.Controls.Add(this._label);
            this.panel1.Controls.Add(this._submitControl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(867, 165);
            this.panel1.TabIndex = 0;
            // 
            // _buttonOk
            // 
            this._buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonOk.Location = new System.Drawing.Point(631, 85);
            this._buttonOk.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new System.Drawing.Size(200, 55);
            this._buttonOk.TabIndex = 5;
            this._buttonOk.Text = "Ok";
            this._buttonOk.UseVisualStyleBackColor = true;
            // 
            // _label
            // 
            this._label.AutoSize = true;
            this._label.Location = new System.Drawing.Point(36, 25);
            this._label.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(198, 32);
            this._label.TabIndex = 4;
            this._label.Text = "Submit job(s)?";
            // 
            // _submitControl
            // 
            this._submitControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._submitControl.Location = new System.Drawing.Point(36, 85);
            this._submitControl.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this._submitControl.Name = "_submitControl";
            this._submitControl.Size = new System.Drawing.Size(795, 55);
            this._submitControl.TabIndex = 3;
            // 
            // SubmitJobDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 165);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubmitJobDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirmation";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
