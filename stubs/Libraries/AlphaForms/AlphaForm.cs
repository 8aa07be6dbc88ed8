// Stand-in for the third-party AlphaForms library: a form with an alpha-blended background image, here drawn as the plain form background.
using System.Drawing;
using System.Windows.Forms;

namespace AlphaForms
{
    public class AlphaForm : Form
    {
        /// <summary>
        /// Whether child controls are drawn onto the blended background; the plain form background
        /// always shows behind them.
        /// </summary>
        public bool DrawControlBackgrounds { get; set; }

        public Bitmap BlendedBackground
        {
            get { return (Bitmap)BackgroundImage; }
            set { BackgroundImage = value; }
        }
    }
}
