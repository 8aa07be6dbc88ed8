using System;
using System.Drawing;
using System.Windows.Forms;
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.CustomControls.Options;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.Main
{
	/// <summary>
	/// Options window of the tray: the master server's options in the shared options panel. They
	/// can be modified only with the Administration permission.
	/// </summary>
	public class OptionsForm : MasterForm
	{
		private readonly OptionsPanel<Model.MasterProxy.OptionsDataSet.OptionsRow> _optionsPanel;

		public OptionsForm(Guid id, Master master)
			: base(id, master)
		{
			Text = "Options";
			ClientSize = new Size(800, 500);
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(_optionsPanel = new OptionsPanel<Model.MasterProxy.OptionsDataSet.OptionsRow> { Dock = DockStyle.Fill });
			Load += (sender, e) =>
			{
				_optionsPanel.SetModifyPermission(Master.Domain.CheckAccess(DirectorPermission.Administration));
				_optionsPanel.Load(new Admin.OptionsController(Master.Domain.Master));
			};
		}
	}
}
