using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

namespace SelvaVex.Branding
{
    public class Splash : ISplash
    {
        private readonly Lazy<SplashForm> _splash;

        private Splash(Func<SplashForm> splash)
        {
            _splash = new Lazy<SplashForm>(splash);
        }

        public static ISplash ShowSpinner(Image background, Image spinner, string appName, string version)
        {
            return _ShowSplash(() => new SplashForm(background, spinner, appName, version));
        }


        void ISplash.Close()
        {
            _splash.Value.StopAndClose();
        }

        private static Splash _ShowSplash(Func<SplashForm> getForm)
        {
            SplashForm form = null;

            // Form built and shown modally on a pool thread so the caller keeps running;
            // ShowDialog returns once the form closes.
            Task t = Task.Factory.StartNew(() =>
            {
                form = getForm();
                form.ShowDialog();
                form.Dispose();
            });

            return new Splash(() =>
            {
                // Close may arrive before the task builds the form, so poll every 100 ms. A form
                // that failed to build never comes, so its error is thrown here instead.
                while (form == null)
                {
                    if (t.IsFaulted)
                    {
                        throw t.Exception;
                    }
                    Thread.Sleep(100);
                }

                return form;
            });
        }
    }
}
