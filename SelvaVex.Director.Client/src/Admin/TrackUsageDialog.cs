/*
 * Loads the first TrackUsage row of a data set into radio buttons, a project list, a usage text
 * box, a publish box and an expiry picker, and writes the choices back into that row when Ok is
 * clicked. The constructor sets initial control states before hooking the change handlers, so
 * loading stored values does not count as an edit. _RbUsageChanged enables the in-use controls
 * only while In Use is checked. _SomethingChanged enables Ok, and the Ok click handler copies the
 * values into the row; saving the row is left to the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.MasterProxy;
using SelvaVex.Branding;
namespace SelvaVex.Director.Client.Admin
{
	/// <summary>
	/// Marks a track vacant or in use by a project, and writes the choice back to the first
	/// TrackUsage row on Ok.
	/// </summary>
	public class TrackUsageDialog : Form
	{
		/// <summary>
		/// Held so the Ok handler can write into the same first TrackUsage row the constructor
		/// read.
		/// </summary>
		private TrackUsageModifyDataSet _ds;

		private IContainer components;

		private Panel _pnlHost;

		private Button _btOk;

		private Button _btCancel;

		private TextBox _tbUsage;

		private ComboBox _cbProject;

		private Label label1;

		private RadioButton _rbUsed;

		private RadioButton _rbUnused;

		private Panel _pnlExpiry;

		private RadioButton _rbNoExpiry;

		private RadioButton _rbExpiry;

		private Label label3;

		private Panel _pnlUsage;

		private Label label2;

		private DateTimePicker _dtpExpiry;

		private CheckBox _cbPublish;

		private Label label4;

		private Label label8;

		public TrackUsageDialog()
		{
			InitializeComponent();
			Icon = NorretraGraphics.SelvaVex.Director.Icon;
			_btOk.Enabled = false;
			// The button's DialogResult closes the form after this handler runs, so the row is
			// updated before ShowDialog returns OK.
			_btOk.Click += _BtOk_Click;
		}

		internal TrackUsageDialog(TrackUsageModifyDataSet ds)
			: this()
		{
			_ds = ds;
			_cbProject.ValueMember = "Value";
			_cbProject.DisplayMember = "Display";
			// Each item carries the ProjectID as Value, so SelectedValue yields a Guid that the Ok
			// handler casts directly.
			_cbProject.DataSource = (from p in ds.Projects
				select new { Value = p.ProjectID, Display = p.ProjectName }).ToList();
			// No project is preselected, so SelectedValue stays null until one is chosen.
			_cbProject.SelectedIndex = -1;
			// This is hooked before the initial Checked values are set, so choosing Vacant
			// disables the in-use controls right away.
			_rbUnused.CheckedChanged += _RbUsageChanged;
			// Only the first row is read or written, so the data set must contain at least one
			// row.
			TrackUsageModifyDataSet.TrackUsageRow row = ds.TrackUsage[0];
			// A null usage ID means the track is vacant, and no expiry is shown.
			if (row.IsTrackUsageIDNull())
			{
				_rbUnused.Checked = true;
				_rbNoExpiry.Checked = true;
			}
			else
			{
				// Checking In Use unchecks Vacant in the same panel, which raises CheckedChanged
				// and runs _RbUsageChanged to enable the in-use controls.
				_rbUsed.Checked = true;
				// A track linked by archiving must stay in use with its project. If both links are
				// set, the "archive for" text wins.
				if (!row.IsArchiveForNull() || !row.IsArchiveToNull())
				{
					_rbUnused.Enabled = false;
					_cbProject.Enabled = false;
					_rbUsed.Text = _rbUsed.Text + ((!row.IsArchiveForNull()) ? " (Track is archive for " + row.ArchiveFor + ")" : (" (Track is archiving to " + row.ArchiveTo + ")"));
				}
				if (!row.IsProjectIDNull())
				{
					_cbProject.SelectedValue = row.ProjectID;
				}
				if (!row.IsDescriptionNull())
				{
					_tbUsage.Text = row.Description;
				}
				if (!row.IsPublishNull())
				{
					_cbPublish.Checked = row.Publish;
				}
				if (row.IsExpireDateOnWebNull())
				{
					_rbNoExpiry.Checked = true;
					_dtpExpiry.Enabled = false;
				}
				else
				{
					_rbExpiry.Checked = true;
					// The picker is enabled here because _RbUsageChanged already ran with In Use
					// and this expiry choice checked.
					_dtpExpiry.Value = row.ExpireDateOnWeb;
				}
			}
			// Keeps the date picker in step with the expiry choice after loading.
			_rbExpiry.CheckedChanged += delegate(object sender, EventArgs e)
			{
				_dtpExpiry.Enabled = _rbExpiry.Checked;
			};
			// These are hooked last, so loading the stored values does not enable Ok.
			_rbUnused.CheckedChanged += _SomethingChanged;
			_tbUsage.TextChanged += _SomethingChanged;
			_cbPublish.CheckedChanged += _SomethingChanged;
			_cbProject.SelectedValueChanged += _SomethingChanged;
			_dtpExpiry.ValueChanged += _SomethingChanged;
			_rbExpiry.CheckedChanged += _SomethingChanged;
		}

		/// <summary>
		/// This runs on both checking and unchecking Vacant, so one handler covers switches in
		/// either direction.
		/// </summary>
		private void _RbUsageChanged(object sender, EventArgs e)
		{
			bool used = _rbUsed.Checked;
			_rbExpiry.Enabled = used;
			_rbNoExpiry.Enabled = used;
			_cbPublish.Enabled = used;
			_cbProject.Enabled = used;
			_tbUsage.Enabled = used;
			// The date is editable only when the track is in use and a dated expiry is chosen.
			_dtpExpiry.Enabled = (used && _rbExpiry.Checked);
		}

		private void _BtOk_Click(object sender, EventArgs e)
		{
			TrackUsageModifyDataSet.TrackUsageRow row = _ds.TrackUsage[0];
			if (_rbUnused.Checked)
			{
				row.SetTrackUsageIDNull();
				row.SetProjectIDNull();
				// Vacant clears only the usage ID and the project. Description, publish and expiry
				// keep their earlier values.
				return;
			}
			// This cast relies on _SomethingChanged enabling Ok only once a project is selected.
			row.ProjectID = (Guid)_cbProject.SelectedValue;
			row.Description = _tbUsage.Text;
			row.Publish = _cbPublish.Checked;
			// None clears the stored date; otherwise the picker's value, including its time part,
			// is stored.
			if (_rbNoExpiry.Checked)
			{
				row.SetExpireDateOnWebNull();
			}
			else
			{
				row.ExpireDateOnWeb = _dtpExpiry.Value;
			}
		}

		private void _SomethingChanged(object sender, EventArgs e)
		{
			// Choosing Vacant is always valid, whatever the other fields hold.
			if (_rbUnused.Checked)
			{
				_btOk.Enabled = true;
			}
			else
			{
				// In use requires usage text and a project, which matches the red asterisks.
				_btOk.Enabled = (0 < _tbUsage.Text.Length && _cbProject.SelectedValue != null);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed; the data set belongs to the caller.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._pnlHost = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this._cbPublish = new System.Windows.Forms.CheckBox();
			this._pnlExpiry = new System.Windows.Forms.Panel();
			this._dtpExpiry = new System.Windows.Forms.DateTimePicker();
			this._rbNoExpiry = new System.Windows.Forms.RadioButton();
			this._rbExpiry = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this._pnlUsage = new System.Windows.Forms.Panel();
			this._rbUnused = new System.Windows.Forms.RadioButton();
			this._rbUsed = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this._cbProject = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this._btOk = new System.Windows.Forms.Button();
			this._tbUsage = new System.Windows.Forms.TextBox();
			this._btCancel = new System.Windows.Forms.Button();
			this._pnlHost.SuspendLayout();
			this._pnlExpiry.SuspendLayout();
			this._pnlUsage.SuspendLayout();
			this.SuspendLayout();
			// 
			// _pnlHost
			// 
			this._pnlHost.Controls.Add(this.label4);
			this._pnlHost.Controls.Add(this.label8);
			this._pnlHost.Controls.Add(this._cbPublish);
			this._pnlHost.Controls.Add(this._pnlExpiry);
			this._pnlHost.Controls.Add(this.label3);
			this._pnlHost.Controls.Add(this._pnlUsage);
			this._pnlHost.Controls.Add(this.label2);
			this._pnlHost.Controls.Add(this._cbProject);
			this._pnlHost.Controls.Add(this.label1);
			this._pnlHost.Controls.Add(this._btOk);
			this._pnlHost.Controls.Add(this._tbUsage);
			this._pnlHost.Controls.Add(this._btCancel);
			this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlHost.Location = new System.Drawing.Point(0, 0);
			this._pnlHost.Margin = new System.Windows.Forms.Padding(2);
			this._pnlHost.Name = "_pnlHost";
			this._pnlHost.Size = new System.Drawing.Size(694, 364);
			this._pnlHost.TabIndex = 0;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(453, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(20, 25);
			this.label4.TabIndex = 34;
			this.label4.Text = "*";
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.AutoSize = true;
			this.label8.ForeColor = System.Drawing.Color.Red;
			this.label8.Location = new System.Drawing.Point(538, 175);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(20, 25);
			this.label8.TabIndex = 33;
			this.label8.Text = "*";
			// 
			// _cbPublish
			// 
			this._cbPublish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._cbPublish.AutoSize = true;
			this._cbPublish.Location = new System.Drawing.Point(566, 171);
			this._cbPublish.Name = "_cbPublish";
			this._cbPublish.Size = new System.Drawing.Size(115, 29);
			this._cbPublish.TabIndex = 27;
			this._cbPublish.Text = "Publish";
			this._cbPublish.UseVisualStyleBackColor = true;
			// 
			// _pnlExpiry
			// 
			this._pnlExpiry.Controls.Add(this._dtpExpiry);
			this._pnlExpiry.Controls.Add(this._rbNoExpiry);
			this._pnlExpiry.Controls.Add(this._rbExpiry);
			this._pnlExpiry.Location = new System.Drawing.Point(174, 216);
			this._pnlExpiry.Name = "_pnlExpiry";
			this._pnlExpiry.Size = new System.Drawing.Size(352, 50);
			this._pnlExpiry.TabIndex = 26;
			// 
			// _dtpExpiry
			// 
			this._dtpExpiry.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this._dtpExpiry.Location = new System.Drawing.Point(163, 11);
			this._dtpExpiry.Name = "_dtpExpiry";
			this._dtpExpiry.Size = new System.Drawing.Size(179, 31);
			this._dtpExpiry.TabIndex = 23;
			// 
			// _rbNoExpiry
			// 
			this._rbNoExpiry.AutoSize = true;
			this._rbNoExpiry.Location = new System.Drawing.Point(9, 12);
			this._rbNoExpiry.Name = "_rbNoExpiry";
			this._rbNoExpiry.Size = new System.Drawing.Size(94, 29);
			this._rbNoExpiry.TabIndex = 21;
			this._rbNoExpiry.TabStop = true;
			this._rbNoExpiry.Text = "None";
			this._rbNoExpiry.UseVisualStyleBackColor = true;
			// 
			// _rbExpiry
			// 
			this._rbExpiry.AutoSize = true;
			this._rbExpiry.Location = new System.Drawing.Point(125, 13);
			this._rbExpiry.Name = "_rbExpiry";
			this._rbExpiry.Size = new System.Drawing.Size(27, 26);
			this._rbExpiry.TabIndex = 22;
			this._rbExpiry.TabStop = true;
			this._rbExpiry.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 229);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(151, 25);
			this.label3.TabIndex = 26;
			this.label3.Text = "Tracker Expiry";
			// 
			// _pnlUsage
			// 
			this._pnlUsage.Controls.Add(this._rbUnused);
			this._pnlUsage.Controls.Add(this._rbUsed);
			this._pnlUsage.Location = new System.Drawing.Point(3, 3);
			this._pnlUsage.Name = "_pnlUsage";
			this._pnlUsage.Size = new System.Drawing.Size(691, 92);
			this._pnlUsage.TabIndex = 25;
			// 
			// _rbUnused
			// 
			this._rbUnused.AutoSize = true;
			this._rbUnused.Location = new System.Drawing.Point(9, 9);
			this._rbUnused.Name = "_rbUnused";
			this._rbUnused.Size = new System.Drawing.Size(110, 29);
			this._rbUnused.TabIndex = 21;
			this._rbUnused.TabStop = true;
			this._rbUnused.Text = "Vacant";
			this._rbUnused.UseVisualStyleBackColor = true;
			// 
			// _rbUsed
			// 
			this._rbUsed.AutoSize = true;
			this._rbUsed.Location = new System.Drawing.Point(9, 60);
			this._rbUsed.Name = "_rbUsed";
			this._rbUsed.Size = new System.Drawing.Size(104, 29);
			this._rbUsed.TabIndex = 22;
			this._rbUsed.TabStop = true;
			this._rbUsed.Text = "In Use";
			this._rbUsed.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 115);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 25);
			this.label2.TabIndex = 24;
			this.label2.Text = "Project";
			// 
			// _cbProject
			// 
			this._cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cbProject.FormattingEnabled = true;
			this._cbProject.Location = new System.Drawing.Point(97, 112);
			this._cbProject.Name = "_cbProject";
			this._cbProject.Size = new System.Drawing.Size(351, 33);
			this._cbProject.TabIndex = 19;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 172);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 25);
			this.label1.TabIndex = 20;
			this.label1.Text = "Usage";
			// 
			// _btOk
			// 
			this._btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btOk.Location = new System.Drawing.Point(358, 296);
			this._btOk.Margin = new System.Windows.Forms.Padding(6);
			this._btOk.Name = "_btOk";
			this._btOk.Size = new System.Drawing.Size(150, 44);
			this._btOk.TabIndex = 10;
			this._btOk.Text = "Ok";
			this._btOk.UseVisualStyleBackColor = true;
			// 
			// _tbUsage
			// 
			this._tbUsage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tbUsage.Location = new System.Drawing.Point(95, 169);
			this._tbUsage.Margin = new System.Windows.Forms.Padding(6);
			this._tbUsage.Name = "_tbUsage";
			this._tbUsage.Size = new System.Drawing.Size(438, 31);
			this._tbUsage.TabIndex = 18;
			// 
			// _btCancel
			// 
			this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.Location = new System.Drawing.Point(520, 296);
			this._btCancel.Margin = new System.Windows.Forms.Padding(6);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(150, 44);
			this._btCancel.TabIndex = 9;
			this._btCancel.Text = "Cancel";
			this._btCancel.UseVisualStyleBackColor = true;
			// 
			// TrackUsageDialog
			// 
			this.AcceptButton = this._btOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(694, 364);
			this.Controls.Add(this._pnlHost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(6);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TrackUsageDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Track usage";
			this._pnlHost.ResumeLayout(false);
			this._pnlHost.PerformLayout();
			this._pnlExpiry.ResumeLayout(false);
			this._pnlExpiry.PerformLayout();
			this._pnlUsage.ResumeLayout(false);
			this._pnlUsage.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
