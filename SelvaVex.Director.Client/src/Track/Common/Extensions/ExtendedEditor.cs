/*
 * Modal multiline text dialog whose OK and Cancel buttons set its result. On Load the caret moves
 * to the start, so any assigned text is not left selected.
 */
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.Extensions
{
	public partial class ExtendedEditor : Form
	{
		public ExtendedEditor()
		{
			InitializeComponent();
			Load += (sender, e) => { _tbValue.SelectionStart = 0; _tbValue.SelectionLength = 0; };
		}

		public int MaxLength
		{
			get { return _tbValue.MaxLength; }
			set { _tbValue.MaxLength = value; }
		}

		public string Value
		{
			get { return _tbValue.Text; }
			set { _tbValue.Text = value ?? string.Empty; }
		}
	}
}
