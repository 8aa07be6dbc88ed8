using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    public static class Confirmation
    {
        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public static bool Ask(string question)
        {
            return MessageBox.Show(question, "SelvaVex Director", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
