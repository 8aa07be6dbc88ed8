using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.Model;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// This class is the base class for all panels used in the SelvaVex Admin form.
    /// It simplifies access to an <see cref="SelvaVex.Director.Client.Model.Master"/> instance.
    /// </summary>
	class AdminPanelBase : PanelBase
	{
		public AdminPanelBase()
		{
		}

        /// <summary>
        /// Resolved on every access through ParentForm. Valid only while the panel sits inside an
        /// AdminForm.
        /// </summary>
        protected SelvaVex.Director.Client.Model.Master Master
        {
            get { return this._AdminForm.DomainMaster.Domain.Master; }
        }

        private AdminForm _AdminForm
        {
            get { return this.ParentForm as AdminForm; }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AdminPanelBase
            // 
            this.Name = "AdminPanelBase";
            this.Size = new System.Drawing.Size(1000, 800);
            this.ResumeLayout(false);

        }

	}
}
