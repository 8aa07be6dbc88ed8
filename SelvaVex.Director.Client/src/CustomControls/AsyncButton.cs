using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// A click runs Run on a worker thread while the button is disabled (showing BusyText when set),
    /// then hands its result to Done on the UI thread. A failing Run is shown and Done gets null.
    /// </summary>
    public class AsyncButton : Button
    {
        public Func<object> Run;
        public Action<object> Done;

        public string BusyText { get; set; }

        protected override async void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Func<object> run = Run;
            if (run == null)
                return;

            string text = Text;
            Enabled = false;
            if (BusyText != null)
                Text = BusyText;
            object result = null;
            try
            {
                result = await Task.Run(run);
            }
            catch (Exception ex)
            {
                Message.Show(ex);
            }
            finally
            {
                Text = text;
                Enabled = true;
            }
            Done?.Invoke(result);
        }
    }
}
