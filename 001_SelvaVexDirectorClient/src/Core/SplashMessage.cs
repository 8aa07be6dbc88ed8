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
			// Moves focus to the next control, the Continue button, so the read-only text stays
			// unselected.
			_textBoxMessage.SelectNextControl(_textBoxMessage, true, true, false, false);
		}

		/// <summary>
		/// Modal and blocking; the form is disposed once dismissed.
		/// </summary>
		public static void Display(string message)
		{
			using (SplashMessage ownerInfo = new SplashMessage(message))
			{
				ownerInfo.ShowDialog();
			}
		}
	}
}
