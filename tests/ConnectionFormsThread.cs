using System;
using System.Threading;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// One thread with a message loop for every test that shows forms, as the program has one UI
	/// thread: under Mono each Windows Forms post goes to the thread that made the first
	/// WindowsFormsSynchronizationContext, and forms on several threads at once crash libgdiplus.
	/// </summary>
	static class ConnectionFormsThread
	{
		private static readonly Control _control = _Start();

		public static void Invoke(Action action)
		{
			_control.Invoke(action);
		}

		private static Control _Start()
		{
			Control control = null;
			var ready = new ManualResetEventSlim();
			var thread = new Thread(() =>
			{
				new WindowsFormsSynchronizationContext();
				control = new Control();
				control.CreateControl();
				ready.Set();
				// The tray's Exit ends every message loop (Application.Exit); the next one takes over.
				while (true)
				{
					Application.Run();
				}
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.Wait();
			return control;
		}
	}
}
