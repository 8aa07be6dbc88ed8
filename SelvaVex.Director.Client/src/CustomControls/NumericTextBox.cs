/*
 * Filters typed characters down to digits and control keys and reads the text as an int on demand.
 * HasValue, Value and GetValueOrDefault all parse Text afresh on each call.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// A text box that takes digits only.
    /// </summary>
    class NumericTextBox : TextBoxThrottled
    {
        public bool HasValue
        {
            // False for empty text and for digits beyond the int range, for example "3000000000".
            get { int value; return int.TryParse(Text, out value); }
        }

        public int Value
        {
            // Throws when HasValue is false, so check it first or use GetValueOrDefault.
            get { return int.Parse(Text); }
        }

        public int GetValueOrDefault(int dflt = 0)
        {
            return HasValue ? Value : dflt;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass; setting Handled drops every other
            // non-digit before it reaches the text.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }
    }
}
