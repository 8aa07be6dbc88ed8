/*
 * Tests how the connection store persists. The first test points the store's singleton at a
 * temporary file, fills RemoteConnectControl on the forms thread, connects, and then reads the
 * file back with a fresh store. The second builds and reloads a store directly. Together they show
 * that a remembered password is restored without appearing as plain text in the file. A database
 * password that was not remembered is dropped on reload, so that connection cannot auto-connect.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelvaVex.Connection;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	[Collection("Windows Forms")]
	public class ConnectionTests
	{
		[Fact]
		public void ConnectDialog_SavesConnectionThatTheNextStartReads()
		{
			var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			var instance = typeof(RemoteConnectionStore).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
			// The control saves through the singleton, so _instance is replaced with a store on
			// the temporary file; finally resets it to null.
			instance.SetValue(null, new RemoteConnectionStore(path));
			try
			{
				IRemoteConnection connected = null;
				bool? success = null;
				var done = new ManualResetEventSlim();
				ConnectionFormsThread.Invoke(() =>
				{
					var form = new Form();
					var control = new RemoteConnectControl();
					form.Controls.Add(control);
					form.Show();
					control.Controls.Find("_cbMasterServer", true)[0].Text = "localhost:8080";
					((ComboBox)control.Controls.Find("_cbAuthentication", true)[0]).SelectedValue = RemoteConnectionMode.Database;
					control.Controls.Find("_tbUser", true)[0].Text = "alice";
					control.Controls.Find("_tbPassword", true)[0].Text = "secret";
					((CheckBox)control.Controls.Find("_cbRememberPw", true)[0]).Checked = true;
					((CheckBox)control.Controls.Find("_cbSSL", true)[0]).Checked = true;
					// The handler closes the form and releases the test thread waiting below;
					// success records the outcome of the attempt.
					control.ConnectionAttemptCompleted += ok => { success = ok; form.Close(); done.Set(); };
					control.Execute(cn => connected = cn);
				});
				Assert.True(done.Wait(30000));
				Assert.True(success);
				Assert.Equal("alice", connected.User);

				var current = new RemoteConnectionStore(path).CurrentConnection;
				Assert.Equal("localhost:8080", current.MasterServer);
				Assert.Equal(RemoteConnectionMode.Database, current.Mode);
				Assert.Equal("secret", current.Password);
				Assert.True(current.SSL);
				Assert.True(current.CanAutoConnect);
				// The password comes back on reload even though its text never appears in the
				// file.
				Assert.DoesNotContain("secret", File.ReadAllText(path));
			}
			finally
			{
				instance.SetValue(null, null);
				File.Delete(path);
			}
		}

		[Fact]
		public void Store_ForgetsPasswordNotRemembered_SoDatabaseConnectionMustAsk()
		{
			var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			try
			{
				var store = new RemoteConnectionStore(path);
				Assert.Null(store.CurrentConnection);
				var database = store.NewConnection("db:1");
				database.Mode = RemoteConnectionMode.Database;
				database.User = "bob";
				database.Password = "pw";
				store.AddConnection(database);
				var windows = store.NewConnection("win:2");
				windows.Mode = RemoteConnectionMode.Windows;
				store.AddConnection(windows);
				store.MasterServer = "db:1";
				store.Save();

				var reloaded = new RemoteConnectionStore(path);
				Assert.Equal("bob", reloaded.CurrentConnection.User);
				// The password was never marked as remembered, so the reload drops it and the
				// database connection cannot auto-connect.
				Assert.Null(reloaded.CurrentConnection.Password);
				Assert.False(reloaded.CurrentConnection.CanAutoConnect);
				// The lookup with "WIN:2" finds the entry saved as "win:2". A Windows-mode
				// connection can auto-connect without any password.
				Assert.True(reloaded["WIN:2"].CanAutoConnect);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
