/*
 * Checks the splash screen's timing on the shared forms thread. A splash shown with a spinner
 * stays open until about four seconds have passed, even when Close is called at once, and then
 * leaves Application.OpenForms. A splash whose form cannot be built lets Close fail with an
 * exception.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelvaVex.Branding;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	[Collection("Windows Forms")]
	public class BrandingTests
	{
		[Fact]
		public void Splash_ShowsAndClosesOnlyAfterFourSeconds()
		{
			ISplash splash = null;
			// ShowSpinner runs inside Invoke so the form is created on the same message-loop
			// thread that the later Close call uses.
			ConnectionFormsThread.Invoke(() => splash = Splash.ShowSpinner(NorretraGraphics.SelvaVex.Director.Splash, NorretraGraphics.SelvaVex.Director.Spinner, "Director", "1.2.3.4"));
			var watch = Stopwatch.StartNew();
			Assert.True(SpinWait.SpinUntil(() => Application.OpenForms.OfType<SplashForm>().Any(f => f.Visible), 10000));

			ConnectionFormsThread.Invoke(() => splash.Close());

			// The watch starts only after ShowSpinner has returned, so 3900 rather than 4000
			// leaves a margin for the time already spent before it started.
			Assert.True(3900 <= watch.ElapsedMilliseconds);
			Assert.True(SpinWait.SpinUntil(() => !Application.OpenForms.OfType<SplashForm>().Any(), 10000));
		}

		[Fact]
		public void Splash_CloseThrowsWhenTheFormCannotBeBuilt()
		{
			var splash = Splash.ShowSpinner(null, NorretraGraphics.SelvaVex.Director.Spinner, "Director", "1.2.3.4");
			var close = Task.Run(() => splash.Close());
			// Wait rethrows the task's failure wrapped in an AggregateException. If the task is
			// still running after ten seconds, Wait only returns false and the assertion fails.
			Assert.Throws<AggregateException>(() => close.Wait(10000));
		}
	}
}
