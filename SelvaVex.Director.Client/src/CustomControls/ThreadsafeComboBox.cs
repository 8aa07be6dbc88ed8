/*
 * Hides ComboBox.SelectedItem and SelectedValue with versions that, when called off the UI thread,
 * marshal the get or set through a blocking Invoke; both properties follow the same pattern.
 * Because the members are hidden with new rather than overridden, only code typed as
 * ThreadsafeComboBox gets the marshaling.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    class ThreadsafeComboBox : ComboBox
    {
        new public object SelectedItem
        {

            get
            {
                if (this.InvokeRequired)
                {
                    object value = null;

                    // Invoke returns only after the delegate runs, so the null default is replaced
                    // by the real selection before return.
                    this.Invoke(new Action(() =>
                    {
                        value = base.SelectedItem;
                    }));
                    return value;
                }

                return base.SelectedItem;
            }

            set
            {
                // Because the set runs on the UI thread, any SelectedIndexChanged handlers it
                // triggers run there too, before Invoke returns.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        base.SelectedItem = value;
                    }));
                    return;
                }

                base.SelectedItem = value;
            }
        }

        new public object SelectedValue
        {

            get
            {
                if (this.InvokeRequired)
                {
                    object value = null;

                    this.Invoke(new Action(() =>
                    {
                        value = base.SelectedValue;
                    }));
                    return value;
                }

                return base.SelectedValue;
            }

            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        base.SelectedValue = value;
                    }));
                    return;
                }

                base.SelectedValue = value;
            }
        }
    }
}
