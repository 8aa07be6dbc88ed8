/*
 * Modal password prompt whose OK button is enabled only while the password box holds text. The
 * entered text is read through Password.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Cli
{
	public partial class PwDialog : Form
	{
		public PwDialog()
		{
			InitializeComponent();
			Icon = Branding.NorretraGraphics.SelvaVex.Director.Icon;
			_btOk.Enabled = false;
			_tbPassword.TextChanged += (sender, e) => _btOk.Enabled = 0 < _tbPassword.Text.Length;
		}

		public string Label {
			get => _lblPw.Text;
			set => _lblPw.Text = value ?? String.Empty;
		}
		public string Password => _tbPassword.Text;
	}
}
