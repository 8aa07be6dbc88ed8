namespace SelvaVex.Director.Client.Cli
{
	partial class PwDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._btOk = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			this._lblPw = new System.Windows.Forms.Label();
			this._tbPassword = new System.Windows.Forms.TextBox();
			this._bs = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
			this.SuspendLayout();
			// 
			// _btOk
			// 
			this._btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btOk.Location = new System.Drawing.Point(178, 55);
			this._btOk.Name = "_btOk";
			this._btOk.Size = new System.Drawing.Size(75, 23);
			this._btOk.TabIndex = 2;
			this._btOk.Text = "Ok";
			this._btOk.UseVisualStyleBackColor = true;
			// 
			// _btCancel
			// 
			this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.Location = new System.Drawing.Point(259, 55);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(75, 23);
			this._btCancel.TabIndex = 3;
			this._btCancel.Text = "Cancel";
			this._btCancel.UseVisualStyleBackColor = true;
			// 
			// _lblPw
			// 
			this._lblPw.AutoSize = true;
			this._lblPw.Location = new System.Drawing.Point(7, 20);
			this._lblPw.Name = "_lblPw";
			this._lblPw.Size = new System.Drawing.Size(53, 13);
			this._lblPw.TabIndex = 5;
			this._lblPw.Text = "Password";
			// 
			// _tbPassword
			// 
			this._tbPassword.Location = new System.Drawing.Point(66, 17);
			this._tbPassword.Name = "_tbPassword";
			this._tbPassword.Size = new System.Drawing.Size(268, 20);
			this._tbPassword.TabIndex = 6;
			this._tbPassword.UseSystemPasswordChar = true;
			// 
			// _bs
			// 
			this._bs.DataSource = typeof(SelvaVex.Director.Client.Cli.Deploy.ViewModelTrack);
			// 
			// PwDialog
			// 
			this.AcceptButton = this._btOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(346, 90);
			this.Controls.Add(this._tbPassword);
			this.Controls.Add(this._lblPw);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PwDialog";
			this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SelvaVex (master server)";
			((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button _btOk;
		private System.Windows.Forms.Button _btCancel;
		private System.Windows.Forms.BindingSource _bs;
		private System.Windows.Forms.Label _lblPw;
		private System.Windows.Forms.TextBox _tbPassword;
	}
}
