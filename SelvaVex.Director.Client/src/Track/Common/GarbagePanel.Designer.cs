namespace SelvaVex.Director.Client.Track.Common
{
	partial class GarbagePanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.BindingSource _bsLog;
		private System.Windows.Forms.BindingSource _bsLogDetail;
		private System.Windows.Forms.GroupBox _gbLog;
		private System.Windows.Forms.GroupBox _gbDetail;
		private CustomControls.AsyncButton _btRefreshLog;
		private SelvaVex.Director.Client.CustomControls.DataGridViewStatus _dgvLog;
		private CustomControls.AsyncButton _btRefreshDetail;
		private System.Windows.Forms.DataGridView _dgvLogDetail;
		private System.Windows.Forms.Button _btToggle;
		private System.Windows.Forms.Label _lblState;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogStartTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogEndTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogElapsed;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogDeletedRowCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogDetailTableName;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogDetailStartTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogDetailEndTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogDetailElapsed;
		private System.Windows.Forms.DataGridViewImageColumn _dgvLogDetailState;
		private System.Windows.Forms.DataGridViewTextBoxColumn _dgvLogDetailDeletedRowCount;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._bsLog = new System.Windows.Forms.BindingSource(this.components);
			this._bsLogDetail = new System.Windows.Forms.BindingSource(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._gbDetail = new System.Windows.Forms.GroupBox();
			this._dgvLogDetail = new System.Windows.Forms.DataGridView();
			this._btRefreshDetail = new SelvaVex.Director.Client.CustomControls.AsyncButton();
			this._gbLog = new System.Windows.Forms.GroupBox();
			this._btRefreshLog = new SelvaVex.Director.Client.CustomControls.AsyncButton();
			this._dgvLog = new SelvaVex.Director.Client.CustomControls.DataGridViewStatus();
			this._dgvLogStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._dgvLogEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._dgvLogElapsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._dgvLogDeletedRowCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._lblState = new System.Windows.Forms.Label();
			this._btToggle = new System.Windows.Forms.Button();
			this._dgvLogDetailTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._dgvLogDetailStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._dgvLogDetailEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._dgvLogDetailElapsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._dgvLogDetailState = new System.Windows.Forms.DataGridViewImageColumn();
			this._dgvLogDetailDeletedRowCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this._bsLog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._bsLogDetail)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this._gbDetail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._dgvLogDetail)).BeginInit();
			this._gbLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._dgvLog)).BeginInit();
			this.SuspendLayout();
			// 
			// _bsLog
			// 
			this._bsLog.AllowNew = false;
			this._bsLog.DataMember = "Log";
			this._bsLog.DataSource = typeof(SelvaVex.Director.Client.Model.TrackProxy.GarbageLogDataSet);
			// 
			// _bsLogDetail
			// 
			this._bsLogDetail.AllowNew = false;
			this._bsLogDetail.DataMember = "LogDetail";
			this._bsLogDetail.DataSource = typeof(SelvaVex.Director.Client.Model.TrackProxy.GarbageLogDetailDataSet);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 540F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this._gbDetail, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this._gbLog, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 32);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(904, 428);
			this.tableLayoutPanel1.TabIndex = 10;
			// 
			// _gbDetail
			// 
			this._gbDetail.Controls.Add(this._dgvLogDetail);
			this._gbDetail.Controls.Add(this._btRefreshDetail);
			this._gbDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this._gbDetail.Location = new System.Drawing.Point(543, 3);
			this._gbDetail.Name = "_gbDetail";
			this._gbDetail.Size = new System.Drawing.Size(358, 422);
			this._gbDetail.TabIndex = 6;
			this._gbDetail.TabStop = false;
			this._gbDetail.Text = "Detail";
			// 
			// _dgvLogDetail
			// 
			this._dgvLogDetail.AllowUserToAddRows = false;
			this._dgvLogDetail.AllowUserToDeleteRows = false;
			this._dgvLogDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._dgvLogDetail.AutoGenerateColumns = false;
			this._dgvLogDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._dgvLogDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._dgvLogDetailTableName,
            this._dgvLogDetailStartTime,
            this._dgvLogDetailEndTime,
            this._dgvLogDetailElapsed,
            this._dgvLogDetailState,
            this._dgvLogDetailDeletedRowCount});
			this._dgvLogDetail.DataSource = this._bsLogDetail;
			this._dgvLogDetail.Location = new System.Drawing.Point(2, 19);
			this._dgvLogDetail.MultiSelect = false;
			this._dgvLogDetail.Name = "_dgvLogDetail";
			this._dgvLogDetail.ReadOnly = true;
			this._dgvLogDetail.RowHeadersVisible = false;
			this._dgvLogDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._dgvLogDetail.Size = new System.Drawing.Size(350, 368);
			this._dgvLogDetail.TabIndex = 8;
			// 
			// _btRefreshDetail
			// 
			this._btRefreshDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btRefreshDetail.BusyText = "Refreshing";
			this._btRefreshDetail.Location = new System.Drawing.Point(277, 393);
			this._btRefreshDetail.Name = "_btRefreshDetail";
			this._btRefreshDetail.Size = new System.Drawing.Size(75, 23);
			this._btRefreshDetail.TabIndex = 6;
			// 
			// _gbLog
			// 
			this._gbLog.Controls.Add(this._btRefreshLog);
			this._gbLog.Controls.Add(this._dgvLog);
			this._gbLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this._gbLog.Location = new System.Drawing.Point(3, 3);
			this._gbLog.Name = "_gbLog";
			this._gbLog.Size = new System.Drawing.Size(534, 422);
			this._gbLog.TabIndex = 5;
			this._gbLog.TabStop = false;
			this._gbLog.Text = "Log";
			// 
			// _btRefreshLog
			// 
			this._btRefreshLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btRefreshLog.BusyText = "Refereshing";
			this._btRefreshLog.Location = new System.Drawing.Point(453, 393);
			this._btRefreshLog.Name = "_btRefreshLog";
			this._btRefreshLog.Size = new System.Drawing.Size(75, 23);
			this._btRefreshLog.TabIndex = 5;
			// 
			// _dgvLog
			// 
			this._dgvLog.AllowUserToAddRows = false;
			this._dgvLog.AllowUserToDeleteRows = false;
			this._dgvLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._dgvLog.AutoGenerateColumns = false;
			this._dgvLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._dgvLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._dgvLogStartTime,
            this._dgvLogEndTime,
            this._dgvLogElapsed,
            this._dgvLogDeletedRowCount});
			this._dgvLog.DataSource = this._bsLog;
			this._dgvLog.Location = new System.Drawing.Point(6, 19);
			this._dgvLog.MultiSelect = false;
			this._dgvLog.Name = "_dgvLog";
			this._dgvLog.ReadOnly = true;
			this._dgvLog.RowHeadersVisible = false;
			this._dgvLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._dgvLog.Size = new System.Drawing.Size(522, 368);
			this._dgvLog.TabIndex = 0;
			// 
			// _dgvLogStartTime
			// 
			this._dgvLogStartTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._dgvLogStartTime.DataPropertyName = "LogTime";
			this._dgvLogStartTime.FillWeight = 50F;
			this._dgvLogStartTime.HeaderText = "Start";
			this._dgvLogStartTime.Name = "_dgvLogStartTime";
			this._dgvLogStartTime.ReadOnly = true;
			// 
			// _dgvLogEndTime
			// 
			this._dgvLogEndTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._dgvLogEndTime.DataPropertyName = "EndTime";
			this._dgvLogEndTime.FillWeight = 50F;
			this._dgvLogEndTime.HeaderText = "End";
			this._dgvLogEndTime.Name = "_dgvLogEndTime";
			this._dgvLogEndTime.ReadOnly = true;
			// 
			// _dgvLogElapsed
			// 
			this._dgvLogElapsed.DataPropertyName = "Elapsed";
			this._dgvLogElapsed.HeaderText = "Elapsed";
			this._dgvLogElapsed.Name = "_dgvLogElapsed";
			this._dgvLogElapsed.ReadOnly = true;
			this._dgvLogElapsed.Width = 95;
			// 
			// _dgvLogDeletedRowCount
			// 
			this._dgvLogDeletedRowCount.DataPropertyName = "Deleted";
			this._dgvLogDeletedRowCount.HeaderText = "Deleted";
			this._dgvLogDeletedRowCount.Name = "_dgvLogDeletedRowCount";
			this._dgvLogDeletedRowCount.ReadOnly = true;
			this._dgvLogDeletedRowCount.Width = 60;
			// 
			// _lblState
			// 
			this._lblState.AutoSize = true;
			this._lblState.Location = new System.Drawing.Point(3, 8);
			this._lblState.Name = "_lblState";
			this._lblState.Size = new System.Drawing.Size(114, 13);
			this._lblState.TabIndex = 9;
			this._lblState.Text = "Current state: Disabled";
			// 
			// _btToggle
			// 
			this._btToggle.Location = new System.Drawing.Point(123, 3);
			this._btToggle.Name = "_btToggle";
			this._btToggle.Size = new System.Drawing.Size(75, 23);
			this._btToggle.TabIndex = 0;
			this._btToggle.Text = "(toggle)";
			this._btToggle.UseVisualStyleBackColor = true;
			// 
			// _dgvLogDetailTableName
			// 
			this._dgvLogDetailTableName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._dgvLogDetailTableName.DataPropertyName = "TableName";
			this._dgvLogDetailTableName.HeaderText = "Table";
			this._dgvLogDetailTableName.Name = "_dgvLogDetailTableName";
			this._dgvLogDetailTableName.ReadOnly = true;
			// 
			// _dgvLogDetailStartTime
			// 
			this._dgvLogDetailStartTime.DataPropertyName = "StartTime";
			this._dgvLogDetailStartTime.HeaderText = "Start";
			this._dgvLogDetailStartTime.Name = "_dgvLogDetailStartTime";
			this._dgvLogDetailStartTime.ReadOnly = true;
			this._dgvLogDetailStartTime.Width = 160;
			// 
			// _dgvLogDetailEndTime
			// 
			this._dgvLogDetailEndTime.DataPropertyName = "EndTime";
			this._dgvLogDetailEndTime.HeaderText = "End";
			this._dgvLogDetailEndTime.Name = "_dgvLogDetailEndTime";
			this._dgvLogDetailEndTime.ReadOnly = true;
			this._dgvLogDetailEndTime.Width = 160;
			// 
			// _dgvLogDetailElapsed
			// 
			this._dgvLogDetailElapsed.DataPropertyName = "Elapsed";
			this._dgvLogDetailElapsed.HeaderText = "Elapsed";
			this._dgvLogDetailElapsed.Name = "_dgvLogDetailElapsed";
			this._dgvLogDetailElapsed.ReadOnly = true;
			this._dgvLogDetailElapsed.Width = 95;
			// 
			// _dgvLogDetailState
			// 
			this._dgvLogDetailState.HeaderText = "";
			this._dgvLogDetailState.Name = "_dgvLogDetailState";
			this._dgvLogDetailState.ReadOnly = true;
			this._dgvLogDetailState.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this._dgvLogDetailState.Width = 24;
			// 
			// _dgvLogDetailDeletedRowCount
			// 
			this._dgvLogDetailDeletedRowCount.DataPropertyName = "Deleted";
			this._dgvLogDetailDeletedRowCount.HeaderText = "Deleted";
			this._dgvLogDetailDeletedRowCount.Name = "_dgvLogDetailDeletedRowCount";
			this._dgvLogDetailDeletedRowCount.ReadOnly = true;
			this._dgvLogDetailDeletedRowCount.Width = 60;
			// 
			// GarbagePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this._lblState);
			this.Controls.Add(this._btToggle);
			this.Name = "GarbagePanel";
			this.Size = new System.Drawing.Size(904, 460);
			((System.ComponentModel.ISupportInitialize)(this._bsLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._bsLogDetail)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this._gbDetail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._dgvLogDetail)).EndInit();
			this._gbLog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._dgvLog)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
