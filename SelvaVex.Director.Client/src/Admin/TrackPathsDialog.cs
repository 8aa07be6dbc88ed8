/*
 * Binds a track's folder table to a grid so each folder's path can be edited in place, and fills a
 * root-folder box with a suggestion. When no default track path is given, the suggestion is the
 * longest character prefix shared by the existing non-empty paths. Set Defaults writes the root
 * joined with each row's DefaultPath into every row. Ok stays disabled until a cell value changes
 * or defaults are applied. Set Defaults is re-enabled on root edits only for non-empty text free
 * of invalid path characters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.MasterProxy;
using SelvaVex.Branding;
namespace SelvaVex.Director.Client.Admin
{
	/// <summary>
	/// Edits a track's folder paths as the execution server sees them, and suggests a shared root
	/// folder that default subfolders can be placed under.
	/// </summary>
	public class TrackPathsDialog : Form
	{
		/// <summary>
		/// The same table the grid is bound to, so grid edits and Set Defaults both change the
		/// caller's rows directly.
		/// </summary>
		private TrackModifyDataSet.FolderDataTable _folders;

		private IContainer components;

		private Button _btCancel;

		private DataGridView _dgvPaths;

		private Button _btOk;

		private Panel _pnlHost;

		private Button _btDefaults;

		private BindingSource _bsPaths;

		private DataGridViewTextBoxColumn _columnLabel;

		private DataGridViewTextBoxColumn _columnPath;

		private DataGridViewTextBoxColumn _columnHint;

		private Label label1;

		private TextBox _tbRoot;

		/// <summary>
		/// Computed once and shared by every dialog instance. It is used to reject root text that
		/// cannot form a path.
		/// </summary>
		private static char[] _invalidChars = Path.GetInvalidPathChars();

		public TrackPathsDialog()
		{
			InitializeComponent();
			Icon = NorretraGraphics.SelvaVex.Director.Icon;
			// Both buttons start disabled; the internal constructor's handlers and suggestion
			// logic decide when they turn on.
			_btOk.Enabled = false;
			_btDefaults.Enabled = false;
			// The read-only Id column keeps a control-coloured background even when selected, so
			// it does not look editable.
			_dgvPaths.Columns[0].DefaultCellStyle = new DataGridViewCellStyle(_dgvPaths.Columns[0].DefaultCellStyle)
			{
				BackColor = SystemColors.Control,
				SelectionBackColor = SystemColors.Control,
				SelectionForeColor = SystemColors.ControlText
			};
			_dgvPaths.CellToolTipTextNeeded += delegate(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
			{
				// A row index of -1 is the header row. The tooltip text comes from the hidden Hint
				// column.
				if (-1 < e.RowIndex && e.ColumnIndex == _columnLabel.Index)
				{
					e.ToolTipText = (_dgvPaths[_columnHint.Index, e.RowIndex].Value as string);
				}
			};
			_btDefaults.Click += _BtDefaults_Click;
		}

		internal TrackPathsDialog(string defaultTrackPath, TrackModifyDataSet.FolderDataTable folders)
			: this()
		{
			_folders = folders;
			_bsPaths.DataSource = folders;
			_dgvPaths.ClearSelection();
			// Committing as soon as the cell turns dirty raises CellValueChanged straight away, so
			// Ok is enabled without leaving the cell.
			_dgvPaths.CurrentCellDirtyStateChanged += delegate(object sender, EventArgs e)
			{
				_dgvPaths.CommitEdit(DataGridViewDataErrorContexts.Commit);
			};
			_dgvPaths.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
			{
				_btOk.Enabled = true;
			};
			if (string.IsNullOrEmpty(defaultTrackPath))
			{
				// Null paths count as length 0. Max throws on an empty sequence, so the folders
				// table must hold at least one row.
				var pathLengths = (from r in folders
					select new { Length = r.IsPathNull() ? 0 : r.Path.Length, r.Path }).ToList();
				int maxLength = pathLengths.Max(f => f.Length);
				// The first path with the maximum length is used. If every path is null or empty,
				// this is null or empty and no root is suggested.
				string longestPath = pathLengths.FirstOrDefault(f => f.Length == maxLength)?.Path;
				if (0 < (longestPath ?? string.Empty).Length)
				{
					string root = string.Empty;
					// This builds the longest character prefix shared by all non-empty paths. For
					// example, D:\Jobs\In and D:\Jobs\Out give D:\Jobs\.
					foreach (char c in longestPath)
					{
						string test = root + c;
						if (pathLengths.Any(f => 0 < f.Length && !f.Path.StartsWith(test)))
						{
							break;
						}
						// The prefix grows one character at a time, not one folder at a time, so
						// D:\Data1 and D:\Data2 give D:\Data.
						root = test;
					}
					// Trailing backslashes are trimmed, so D:\Jobs\ is shown as D:\Jobs; a share path
					// keeps its leading \\.
					_tbRoot.Text = root.TrimEnd('\\');
				}
				// Set Defaults is offered only when a root was found and at least one folder still
				// has no path.
				if (0 < _tbRoot.Text.Length && pathLengths.Any(f => f.Length == 0))
				{
					_btDefaults.Enabled = true;
				}
			}
			else
			{
				// A supplied default path is shown as is. Set Defaults stays disabled until the
				// root text is edited.
				_tbRoot.Text = defaultTrackPath;
			}
			// This is hooked only after the initial Text is set, so the state chosen above is not
			// overwritten.
			_tbRoot.TextChanged += delegate(object sender, EventArgs e)
			{
				// IndexOfAny returns -1 when no invalid character is present, so the test is true
				// only for text with no invalid character.
				_btDefaults.Enabled = (0 < _tbRoot.Text.Length && 0 > _tbRoot.Text.IndexOfAny(_invalidChars));
			};
		}

		/// <summary>
		/// Every row is overwritten, including rows that already have a path.
		/// </summary>
		private void _BtDefaults_Click(object sender, EventArgs e)
		{
			foreach (TrackModifyDataSet.FolderRow folder in _folders)
			{
				// With root D:\Jobs and a DefaultPath of In this gives D:\Jobs\In. If DefaultPath
				// is itself rooted, Path.Combine returns DefaultPath unchanged.
				folder.Path = Path.Combine(_tbRoot.Text, folder.DefaultPath);
			}
			// Ok is enabled here directly, so it does not depend on the row edits raising grid
			// events.
			_btOk.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the bound folder table belongs to the
			// caller.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._btCancel = new System.Windows.Forms.Button();
			this._dgvPaths = new System.Windows.Forms.DataGridView();
			this._columnLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._columnPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._columnHint = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._bsPaths = new System.Windows.Forms.BindingSource(this.components);
			this._btOk = new System.Windows.Forms.Button();
			this._pnlHost = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this._tbRoot = new System.Windows.Forms.TextBox();
			this._btDefaults = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._dgvPaths)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._bsPaths)).BeginInit();
			this._pnlHost.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btCancel
			// 
			this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.Location = new System.Drawing.Point(930, 533);
			this._btCancel.Margin = new System.Windows.Forms.Padding(6);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(150, 44);
			this._btCancel.TabIndex = 43;
			this._btCancel.Text = "Cancel";
			this._btCancel.UseVisualStyleBackColor = true;
			// 
			// _dgvPaths
			// 
			this._dgvPaths.AllowUserToAddRows = false;
			this._dgvPaths.AllowUserToDeleteRows = false;
			this._dgvPaths.AllowUserToOrderColumns = true;
			this._dgvPaths.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._dgvPaths.AutoGenerateColumns = false;
			this._dgvPaths.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._dgvPaths.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnLabel,
            this._columnPath,
            this._columnHint});
			this._dgvPaths.DataSource = this._bsPaths;
			this._dgvPaths.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this._dgvPaths.Location = new System.Drawing.Point(12, 12);
			this._dgvPaths.Name = "_dgvPaths";
			this._dgvPaths.RowHeadersVisible = false;
			this._dgvPaths.Size = new System.Drawing.Size(1068, 509);
			this._dgvPaths.TabIndex = 0;
			// 
			// _columnLabel
			// 
			this._columnLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this._columnLabel.DataPropertyName = "Label";
			this._columnLabel.HeaderText = "Id";
			this._columnLabel.Name = "_columnLabel";
			this._columnLabel.ReadOnly = true;
			this._columnLabel.Width = 74;
			// 
			// _columnPath
			// 
			this._columnPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._columnPath.DataPropertyName = "Path";
			this._columnPath.HeaderText = "Path";
			this._columnPath.Name = "_columnPath";
			// 
			// _columnHint
			// 
			this._columnHint.DataPropertyName = "Hint";
			this._columnHint.HeaderText = "Hint";
			this._columnHint.Name = "_columnHint";
			this._columnHint.Visible = false;
			// 
			// _bsPaths
			// 
			this._bsPaths.DataSource = new SelvaVex.Director.Client.Model.MasterProxy.TrackModifyDataSet().Folder;
			// 
			// _btOk
			// 
			this._btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btOk.Location = new System.Drawing.Point(768, 533);
			this._btOk.Margin = new System.Windows.Forms.Padding(6);
			this._btOk.Name = "_btOk";
			this._btOk.Size = new System.Drawing.Size(150, 44);
			this._btOk.TabIndex = 44;
			this._btOk.Text = "Ok";
			this._btOk.UseVisualStyleBackColor = true;
			// 
			// _pnlHost
			// 
			this._pnlHost.Controls.Add(this.label1);
			this._pnlHost.Controls.Add(this._tbRoot);
			this._pnlHost.Controls.Add(this._btDefaults);
			this._pnlHost.Controls.Add(this._dgvPaths);
			this._pnlHost.Controls.Add(this._btOk);
			this._pnlHost.Controls.Add(this._btCancel);
			this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlHost.Location = new System.Drawing.Point(0, 0);
			this._pnlHost.Name = "_pnlHost";
			this._pnlHost.Size = new System.Drawing.Size(1092, 588);
			this._pnlHost.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 542);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(117, 25);
			this.label1.TabIndex = 47;
			this.label1.Text = "Root folder";
			// 
			// _tbRoot
			// 
			this._tbRoot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._tbRoot.Location = new System.Drawing.Point(135, 538);
			this._tbRoot.Name = "_tbRoot";
			this._tbRoot.Size = new System.Drawing.Size(413, 31);
			this._tbRoot.TabIndex = 46;
			// 
			// _btDefaults
			// 
			this._btDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btDefaults.Location = new System.Drawing.Point(557, 533);
			this._btDefaults.Margin = new System.Windows.Forms.Padding(6);
			this._btDefaults.Name = "_btDefaults";
			this._btDefaults.Size = new System.Drawing.Size(150, 44);
			this._btDefaults.TabIndex = 45;
			this._btDefaults.Text = "Set Defaults";
			this._btDefaults.UseVisualStyleBackColor = true;
			// 
			// TrackPathsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1092, 588);
			this.Controls.Add(this._pnlHost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(6);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TrackPathsDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Paths (as seen from Execution Server)";
			((System.ComponentModel.ISupportInitialize)(this._dgvPaths)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._bsPaths)).EndInit();
			this._pnlHost.ResumeLayout(false);
			this._pnlHost.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
