/*
 * Admin panel that only builds its designer layout and declares a ProjectAdded event carrying a
 * project ID.
 */
using System;

namespace SelvaVex.Director.Client.Admin
{
    internal partial class MasterPanel : AdminPanelBase
    {
        public MasterPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ProjectID of the added project.
        /// </summary>
        public event EventHandler<SelvaVex.Director.Client.Model.EventArgs<Guid>> ProjectAdded;
    }
}
