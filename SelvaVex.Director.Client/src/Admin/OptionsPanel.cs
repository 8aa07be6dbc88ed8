/*
 * Hosts a generic options control that fills the whole panel. When the panel loads, it hands that
 * control an OptionsController bound to this panel's Master.
 */
using System;

namespace SelvaVex.Director.Client.Admin
{
    internal partial class OptionsPanel : AdminPanelBase
    {
        private CustomControls.Options.OptionsPanel<Model.MasterProxy.OptionsDataSet.OptionsRow> _optionsPanel;

        public OptionsPanel()
        {
            InitializeComponent();

            this.Controls.Add(
                _optionsPanel = new CustomControls.Options.OptionsPanel<Model.MasterProxy.OptionsDataSet.OptionsRow>
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                }
            );

            this.Load += OptionsPanel_Load;
        }

        private void OptionsPanel_Load(object sender, EventArgs e)
        {
            // The controller is built at load time, from whatever Master holds at that moment.
            _optionsPanel.Load(new OptionsController(this.Master));
        }
    }
}
