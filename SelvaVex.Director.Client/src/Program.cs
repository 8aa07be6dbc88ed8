/*
 * Starts the client. It sets the thread principal to the current Windows identity and upgrades
 * user settings once. With no arguments it shows a splash and then runs MainForm, and any startup
 * or run error is logged and reported in a message box. With arguments it runs them as commands
 * inside a hidden-purpose form's Load handler and exits.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SelvaVex.Branding;
using SelvaVex.Director.Client.Main;
using SelvaVex.Utilities;
using SelvaVex.Director.Client.Properties;
using System.Threading;
using System.Security.Principal;
using System.Diagnostics;

namespace SelvaVex.Director.Client
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            // Role checks on Thread.CurrentPrincipal then see the current Windows user.
            Thread.CurrentPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());

			// CallUpgrade is cleared and saved right after Upgrade, which copies settings from the
			// previous install, so this runs only once.
			if (Settings.Default.CallUpgrade)
			{
				Settings.Default.Upgrade();
				Settings.Default.CallUpgrade = false;
				Settings.Default.Save();
			}

			Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

			if (args.Length == 0)
			{
				try
				{
					// Under Mono every WindowsFormsSynchronizationContext posts to the thread that made
					// the first one, so it is made here on the UI thread before the splash thread runs.
					SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
					ISplash splash = Splash.ShowSpinner(SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Splash, SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Spinner, "Director", Master.Version);
					// The UI thread blocks here for 5 seconds while the splash shows, before the
					// main form starts.
					System.Threading.Thread.Sleep(5000);
					splash.Close();
					Application.Run(new MainForm());
				}
				catch (Exception ex)
				{
					if(Debugger.IsAttached)
						Debugger.Break();
					MigLog.WriteError(ex, false);
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("The application has encountered an error and needs to close.");
					sb.AppendLine();
					sb.AppendLine("The error has been written to the Windows event log under the group SelvaVex");
					MessageBox.Show(sb.ToString(), "Unrecoverable error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
				{
					var cliForm = new SelvaVex.Director.Client.Cli.CliForm();
					cliForm.Load += (sender, e) =>
						{
							try
							{
								// Cmd.Run is called from Load, so the message loop already runs;
								// any error is written to the console, and Application.Exit in
								// finally ends the loop either way.
								Cli.Cmd.Run(args);
							}
							catch (Exception ex)
							{
								Console.WriteLine(ex.Report(false));
							}
							finally
							{
								Application.Exit();
							}
						};
					Application.Run(cliForm);
			}
		}
	}
}
