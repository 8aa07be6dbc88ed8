using System.Drawing;

namespace SelvaVex.Branding
{
    partial class SplashForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblVersion = new System.Windows.Forms.Label();
            this._lblCopyright = new System.Windows.Forms.Label();
            this._lblPowered = new System.Windows.Forms.Label();
            this._spinner = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._spinner)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblVersion
            // 
            this._lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblVersion.AutoSize = true;
            this._lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblVersion.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this._lblVersion.Location = new System.Drawing.Point(77, 270);
            this._lblVersion.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this._lblVersion.Name = "_lblVersion";
            this._lblVersion.Size = new System.Drawing.Size(109, 15);
            this._lblVersion.TabIndex = 1;
            this._lblVersion.Text = "Version 0.0.0000.0";
            // 
            // _lblCopyright
            // 
            this._lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblCopyright.AutoSize = true;
            this._lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCopyright.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this._lblCopyright.Location = new System.Drawing.Point(84, 284);
            this._lblCopyright.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this._lblCopyright.Name = "_lblCopyright";
            this._lblCopyright.Size = new System.Drawing.Size(101, 15);
            this._lblCopyright.TabIndex = 2;
            this._lblCopyright.Text = "©2016 Northwind Labs";
            // 
            // _lblPowered
            // 
            this._lblPowered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblPowered.AutoSize = true;
            this._lblPowered.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPowered.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this._lblPowered.Location = new System.Drawing.Point(68, 180);
            this._lblPowered.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this._lblPowered.Name = "_lblPowered";
            this._lblPowered.Size = new System.Drawing.Size(124, 15);
            this._lblPowered.TabIndex = 3;
            this._lblPowered.Text = "POWERED BY selvaVex";
            // 
            // _spinner
            // 
            this._spinner.Location = new System.Drawing.Point(140, 215);
            this._spinner.Name = "_spinner";
            this._spinner.Size = new System.Drawing.Size(16, 16);
            this._spinner.TabIndex = 4;
            this._spinner.TabStop = false;
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(321, 321);
            this.Controls.Add(this._spinner);
            this.Controls.Add(this._lblPowered);
            this.Controls.Add(this._lblCopyright);
            this.Controls.Add(this._lblVersion);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "SplashForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            ((System.ComponentModel.ISupportInitialize)(this._spinner)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.PictureBox _spinner;
        private System.Windows.Forms.Label _lblPowered;
        private System.Windows.Forms.Label _lblCopyright;
        private System.Windows.Forms.Label _lblVersion;
    }
}
