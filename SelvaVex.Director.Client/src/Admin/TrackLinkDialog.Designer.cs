namespace SelvaVex.Director.Client.Admin
{
    partial class TrackLinkDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlHost = new System.Windows.Forms.Panel();
            this._cbArchive = new System.Windows.Forms.CheckBox();
            this._cbProject = new System.Windows.Forms.ComboBox();
            this._btOk = new System.Windows.Forms.Button();
            this._btCancel = new System.Windows.Forms.Button();
            this._pnlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlHost
            // 
            this._pnlHost.Controls.Add(this._cbArchive);
            this._pnlHost.Controls.Add(this._cbProject);
            this._pnlHost.Controls.Add(this._btOk);
            this._pnlHost.Controls.Add(this._btCancel);
            this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlHost.Location = new System.Drawing.Point(0, 0);
            this._pnlHost.Margin = new System.Windows.Forms.Padding(2);
            this._pnlHost.Name = "_pnlHost";
            this._pnlHost.Size = new System.Drawing.Size(641, 137);
            this._pnlHost.TabIndex = 0;
            // 
            // _cbArchive
            // 
            this._cbArchive.AutoSize = true;
            this._cbArchive.Location = new System.Drawing.Point(12, 14);
            this._cbArchive.Name = "_cbArchive";
            this._cbArchive.Size = new System.Drawing.Size(140, 29);
            this._cbArchive.TabIndex = 27;
            this._cbArchive.Text = "Archive to";
            this._cbArchive.UseVisualStyleBackColor = true;
            // 
            // _cbProject
            // 
            this._cbProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbProject.FormattingEnabled = true;
            this._cbProject.Location = new System.Drawing.Point(161, 12);
            this._cbProject.Name = "_cbProject";
            this._cbProject.Size = new System.Drawing.Size(456, 33);
            this._cbProject.TabIndex = 19;
            // 
            // _btOk
            // 
            this._btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btOk.Location = new System.Drawing.Point(305, 78);
            this._btOk.Margin = new System.Windows.Forms.Padding(6);
            this._btOk.Name = "_btOk";
            this._btOk.Size = new System.Drawing.Size(150, 44);
            this._btOk.TabIndex = 10;
            this._btOk.Text = "Ok";
            this._btOk.UseVisualStyleBackColor = true;
            // 
            // _btCancel
            // 
            this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btCancel.Location = new System.Drawing.Point(467, 78);
            this._btCancel.Margin = new System.Windows.Forms.Padding(6);
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size(150, 44);
            this._btCancel.TabIndex = 9;
            this._btCancel.Text = "Cancel";
            this._btCancel.UseVisualStyleBackColor = true;
            // 
            // TrackLinkDialog
            // 
            this.AcceptButton = this._btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btCancel;
            this.ClientSize = new System.Drawing.Size(641, 137);
            this.Controls.Add(this._pnlHost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrackLinkDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Link Archive";
            this._pnlHost.ResumeLayout(false);
            this._pnlHost.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _pnlHost;
        private System.Windows.Forms.Button _btOk;
        private System.Windows.Forms.Button _btCancel;
        private System.Windows.Forms.ComboBox _cbProject;
        private System.Windows.Forms.CheckBox _cbArchive;
    }
}
