namespace SelvaVex.Director.Client.Core
{
	partial class SplashMessage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._textBoxMessage = new System.Windows.Forms.TextBox();
			this._buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _textBoxMessage
			// 
			this._textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._textBoxMessage.Location = new System.Drawing.Point(12, 12);
			this._textBoxMessage.Multiline = true;
			this._textBoxMessage.Name = "_textBoxMessage";
			this._textBoxMessage.ReadOnly = true;
			this._textBoxMessage.Size = new System.Drawing.Size(343, 27);
			this._textBoxMessage.TabIndex = 0;
			this._textBoxMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// _buttonOk
			// 
			this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonOk.Location = new System.Drawing.Point(149, 48);
			this._buttonOk.Name = "_buttonOk";
			this._buttonOk.Size = new System.Drawing.Size(75, 23);
			this._buttonOk.TabIndex = 1;
			this._buttonOk.Text = "Continue";
			this._buttonOk.UseVisualStyleBackColor = true;
			// 
			// SplashMessage
			// 
			this.AcceptButton = this._buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this._buttonOk;
			this.ClientSize = new System.Drawing.Size(367, 83);
			this.ControlBox = false;
			this.Controls.Add(this._buttonOk);
			this.Controls.Add(this._textBoxMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashMessage";
			this.Opacity = 0.9D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox _textBoxMessage;
		private System.Windows.Forms.Button _buttonOk;
	}
}
