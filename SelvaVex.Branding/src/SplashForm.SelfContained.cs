using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlphaForms;

namespace SelvaVex.Branding
{
	public class SplashForm : AlphaForm
	{
	    /// <summary>
	    /// Both ShowSplash and StopAndClose post through this one operation, so ShowDialog and
	    /// Close run on the same thread.
	    /// </summary>
	    readonly System.ComponentModel.AsyncOperation _async;
        /// <summary>
        /// Started in the Load handler and read by StopAndClose; if Load has not run, it reads 0
        /// ms, so StopAndClose sleeps the full 4000 ms.
        /// </summary>
        readonly Stopwatch _stopwatch;

		private SplashForm()
		{
			InitializeComponent ();
		    _stopwatch = new Stopwatch ();
		    this.DrawControlBackgrounds = true;
		    this.ShowInTaskbar = false;
		    // Captures the synchronization context of the thread that builds the form, so posted
		    // calls run on that thread.
		    _async = System.ComponentModel.AsyncOperationManager.CreateOperation (null);
            // Pixels in the back color render transparent; this replaces the designer's key.
            this.TransparencyKey = this.BackColor;

            object[] copyright = this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (copyright.Length == 0)
            {
                _lblCopyright.Text = string.Empty;
            }
            else
            {
                AssemblyCopyrightAttribute attribute = copyright[0] as AssemblyCopyrightAttribute;
                _lblCopyright.Text = attribute.Copyright;
            }
		}

        internal SplashForm(Image background, Image spinner, string appName, string version)
            : this()
        {
            // The base form gets a new Bitmap copy of the background, and the form takes the
            // background's pixel size.
            this.BlendedBackground = new Bitmap(background);
            this.Text = appName;
            this.Width = background.Width;
            this.Height = background.Height;

            _lblVersion.Text = "Version " + version;
            _spinner.Image = spinner;
            // Overrides the 16 by 16 size from InitializeComponent.
            _spinner.Size = new Size(35, 35);

            _lblVersion.BackColor = _lblCopyright.BackColor = Color.Transparent;
            _lblVersion.ForeColor = _lblCopyright.ForeColor = Color.FromArgb (245, 238, 233);

            _lblVersion.Location = new Point (28, _lblVersion.Location.Y);
            _lblCopyright.Location = new Point (28, _lblCopyright.Location.Y);
            _spinner.Location = new Point (28, _spinner.Location.Y);

            // Timing starts when the form loads, not when it is constructed.
            this.Load += (sender, args) => {
                _stopwatch.Start();
            };
        }

	    /// <summary>
	    /// Returns at once; the modal dialog then runs on the form's own thread until a posted
	    /// Close ends it.
	    /// </summary>
	    internal void ShowSplash()
	    {
	        _async.Post(state => {
	            this.ShowDialog ();
	        }, null);
	    }

	    /// <summary>
	    /// Blocks the calling thread until at least 4000 ms have passed since Load; if called at
	    /// 1500 ms, it sleeps 2500 ms. The Close is then posted to the form's own thread.
	    /// </summary>
	    internal void StopAndClose()
	    {
	        _stopwatch.Stop ();
	        long minimunDisplay = 4000 - _stopwatch.ElapsedMilliseconds;
	        if (0 < minimunDisplay) {
	            Thread.Sleep (Convert.ToInt32 (minimunDisplay));
	        }
            _async.Post(state => {
                this.Close ();
            }, null);
	    }

	    protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

        private System.ComponentModel.IContainer components;
        private PictureBox _spinner;
        private Label _lblCopyright;
        private Label _lblVersion;

        private void InitializeComponent()
        {
            this._lblVersion = new System.Windows.Forms.Label();
            this._lblCopyright = new System.Windows.Forms.Label();
            this._spinner = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._spinner)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblVersion
            // 
            this._lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblVersion.AutoSize = true;
            this._lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblVersion.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this._lblVersion.Location = new System.Drawing.Point(9, 169);
            this._lblVersion.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this._lblVersion.Name = "_lblVersion";
            this._lblVersion.Size = new System.Drawing.Size(96, 13);
            this._lblVersion.TabIndex = 1;
            this._lblVersion.Text = "Version 0.0.0000.0";
            // 
            // _lblCopyright
            // 
            this._lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblCopyright.AutoSize = true;
            this._lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCopyright.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this._lblCopyright.Location = new System.Drawing.Point(10, 295);
            this._lblCopyright.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this._lblCopyright.Name = "_lblCopyright";
            this._lblCopyright.Size = new System.Drawing.Size(91, 13);
            this._lblCopyright.TabIndex = 2;
            this._lblCopyright.Text = "c 2016 Sample Vendor";
            // 
            // _spinner
            // 
            this._spinner.Location = new System.Drawing.Point(12, 239);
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
            this.PerformLayout();

        }
	}
}
