/*
 * Hosts the generic options panel, filling the whole control. The controller is built in Load, so
 * it uses the Track set by then. Domain access changes turn editing on or off according to the
 * TrackOptionModify permission.
 */
using System;
using System.Windows.Forms;
using SelvaVex.Director.Client.CustomControls.Options;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Common
{
	partial class OptionsPanel : TrackPanelBase
	{
		private OptionsPanel<OptionsDataSet.OptionsRow> _optionsPanel;

		public OptionsPanel()
		{
			InitializeComponent();
			this.Controls.Add(_optionsPanel = new OptionsPanel<OptionsDataSet.OptionsRow>());
			_optionsPanel.Dock = DockStyle.Fill;
			Load += new EventHandler(OptionsPanel_Load);
		}

		void OptionsPanel_Load(object sender, EventArgs e)
		{
			_optionsPanel.Load(new OptionsController(Track));
		}

		protected override void DomainAccessChanged(Domain domain)
		{
			// Re-checked on each access change, so editing follows the current domain's rights.
			_optionsPanel.SetModifyPermission(domain.CheckAccess(DirectorPermission.TrackOptionModify));
		}
	}
}
