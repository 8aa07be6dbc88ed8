/*
 * Makes the digits-only text box available in the Options namespace, adding nothing.
 */
namespace SelvaVex.Director.Client.CustomControls.Options
{
    class NumericTextBox : CustomControls.NumericTextBox
    {
    }
}
