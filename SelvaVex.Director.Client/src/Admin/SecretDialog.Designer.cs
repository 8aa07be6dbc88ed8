namespace SelvaVex.Director.Client.Admin
{
	partial class SecretDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._pnlHost = new System.Windows.Forms.Panel();
			this._lblMsg = new System.Windows.Forms.Label();
			this._cbShowPassword = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this._tbValue = new System.Windows.Forms.TextBox();
			this._tbName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this._btOk = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			this._pnlHost.SuspendLayout();
			this.SuspendLayout();
			// 
			// _pnlHost
			// 
			this._pnlHost.Controls.Add(this._lblMsg);
			this._pnlHost.Controls.Add(this._cbShowPassword);
			this._pnlHost.Controls.Add(this.label2);
			this._pnlHost.Controls.Add(this._tbValue);
			this._pnlHost.Controls.Add(this._tbName);
			this._pnlHost.Controls.Add(this.label1);
			this._pnlHost.Controls.Add(this._btOk);
			this._pnlHost.Controls.Add(this._btCancel);
			this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlHost.Location = new System.Drawing.Point(0, 0);
			this._pnlHost.Margin = new System.Windows.Forms.Padding(1);
			this._pnlHost.Name = "_pnlHost";
			this._pnlHost.Size = new System.Drawing.Size(390, 103);
			this._pnlHost.TabIndex = 0;
			// 
			// _lblMsg
			// 
			this._lblMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._lblMsg.AutoSize = true;
			this._lblMsg.ForeColor = System.Drawing.Color.Red;
			this._lblMsg.Location = new System.Drawing.Point(12, 78);
			this._lblMsg.Name = "_lblMsg";
			this._lblMsg.Size = new System.Drawing.Size(64, 13);
			this._lblMsg.TabIndex = 16;
			this._lblMsg.Text = "Name exists";
			// 
			// _cbShowPassword
			// 
			this._cbShowPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._cbShowPassword.AutoSize = true;
			this._cbShowPassword.Location = new System.Drawing.Point(334, 40);
			this._cbShowPassword.Name = "_cbShowPassword";
			this._cbShowPassword.Size = new System.Drawing.Size(53, 17);
			this._cbShowPassword.TabIndex = 15;
			this._cbShowPassword.TabStop = false;
			this._cbShowPassword.Text = "Show";
			this._cbShowPassword.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 13);
			this.label2.TabIndex = 14;
			this.label2.Text = "Value";
			// 
			// _tbValue
			// 
			this._tbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tbValue.Location = new System.Drawing.Point(53, 38);
			this._tbValue.Name = "_tbValue";
			this._tbValue.Size = new System.Drawing.Size(275, 20);
			this._tbValue.TabIndex = 20;
			// 
			// _tbName
			// 
			this._tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tbName.Location = new System.Drawing.Point(53, 12);
			this._tbName.Name = "_tbName";
			this._tbName.Size = new System.Drawing.Size(275, 20);
			this._tbName.TabIndex = 10;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Name";
			// 
			// _btOk
			// 
			this._btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btOk.Location = new System.Drawing.Point(222, 73);
			this._btOk.Name = "_btOk";
			this._btOk.Size = new System.Drawing.Size(75, 23);
			this._btOk.TabIndex = 30;
			this._btOk.Text = "Ok";
			this._btOk.UseVisualStyleBackColor = true;
			// 
			// _btCancel
			// 
			this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.Location = new System.Drawing.Point(304, 73);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(75, 23);
			this._btCancel.TabIndex = 40;
			this._btCancel.Text = "Cancel";
			this._btCancel.UseVisualStyleBackColor = true;
			// 
			// SecretDialog
			// 
			this.AcceptButton = this._btOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(390, 103);
			this.Controls.Add(this._pnlHost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SecretDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Secret";
			this._pnlHost.ResumeLayout(false);
			this._pnlHost.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel _pnlHost;
		private System.Windows.Forms.Button _btOk;
		private System.Windows.Forms.Button _btCancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _tbValue;
		private System.Windows.Forms.TextBox _tbName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox _cbShowPassword;
		private System.Windows.Forms.Label _lblMsg;
	}
}
