using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Main
{
	/// <summary>
	/// Hidden main form of the tray client. It holds the tray icon, creates the client Master on
	/// the UI thread and ends the application when Master has exited.
	/// </summary>
	public class MainForm : Form
	{
		private readonly IContainer components = new Container();
		private readonly Master _master;

		public MainForm()
		{
			ShowInTaskbar = false;
			Notfyicon = new NotifyIcon(components) { Icon = global::SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon };

			// Built here, after this control exists, so the Domain's pulse posts back to this thread.
			_master = new Master(this);
			_master.Exiting += (sender, e) => e.Cancel = false;
			_master.Exited += (sender, e) =>
			{
				Notfyicon.Visible = false;
				Application.Exit();
			};
		}

		public NotifyIcon Notfyicon { get; private set; }

		/// <summary>
		/// The form itself never shows.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
