namespace SelvaVex.Director.Client.Admin
{
	using SelvaVex.Director;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	
	public partial class SecretDialog: Form
	{
		private readonly IEnumerable<Secret> _existing;

		private readonly Secret _secret;

		/// <summary>
		/// Create new secret dialog.
		/// </summary>
		public SecretDialog()
		{
			this.InitializeComponent();

			this.Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;

			var pswdChar = '\u2022';
			_tbValue.PasswordChar = pswdChar;
			_cbShowPassword.CheckedChanged += (_, __) => _tbValue.PasswordChar = _cbShowPassword.Checked ? '\0' : pswdChar;

			_btOk.Enabled = false; // not before we have a secret name and a value
			_lblMsg.Visible = false;
		} // SecretDialog

		/// <summary>
		/// Create secret dialog.
		/// </summary>
		/// <param name="existing">List of existing secrets.</param>
		/// <param name="secret">If not null, edit given secret instead of create one.</param>
		internal SecretDialog(IEnumerable<Secret> existing, Secret secret = null):
			this()
		{
			// Copied once, so the name check runs against the list as it was when the dialog
			// opened.
			_existing = existing.ToList();

			if( secret != null )
			{
				_secret = secret;
				_tbName.Text = secret.Name;
				_tbValue.Text = secret.Value;
			}

			// Attached after the fields are filled, so an edited secret keeps OK disabled until
			// something changes.
			_tbName.TextChanged += _SomethingChanged;
			_tbValue.TextChanged += _SomethingChanged;

			// Select first focus.
			this.ActiveControl = secret == null ? _tbName : _tbValue;
		} // SecretDialog

		internal Secret Secret
		{
			get {
				return new Secret{
					Id = _secret?.Id ?? default(int),
					Name = _tbName.Text,
					Value = _tbValue.Text,
				}; } // get
		} // Secret

		private void _SomethingChanged(object sender, System.EventArgs e)
		{
			// Names compare case-insensitively, and the edited secret is skipped by Id. In create
			// mode no Id matches, so "db" is blocked when "DB" exists.
			var enable = (0 < _tbName.Text.Length && 0 < _tbValue.Text.Length);

			// Do secret name check.
			if( 0 < _tbName.Text.Length && _existing.Any(x =>
				string.Equals(x.Name, _tbName.Text, System.StringComparison.OrdinalIgnoreCase) && x.Id != _secret?.Id
			) )
			{
				_lblMsg.Visible = true;
				enable = false;
			}
			else
			{
				_lblMsg.Visible = false;
			}

			// Do edit check.
			if( enable && _secret != null )
			{
				// Here name and value compare case-sensitively, so renaming "db" to "DB" counts as
				// a change.
				enable = !string.Equals(_secret.Name, _tbName.Text) || !string.Equals(_secret.Value, _tbValue.Text);
			}
			_btOk.Enabled = enable;
		} // _SomethingChanged
	} // SecretDialog
} // SelvaVex.Director.Client.Admin
