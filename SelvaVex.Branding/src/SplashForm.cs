using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlphaForms;

namespace SelvaVex.Branding
{
    public partial class SplashForm : AlphaForm
    {
        private readonly System.ComponentModel.AsyncOperation _async;
        private readonly Stopwatch _stopwatch;

        private SplashForm()
        {
            InitializeComponent();
            _stopwatch = new Stopwatch();

            DrawControlBackgrounds = true;
            ShowInTaskbar = false;
            // Captures the synchronization context that is current while the form is being built,
            // so callbacks posted through it run on that context rather than on the caller's
            // thread.
            _async = System.ComponentModel.AsyncOperationManager.CreateOperation(null);
            // Pixels drawn in the back colour become see-through, which leaves the blended
            // background image visible.
            TransparencyKey = BackColor;

            // Reads from the assembly that declares this form's runtime type and uses only the
            // first match; with no attribute the label is left empty.
            Object[] attributes = GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes.Length == 0)
            {
                _lblCopyright.Text = string.Empty;
            }
            else
            {
                AssemblyCopyrightAttribute copyright = attributes[0] as AssemblyCopyrightAttribute;
                _lblCopyright.Text = copyright.Copyright;
            }
        }

        internal SplashForm(Image background, Image spinner, string appName, string version) : this()
        {
            BlendedBackground = new Bitmap(background);
            Text = appName;

            Width = background.Width;
            Height = background.Height;

            _lblVersion.Text = "Version " + version;
            _spinner.Image = spinner;
            _spinner.Size = spinner.Size;

            // Color of version and copyright strings
            _lblVersion.BackColor = _lblCopyright.BackColor = _lblPowered.BackColor = Color.Transparent;
            _lblVersion.ForeColor = _lblCopyright.ForeColor = _lblPowered.ForeColor
                = Color.FromArgb(113, 129, 140);

            // Each control keeps its designer Y and is centred horizontally; for a 321-pixel-wide
            // background and a 124-pixel label, X is (321 - 124) / 2 = 98.
            _lblPowered.Location = new Point((Width - _lblPowered.Size.Width) / 2,
                _lblPowered.Location.Y);
            _lblVersion.Location = new Point((Width - _lblVersion.Size.Width) / 2,
                _lblVersion.Location.Y);
            _lblCopyright.Location = new Point((Width - _lblCopyright.Size.Width) / 2,
                _lblCopyright.Location.Y);
            _spinner.Location = new Point((Width - _spinner.Size.Width) / 2,
                _spinner.Location.Y);

            _lblPowered.Visible = false;

            Load += (sender, args) =>
            {
                _stopwatch.Start();
            };
        }

        internal void ShowSplash()
        {
            _async.Post((state) => ShowDialog(), null);
        }

        internal void StopAndClose()
        {
            _stopwatch.Stop();
            // If Load ran 1500 ms ago, waitTime is 2500. If Load never ran, the stopwatch reads 0
            // and the caller sleeps the full 4000 ms.
            var waitTime = 4000 - _stopwatch.ElapsedMilliseconds;
            if (0 < waitTime)
            {
                // Pause for the remaining time,
                // so that the splash is visible for minimum 4 seconds
                Thread.Sleep((int)waitTime);
            }

            // close form after display time has elapsed
            _async.Post((state) => Close(), null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
