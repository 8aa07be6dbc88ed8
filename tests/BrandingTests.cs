using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelvaVex.Branding;
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	public class BrandingTests
	{
		[Fact]
		public void Splash_ShowsAndClosesOnlyAfterFourSeconds()
		{
			var watch = Stopwatch.StartNew();
			ISplash splash = Splash.ShowSpinner(NorretraGraphics.SelvaVex.Director.Splash, NorretraGraphics.SelvaVex.Director.Spinner, "Director", "1.2.3.4");
			Assert.True(SpinWait.SpinUntil(() => Application.OpenForms.OfType<SplashForm>().Any(f => f.Visible), 10000));

			splash.Close();

			Assert.True(3900 <= watch.ElapsedMilliseconds);
			Assert.True(SpinWait.SpinUntil(() => !Application.OpenForms.OfType<SplashForm>().Any(), 10000));
		}
	}
}
