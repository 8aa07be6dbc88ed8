using System.ComponentModel;
namespace SelvaVex.Director.Client.CustomControls
{
    partial class SubmitControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.panel1 = new System.Windows.Forms.Panel();
            this._buttonOk = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._labelSubmitting = new System.Windows.Forms.Label();
            this._checkBoxWaitForDebug = new System.Windows.Forms.CheckBox();
            this._pnlInfo = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this._pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._buttonOk);
            this.panel1.Controls.Add(this._buttonCancel);
            this.panel1.Controls.Add(this._pnlInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(688, 55);
            this.panel1.TabIndex = 0;
            // 
            // _buttonOk
            // 
            this._buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOk.Location = new System.Drawing.Point(268, 0);
            this._buttonOk.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new System.Drawing.Size(200, 55);
            this._buttonOk.TabIndex = 11;
            this._buttonOk.Text = "Ok";
            this._buttonOk.UseVisualStyleBackColor = true;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonCancel.Location = new System.Drawing.Point(484, 0);
            this._buttonCancel.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(200, 55);
            this._buttonCancel.TabIndex = 10;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // _labelSubmitting
            // 
            this._labelSubmitting.AutoSize = true;
            this._labelSubmitting.Location = new System.Drawing.Point(8, 10);
            this._labelSubmitting.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this._labelSubmitting.Name = "_labelSubmitting";
            this._labelSubmitting.Size = new System.Drawing.Size(228, 32);
            this._labelSubmitting.TabIndex = 8;
            this._labelSubmitting.Text = "_labelSubmitting";
            // 
            // _checkBoxWaitForDebug
            // 
            this._checkBoxWaitForDebug.AutoSize = true;
            this._checkBoxWaitForDebug.Location = new System.Drawing.Point(0, 7);
            this._checkBoxWaitForDebug.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._checkBoxWaitForDebug.Name = "_checkBoxWaitForDebug";
            this._checkBoxWaitForDebug.Size = new System.Drawing.Size(241, 36);
            this._checkBoxWaitForDebug.TabIndex = 7;
            this._checkBoxWaitForDebug.Text = "Wait for Debug";
            this._checkBoxWaitForDebug.UseVisualStyleBackColor = true;
            // 
            // _pnlInfo
            // 
            this._pnlInfo.Controls.Add(this._labelSubmitting);
            this._pnlInfo.Controls.Add(this._checkBoxWaitForDebug);
            this._pnlInfo.Location = new System.Drawing.Point(4, 0);
            this._pnlInfo.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._pnlInfo.Name = "_pnlInfo";
            this._pnlInfo.Size = new System.Drawing.Size(264, 50);
            this._pnlInfo.TabIndex = 12;
            // 
            // SubmitControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "SubmitControl";
            this.Size = new System.Drawing.Size(688, 55);
            this.panel1.ResumeLayout(false);
            this._pnlInfo.ResumeLayout(false);
            this._pnlInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button _buttonOk;
        protected System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.Panel _pnlInfo;
        private System.Windows.Forms.Label _labelSubmitting;
        protected System.Windows.Forms.CheckBox _checkBoxWaitForDebug;
    }
}
