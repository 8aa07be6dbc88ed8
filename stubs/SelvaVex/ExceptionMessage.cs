// Stand-in for the maker's SelvaVex library: shows an exception to the user.
using System;
using System.Windows.Forms;

namespace SelvaVex
{
    public static class ExceptionMessage
    {
        public static void Display(Exception ex, string caption = null)
        {
            MessageBox.Show(ex.Message, caption ?? "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
