using System;
using System.Drawing;
using System.Windows.Forms;
using SelvaVex.Connection;
using SelvaVex.Director.Client.Core;

namespace SelvaVex.Director.Client.Main
{
	/// <summary>
	/// Connection dialog. A good connect connects the Domain, starts the pulse and closes; after a
	/// failed one the connect control shows the error and the dialog stays.
	/// </summary>
	public class ConnectForm : MasterForm
	{
		public static readonly Guid ID = Guid.NewGuid();

		private readonly RemoteConnectControl _connectControl;
		private readonly Button _btConnect;
		private readonly Button _btCancel;

		public ConnectForm(Master master)
			: base(ID, master)
		{
			Text = "Connect to Director master server";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			_connectControl = new RemoteConnectControl { Location = new Point(12, 12) };
			_btConnect = new Button { Text = "Connect", Enabled = false };
			_btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			_btCancel.Location = new Point(_connectControl.Right - _btCancel.Width, _connectControl.Bottom + 12);
			_btConnect.Location = new Point(_btCancel.Left - _btConnect.Width - 6, _btCancel.Top);
			Padding = new Padding(0, 0, 12, 12);
			Controls.AddRange(new Control[] { _connectControl, _btConnect, _btCancel });
			AcceptButton = _btConnect;
			CancelButton = _btCancel;

			_connectControl.ValidChanged += () => _btConnect.Enabled = _connectControl.Valid;
			_connectControl.ConnectionAttemptCompleted += _ConnectionAttemptCompleted;
			_btConnect.Click += (sender, e) =>
			{
				_btConnect.Enabled = false;
				_connectControl.Execute(cn => Master.Domain.Connect(cn));
			};
			_btCancel.Click += (sender, e) => Close();
			Shown += (sender, e) => _btConnect.Enabled = _connectControl.Valid;
		}

		/// <summary>
		/// The pulse starts here, on the UI thread, so its events come back on this thread.
		/// </summary>
		private void _ConnectionAttemptCompleted(bool connected)
		{
			if (connected)
			{
				Master.Domain.StartPulse();
				Close();
			}
			else
				_btConnect.Enabled = _connectControl.Valid;
		}
	}
}
