namespace SelvaVex.Director.Client.Track.Common.Extensions
{
	partial class ExtendedEditor
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _btOk;
		private System.Windows.Forms.Button _btCancel;
		private System.Windows.Forms.TextBox _tbValue;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._btOk = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			this._tbValue = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// _btOk
			// 
			this._btOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this._btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btOk.Location = new System.Drawing.Point(572, 306);
			this._btOk.Name = "_btOk";
			this._btOk.Size = new System.Drawing.Size(75, 23);
			this._btOk.TabIndex = 1015;
			this._btOk.Text = "Ok";
			this._btOk.UseVisualStyleBackColor = true;
			// 
			// _btCancel
			// 
			this._btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.Location = new System.Drawing.Point(654, 306);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(75, 23);
			this._btCancel.TabIndex = 1016;
			this._btCancel.Text = "Cancel";
			this._btCancel.UseVisualStyleBackColor = true;
			// 
			// _tbValue
			// 
			this._tbValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this._tbValue.Location = new System.Drawing.Point(11, 11);
			this._tbValue.Margin = new System.Windows.Forms.Padding(2);
			this._tbValue.Multiline = true;
			this._tbValue.Name = "_tbValue";
			this._tbValue.Size = new System.Drawing.Size(718, 290);
			this._tbValue.TabIndex = 1014;
			// 
			// ExtendedEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(740, 341);
			this.Controls.Add(this._btOk);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._tbValue);
			this.Name = "ExtendedEditor";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Value";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
