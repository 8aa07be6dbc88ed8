/*
 * Base for verbs that need a live server connection. Execute takes the stored current connection
 * and, when that connection cannot connect automatically, asks for its password in a modal dialog.
 * It then connects the shared domain and wraps it in Master. Derived verbs call base.Execute first
 * and go on only when it returns 0, because Master is not set on any failure path.
 */
using System;

namespace SelvaVex.Director.Client.Cli
{
	using Connection;
	using Model;
	using Utilities;
	using System.Windows.Forms;

	abstract class CmdConnected : Cmd
	{
		public Client.Master Master { get; private set; }

		protected override int Execute()
		{
			try {
				var rcs = RemoteConnectionStore.GetInstance();
				var curConnection = rcs.CurrentConnection;

				if (!curConnection.CanAutoConnect) {
					using (var dlg = new PwDialog {
						Text = "Connect to " + curConnection.MasterServer
					}) {
						if (DialogResult.OK == dlg.ShowDialog())
							curConnection.Password = dlg.Password;
						else {
							Console.Error.WriteLine("Connection abandoned");
							return 255;
						}
					}
				}

				Console.WriteLine("Connecting to remote Director Api on " + curConnection.MasterServer);
				var domain = Domain.Instance;
				domain.Connect(curConnection);
				Console.WriteLine("Connected to remote Director Api");
				Master = new Client.Master(domain);
				return 0;
			} catch (ApplicationException appx) {
				Console.Error.WriteLine("Error connecting to remote Director Api: " + appx.Message);
			} catch (Exception x) {
				Console.Error.WriteLine(x.Report());
			}
			return 255;
		}
	}
}
