/*
 * Hides CheckBox.Checked so reads and writes from any thread run on the control's UI thread
 * through a blocking Invoke; callers holding a plain CheckBox reference reach the base property
 * directly.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    class ThreadsafeCheckBox : CheckBox
    {
        new public bool Checked {

            get
            {
                if (this.InvokeRequired)
                {
                    bool value = false;

                    // Invoke blocks until the UI thread has run the delegate, so value is set
                    // before it is returned.
                    this.Invoke(new Action(() =>
                    {
                        value = base.Checked;
                    }));
                    return value;
                }

                return base.Checked;
            }

            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        base.Checked = value;
                    }));
                    return;
                }

                base.Checked = value;
            }
        }
    }
}
