namespace SelvaVex.Director.Client.Track.Common.Extensions
{
	partial class ExpandableEditor
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox _tbValue;
		private System.Windows.Forms.Button _btExpand;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpandableEditor));
			this._tbValue = new System.Windows.Forms.TextBox();
			this._btExpand = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _tbValue
			// 
			this._tbValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this._tbValue.Location = new System.Drawing.Point(0, 0);
			this._tbValue.Margin = new System.Windows.Forms.Padding(2);
			this._tbValue.Name = "_tbValue";
			this._tbValue.Size = new System.Drawing.Size(385, 20);
			this._tbValue.TabIndex = 0;
			// 
			// _btExpand
			// 
			this._btExpand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this._btExpand.Image = (System.Drawing.Image)resources.GetObject("_btExpand.Image");
			this._btExpand.Location = new System.Drawing.Point(391, 0);
			this._btExpand.Name = "_btExpand";
			this._btExpand.Size = new System.Drawing.Size(20, 20);
			this._btExpand.TabIndex = 21;
			this._btExpand.TabStop = false;
			this._btExpand.UseVisualStyleBackColor = true;
			// 
			// ExpandableEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._btExpand);
			this.Controls.Add(this._tbValue);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "ExpandableEditor";
			this.Size = new System.Drawing.Size(416, 20);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
