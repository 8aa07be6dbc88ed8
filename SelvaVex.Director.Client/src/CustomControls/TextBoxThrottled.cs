/*
 * Raises TextChangedThrottled once typing pauses: each TextChanged waits Delay milliseconds and
 * fires only if the text length then matches the length when the wait began.
 */
using System;
using System.Threading.Tasks;

namespace SelvaVex.Director.Client.CustomControls
{
    class TextBoxThrottled : ThreadsafeTextBox
    {
        public int Delay;

        public TextBoxThrottled() : base()
        {
            Delay = 700;

            this.TextChanged += new EventHandler(async (sender, e) =>
            {
                if (TextChangedThrottled != null)
                {
                    // Typing "a" then "b" inside Delay: the first wait ends at length 2, not 1,
                    // and skips; the second matches and fires.
                    int StartLength = this.Text.Length;
                    await Task.Delay(Delay);

                    if (StartLength == this.Text.Length)
                    {
                        TextChangedThrottled(this, EventArgs.Empty);
                    }
                }
            });
        }

        public event EventHandler TextChangedThrottled;
    }
}
