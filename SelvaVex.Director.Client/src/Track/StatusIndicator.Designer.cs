namespace SelvaVex.Director.Client.Track
{
    partial class StatusIndicator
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
            this._lbl = new System.Windows.Forms.Label();
            this._pb = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pb)).BeginInit();
            this.SuspendLayout();
            // 
            // _lbl
            // 
            this._lbl.AutoSize = true;
            this._lbl.Location = new System.Drawing.Point(46, 15);
            this._lbl.Name = "_lbl";
            this._lbl.Size = new System.Drawing.Size(110, 32);
            this._lbl.TabIndex = 1;
            this._lbl.Text = "Service";
            // 
            // _pb
            // 
            this._pb.Location = new System.Drawing.Point(5, 7);
            this._pb.Name = "_pb";
            this._pb.Size = new System.Drawing.Size(48, 46);
            this._pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pb.TabIndex = 0;
            this._pb.TabStop = false;
            // 
            // StatusIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lbl);
            this.Controls.Add(this._pb);
            this.Name = "StatusIndicator";
            this.Size = new System.Drawing.Size(164, 60);
            ((System.ComponentModel.ISupportInitialize)(this._pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox _pb;
        private System.Windows.Forms.Label _lbl;
    }
}
