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
            return _ShowSplash(() => {
                return new SplashForm(background, spinner, appName, version);
            });
        }

        void ISplash.Close ()
        {
            _splash.Value.StopAndClose();
        }

        /// <summary>
        /// The form is built and shown on a pool thread, where ShowDialog blocks and runs the
        /// form's message loop until it closes.
        /// </summary>
        private static Splash _ShowSplash(Func<SplashForm> getForm)
        {
            SplashForm splash = null;
            var task = Task.Factory.StartNew (() => {
                splash = getForm.Invoke ();
                splash.ShowDialog ();
                splash.Dispose ();
            });

            // Polls every 100 ms until the worker thread has assigned the form; the Lazy holds off
            // this wait until the first Close. A form that failed to build never comes, so its
            // error is thrown to the caller of Close instead.
            Func<SplashForm> spForm = () => {
                while (splash == null)
                {
                    if (task.IsFaulted)
                    {
                        throw task.Exception;
                    }
                    Thread.Sleep(100);
                }
                return splash;
            };

            return new Splash(spForm);
        }
    }
}
