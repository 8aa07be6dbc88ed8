namespace SelvaVex.Director.Client.Core
{
	partial class ProgressForm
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
			this._buttonCancel = new System.Windows.Forms.Button();
			this._progressBar = new System.Windows.Forms.ProgressBar();
			this._label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _buttonCancel
			// 
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Location = new System.Drawing.Point(124, 74);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(75, 23);
			this._buttonCancel.TabIndex = 0;
			this._buttonCancel.Text = "Cancel";
			this._buttonCancel.UseVisualStyleBackColor = true;
			// 
			// _progressBar
			// 
			this._progressBar.Location = new System.Drawing.Point(12, 25);
			this._progressBar.Name = "_progressBar";
			this._progressBar.Size = new System.Drawing.Size(311, 23);
			this._progressBar.TabIndex = 1;
			// 
			// _label
			// 
			this._label.AutoSize = true;
			this._label.Location = new System.Drawing.Point(9, 9);
			this._label.Name = "_label";
			this._label.Size = new System.Drawing.Size(35, 13);
			this._label.TabIndex = 2;
			this._label.Text = "label1";
			// 
			// ProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.ClientSize = new System.Drawing.Size(335, 109);
			this.Controls.Add(this._label);
			this.Controls.Add(this._progressBar);
			this.Controls.Add(this._buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Operation in progress";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.ProgressBar _progressBar;
		private System.Windows.Forms.Label _label;
	}
}
