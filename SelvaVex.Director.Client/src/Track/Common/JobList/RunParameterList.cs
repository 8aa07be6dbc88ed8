/*
 * Shows the run parameters of a job instance log dataset in a read-only grid that has no headers.
 * The dataset constructor first runs the default constructor, which builds the controls and
 * matches selection colours to normal cells. It then binds the binding source to the RunParameter
 * table and resizes columns once the form loads. When the mouse enters a Name cell, that cell's
 * tooltip is taken from the row's hidden ItemID column.
 */
using SelvaVex.Branding;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Common.JobList
{
	public class RunParameterList : Form
	{
		private IContainer components;
		private Panel panel1;
		private DataGridView _dgv;
		private DataGridViewTextBoxColumn _dgvColumnJobInstanceId;
		private DataGridViewTextBoxColumn _dgvColumnItemID;
		private DataGridViewTextBoxColumn _dgvColumnName;
		private DataGridViewTextBoxColumn _dgvColumnValue;
		private BindingSource _bs;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

		public RunParameterList()
		{
			InitializeComponent();
			Icon = NorretraGraphics.SelvaVex.Director.Icon;

			// Selection colours are copied from the normal cell style, so a selected row looks the
			// same as any other row. BackColor must be set before it is copied.
			_dgv.DefaultCellStyle.BackColor = SystemColors.Control;
			_dgv.DefaultCellStyle.SelectionBackColor = _dgv.DefaultCellStyle.BackColor;
			_dgv.DefaultCellStyle.SelectionForeColor = _dgv.DefaultCellStyle.ForeColor;

			_dgv.CellMouseEnter += _dgv_CellMouseEnter;
		}

		public RunParameterList(JobInstanceLogDataSet ds)
			: this()
		{
			// The table itself is bound: Mono drops the designer's DataMember "RunParameter", which
			// was set while the data source was a type.
			_bs.DataSource = ds.RunParameter;
			// Mono fills the grid when the form loads, after it has sized the Name column to no rows.
			Load += (sender, e) => _dgv.AutoResizeColumns();
		}

		void _dgv_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Name cells show the hidden ItemID column as a tooltip. It is set on hover rather
			// than for every row up front.
			if (e.ColumnIndex == _dgvColumnName.Index)
			{
				var row = _dgv.Rows[e.RowIndex];
				// The tooltip is rebuilt on each hover, so it follows the row's current ItemID
				// value.
				row.Cells[e.ColumnIndex].ToolTipText = row.Cells[_dgvColumnItemID.Index].Value.ToString();
			}
		}

		/// <summary>
		/// The binding source is created with components as its container, so disposing components
		/// also disposes it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout and initialisation are suspended until EndInit and ResumeLayout, so binding and
		/// sizing run once, after every property is set.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			panel1 = new Panel();
			_dgv = new DataGridView();
			_dgvColumnJobInstanceId = new DataGridViewTextBoxColumn();
			_dgvColumnItemID = new DataGridViewTextBoxColumn();
			_dgvColumnName = new DataGridViewTextBoxColumn();
			_dgvColumnValue = new DataGridViewTextBoxColumn();
			_bs = new BindingSource(components);
			dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
			panel1.SuspendLayout();
			((ISupportInitialize)_dgv).BeginInit();
			((ISupportInitialize)_bs).BeginInit();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(_dgv);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(1224, 613);
			panel1.TabIndex = 0;
			// 
			// _dgv
			// 
			_dgv.AllowUserToAddRows = false;
			_dgv.AllowUserToDeleteRows = false;
			_dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_dgv.AutoGenerateColumns = false;
			_dgv.BackgroundColor = SystemColors.Control;
			_dgv.BorderStyle = BorderStyle.None;
			_dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
			_dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_dgv.ColumnHeadersVisible = false;
			_dgv.Columns.AddRange(new DataGridViewColumn[] { _dgvColumnJobInstanceId, _dgvColumnItemID, _dgvColumnName, _dgvColumnValue });
			_dgv.DataSource = _bs;
			_dgv.Location = new Point(32, 28);
			_dgv.Margin = new Padding(8, 7, 8, 7);
			_dgv.Name = "_dgv";
			_dgv.ReadOnly = true;
			_dgv.RowHeadersVisible = false;
			_dgv.RowTemplate.Height = 20;
			_dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_dgv.Size = new Size(1160, 556);
			_dgv.TabIndex = 1;
			// 
			// _dgvColumnJobInstanceId
			// 
			_dgvColumnJobInstanceId.DataPropertyName = "JobInstanceId";
			_dgvColumnJobInstanceId.HeaderText = "JobInstanceId";
			_dgvColumnJobInstanceId.Name = "_dgvColumnJobInstanceId";
			_dgvColumnJobInstanceId.ReadOnly = true;
			_dgvColumnJobInstanceId.Visible = false;
			// 
			// _dgvColumnItemID
			// 
			_dgvColumnItemID.DataPropertyName = "ItemID";
			_dgvColumnItemID.HeaderText = "ItemID";
			_dgvColumnItemID.Name = "_dgvColumnItemID";
			_dgvColumnItemID.ReadOnly = true;
			_dgvColumnItemID.Visible = false;
			// 
			// _dgvColumnName
			// 
			_dgvColumnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			_dgvColumnName.DataPropertyName = "Name";
			_dgvColumnName.HeaderText = "Name";
			_dgvColumnName.Name = "_dgvColumnName";
			_dgvColumnName.ReadOnly = true;
			_dgvColumnName.Width = 5;
			// 
			// _dgvColumnValue
			// 
			_dgvColumnValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			_dgvColumnValue.DataPropertyName = "Value";
			_dgvColumnValue.HeaderText = "Value";
			_dgvColumnValue.Name = "_dgvColumnValue";
			_dgvColumnValue.ReadOnly = true;
			// 
			// _bs
			// 
			_bs.AllowNew = false;
			_bs.DataMember = "RunParameter";
			_bs.DataSource = typeof(JobInstanceLogDataSet);
			// 
			// dataGridViewTextBoxColumn1
			// 
			dataGridViewTextBoxColumn1.DataPropertyName = "JobInstanceId";
			dataGridViewTextBoxColumn1.HeaderText = "JobInstanceId";
			dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			dataGridViewTextBoxColumn1.ReadOnly = true;
			dataGridViewTextBoxColumn1.Visible = false;
			// 
			// dataGridViewTextBoxColumn2
			// 
			dataGridViewTextBoxColumn2.DataPropertyName = "ItemID";
			dataGridViewTextBoxColumn2.HeaderText = "ItemID";
			dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			dataGridViewTextBoxColumn2.ReadOnly = true;
			dataGridViewTextBoxColumn2.Visible = false;
			// 
			// dataGridViewTextBoxColumn3
			// 
			dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewTextBoxColumn3.DataPropertyName = "Name";
			dataGridViewTextBoxColumn3.HeaderText = "Name";
			dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			dataGridViewTextBoxColumn3.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn4
			// 
			dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewTextBoxColumn4.DataPropertyName = "Value";
			dataGridViewTextBoxColumn4.HeaderText = "Value";
			dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			dataGridViewTextBoxColumn4.ReadOnly = true;
			// 
			// RunParameterList
			// 
			AutoScaleDimensions = new SizeF(16F, 31F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1224, 613);
			Controls.Add(panel1);
			Margin = new Padding(8, 7, 8, 7);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RunParameterList";
			StartPosition = FormStartPosition.CenterParent;
			Text = "RunParameters";
			panel1.ResumeLayout(false);
			((ISupportInitialize)_dgv).EndInit();
			((ISupportInitialize)_bs).EndInit();
			ResumeLayout(false);
		}
	}
}
