namespace SelvaVex.Director.Client.Track.Common
{
	partial class InfoListForm
	{
		private System.ComponentModel.IContainer components = null;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this._treeViewInfoList = new System.Windows.Forms.TreeView();
			this._buttonClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._treeViewInfoList);
			this.panel1.Controls.Add(this._buttonClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1301, 1302);
			this.panel1.TabIndex = 0;
			// 
			// _treeViewInfoList
			// 
			this._treeViewInfoList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._treeViewInfoList.Location = new System.Drawing.Point(32, 29);
			this._treeViewInfoList.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
			this._treeViewInfoList.Name = "_treeViewInfoList";
			this._treeViewInfoList.Size = new System.Drawing.Size(1231, 1170);
			this._treeViewInfoList.TabIndex = 3;
			// 
			// _buttonClose
			// 
			this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonClose.Location = new System.Drawing.Point(1069, 1219);
			this._buttonClose.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
			this._buttonClose.Name = "_buttonClose";
			this._buttonClose.Size = new System.Drawing.Size(200, 55);
			this._buttonClose.TabIndex = 2;
			this._buttonClose.Text = "Close";
			this._buttonClose.UseVisualStyleBackColor = true;
			// 
			// InfoListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1301, 1302);
			this.Controls.Add(this.panel1);
			this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoListForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Information List";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TreeView _treeViewInfoList;
		private System.Windows.Forms.Button _buttonClose;
	}
}
