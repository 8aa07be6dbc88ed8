/*
 * Hides TextBox.Text so worker threads can read or set it: off the UI thread the access runs
 * through a blocking Invoke, otherwise straight on the base property.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    class ThreadsafeTextBox : TextBox
    {
        new public string Text
        {

            get
            {
                if (this.InvokeRequired)
                {
                    string value = null;

                    // Invoke waits for the UI thread, so value holds the text when returned.
                    this.Invoke(new Action(() =>
                    {
                        value = base.Text;
                    }));
                    return value;
                }

                return base.Text;
            }

            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        base.Text = value;
                    }));
                    return;
                }

                base.Text = value;
            }
        }
    }
}
