/*
 * A borderless, centred splash form that shows a status line and the application version over its
 * background image. A drop shadow is added through the window class style.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    public partial class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
        }

        private const int CS_DROPSHADOW = 0x00020000;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }

        public SplashScreen(string text)
            : this()
        {
            // The form is sized to its background image, which InitializeComponent must already
            // have set.
            Size = BackgroundImage.Size;

            // An ellipsis is appended, so "Loading" shows as "Loading...".
            _labelText.Text = text + "...";
            _labelVersion.Text = string.Format("Version {0}", Master.Version);
        }
    }
}
