/*
 * Shows secret names in a read-only grid and creates, updates or deletes secrets through the
 * Master proxy. The asynchronous refresh button loads the secret list on panel load and after each
 * successful change, then rebinds the grid with the result. Add and Modify first fetch the current
 * secret list so the SecretDialog can reject a name already in use, then send the dialog's Secret
 * to the server.
 */
namespace SelvaVex.Director.Client.Admin
{
	using SelvaVex.Director.Client.CustomControls;
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Message = SelvaVex.Director.Client.CustomControls.Message;
	
	/// <summary>
	/// GUI to handle secrets.
	/// </summary>
	partial class SecretPanel: AdminPanelBase
	{
		/// <summary>
		/// Create panel.
		/// </summary>
		public SecretPanel()
		{
			this.InitializeComponent();

			// Events and stuff.
			_btRefresh.Run = () => this.Master.Secret_List().ToList();
			// Run materialises the list with ToList, so Done rebinds a complete list rather than a
			// lazy query.
			_btRefresh.Done = r => { _bs.Rebind(r); };
			_btRefresh.Text = "Refresh";
			_btAdd.Click += _BtAdd_Click;
			_btModify.Click += _BtModify_Click;
			_btDelete.Click += _BtDelete_Click;
			this.Load += (sender, e) => _btRefresh.PerformClick();
			_dgv.SelectionChanged += _Dgv_SelectionChanged;

		} // SecretPanel

		private void _BtModify_Click(object sender, EventArgs e)
		{
			if( 0 < _dgv.SelectedRows.Count )
			{
				var secret = _dgv.SelectedRows[0].DataBoundItem as Secret;
				if( secret != null )
				{
					try
					{
						// The dialog keeps the edited secret's Id for the update and skips that Id
						// in its duplicate-name check.
						using( var dialog = new SecretDialog(existing: this.Master.Secret_List(), secret: secret) )
						{
							if( DialogResult.OK == dialog.ShowDialog() )
							{
								this.Master.Secret_Update(dialog.Secret);

								// Update list.
								_btRefresh.PerformClick();
							}
						}
					}
					catch( Exception exc )
					{
						Message.Show(exc);
					}
				}
			}
		} // _BtModify_Click

		private void _BtDelete_Click(object sender, EventArgs e)
		{
			if( 0 < _dgv.SelectedRows.Count )
			{
				var secret = _dgv.SelectedRows[0].DataBoundItem as Secret;
				if( secret != null )
				{
					// Nothing is sent unless the user confirms; the server call uses only the Id.
					if( Confirmation.Ask("Delete " + secret.Name + "?") )
					{
						try
						{
							this.Master.Secret_Delete(secret.Id);

							// Update list.
							_btRefresh.PerformClick();
						}
						catch( Exception exc )
						{
							Message.Show(exc);
						}
					}
				}
			}
		} // _BtDelete_Click

		private void _BtAdd_Click(object sender, EventArgs e)
		{
			try
			{
				using( var dialog = new SecretDialog(existing: this.Master.Secret_List()) )
				{
					if( DialogResult.OK == dialog.ShowDialog() )
					{
						var secret = dialog.Secret;
						// A new secret goes out with its Id left at zero, the int default the
						// dialog sets when no secret was given.
						this.Master.Secret_Create(secret);

						// Update list.
						_btRefresh.PerformClick();
					}
				}
			}
			catch( Exception exc )
			{
				// Any failure, including the list fetch, is shown and skips the refresh.
				Message.Show(exc);
			}
		} // _BtAdd_Click

		private void _Dgv_SelectionChanged(object sender, EventArgs e)
		{
			var hasSelectedRow = (0 < _dgv.SelectedRows.Count);
			// Modify and Delete stay disabled while no row is selected.
			_btModify.Enabled = _btDelete.Enabled = hasSelectedRow;
		} // _Dgv_SelectionChanged
	} // SecretPanel
} // SelvaVex.Director.Client.Admin
