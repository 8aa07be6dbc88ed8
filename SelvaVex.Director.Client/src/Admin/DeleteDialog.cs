using System;
using System.Windows.Forms;
using SelvaVex.Director.Client.CustomControls;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// Asks before a delete, runs it, and when the server refuses lists what still uses the item
    /// under the caller's Text ("Server in use").
    /// </summary>
    internal class DeleteDialog : Form
    {
        private readonly ListBox _lbUsages;

        public DeleteDialog()
        {
            var lblInfo = new Label { Text = "The item can't be deleted; it is still used by:", Dock = DockStyle.Top, Height = 24 };
            var btOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            _lbUsages = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            Controls.Add(_lbUsages);
            Controls.Add(lblInfo);
            Controls.Add(btOk);
            AcceptButton = btOk;
            ClientSize = new System.Drawing.Size(420, 240);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// True when the user confirmed and the delete went through. A refused delete shows its
        /// usages; an error is shown as a message.
        /// </summary>
        public bool Execute(string question, Func<string[]> delete)
        {
            if (!Confirmation.Ask(question))
            {
                return false;
            }
            string[] usages;
            try
            {
                usages = delete();
            }
            catch (Exception ex)
            {
                CustomControls.Message.Show(ex);
                return false;
            }
            if (null == usages || 0 == usages.Length)
            {
                return true;
            }
            _lbUsages.Items.AddRange(usages);
            ShowDialog();
            return false;
        }
    }
}
