/*
 * Binds a read-only, single-select grid to whatever the controller returns and keeps the Modify
 * button in step with the selection and the permission. Modify opens AlterOption for the selected
 * row; an OK with a new value is passed to the controller's Update and the whole grid is reloaded.
 * Load has to be called with a controller before Modify can be used, and errors from loading or
 * updating are shown in a message box instead of being thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls.Options {
	/// <summary>
	/// Lists the options its controller gives and edits the selected one with AlterOption. Modify is
	/// enabled for rows the controller allows, while the modify permission is set (it is by default).
	/// </summary>
	public class OptionsPanel<T> : UserControl where T : DataRow {
		private readonly DataGridView _dgv;
		private readonly Button _btModify;
		private IOptionController<T> _controller;
		private bool _modifyPermission = true;

		public OptionsPanel() {
			_dgv = new DataGridView {
				Dock = DockStyle.Fill,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				MultiSelect = false,
				RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
			};
			_btModify = new Button { Text = "Modify...", Dock = DockStyle.Bottom, Enabled = false };
			Controls.Add(_dgv);
			Controls.Add(_btModify);
			// Every selection change re-evaluates the button, including the changes caused by
			// rebinding in _Refresh.
			_dgv.SelectionChanged += (sender, e) => _EnableModify();
			_btModify.Click += _BtModify_Click;
		}

		/// <summary>
		/// new hides the inherited Load member of UserControl, so this method is called only
		/// through this class's type.
		/// </summary>
		public new void Load(IOptionController<T> controller) {
			_controller = controller;
			// A failed load is shown to the user and leaves the grid with its previous binding.
			try {
				_Refresh();
			}
			catch (Exception ex) {
				Message.Show(ex);
			}
		}

		public void SetModifyPermission(bool modify) {
			_modifyPermission = modify;
			_EnableModify();
		}

		private T _SelectedRow {
			// Null when there is no current row or the bound item is not a DataRowView whose row
			// is a T.
			get { return (_dgv.CurrentRow?.DataBoundItem as DataRowView)?.Row as T; }
		}

		private void _EnableModify() {
			T row = _SelectedRow;
			// The && chain stops before the controller is called when permission is off or no row
			// is selected.
			_btModify.Enabled = _modifyPermission && row != null && _controller.EnableModify(row);
		}

		private void _Refresh() {
			object data = _controller.GetDataSource();
			DataSet ds = data as DataSet;
			// A DataSet shows only its first table; any other source is bound as it is.
			_dgv.DataSource = ds != null ? ds.Tables[0] : data;
			_EnableModify();
		}

		private void _BtModify_Click(object sender, EventArgs e) {
			T row = _SelectedRow;
			if (row == null)
				return;
			try {
				using (var dialog = new AlterOption(_controller.Mode, _controller.GetSelectedRow(row))) {
					// A null NewValue after OK counts as no change, so neither Update nor the
					// reload runs.
					if (dialog.ShowDialog(this) == DialogResult.OK && dialog.NewValue != null) {
						_controller.Update(dialog.OptionName, dialog.NewValue);
						_Refresh();
					}
				}
			}
			catch (Exception ex) {
				Message.Show(ex);
			}
		}
	}
}
