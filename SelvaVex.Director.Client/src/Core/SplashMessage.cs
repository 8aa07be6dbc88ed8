using System.Windows.Forms;

namespace SelvaVex.Director.Client.Core
{
	public partial class SplashMessage : Form
	{
		public SplashMessage()
		{
			InitializeComponent();
		}

		private SplashMessage(string message)
			: this()
		{
			_textBoxMessage.Text = message;
			_textBoxMessage.Select(0, 0); //don't select text in message
			// Focus goes to the Continue button, so the read-only text stays unselected. Set as the
			// active control, as nothing can be selected before the form is shown.
			ActiveControl = _buttonOk;
		}

		/// <summary>
		/// Modal and blocking; the form is disposed once dismissed.
		/// </summary>
		public static void Display(string message)
		{
			using (SplashMessage splashMessage = new SplashMessage(message))
			{
				splashMessage.ShowDialog();
			}
		}
	}
}
