namespace SelvaVex.Director.Client.Track.Common.JobList {
  partial class JobInstanceList {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent () {
      this.components = new System.ComponentModel.Container();
      this.panel1 = new System.Windows.Forms.Panel();
      this._btRunParameters = new System.Windows.Forms.Button();
      this._btRefreshLog = new System.Windows.Forms.Button();
      this._pnl = new System.Windows.Forms.Panel();
      this._log = new System.Windows.Forms.RichTextBox();
      this._dgvInstance = new SelvaVex.Director.Client.CustomControls.DataGridViewStatus();
      this._columnProfile = new System.Windows.Forms.DataGridViewLinkColumn();
      this._columnState = new System.Windows.Forms.DataGridViewImageColumn();
      this._columnTimeStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._columnTimeEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._columnElapsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._columnRuntimeVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._columnProcessId = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._columnProcessName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._columnSubmitter = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._columnJobStateNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._bs = new System.Windows.Forms.BindingSource(this.components);
      this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
      this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.panel1.SuspendLayout();
      this._pnl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._dgvInstance)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this._btRunParameters);
      this.panel1.Controls.Add(this._btRefreshLog);
      this.panel1.Controls.Add(this._pnl);
      this.panel1.Controls.Add(this._dgvInstance);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(984, 662);
      this.panel1.TabIndex = 0;
      // 
      // _btRunParameters
      // 
      this._btRunParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this._btRunParameters.Location = new System.Drawing.Point(12, 626);
      this._btRunParameters.Name = "_btRunParameters";
      this._btRunParameters.Size = new System.Drawing.Size(102, 23);
      this._btRunParameters.TabIndex = 10;
      this._btRunParameters.Text = "RunParameters...";
      this._btRunParameters.UseVisualStyleBackColor = true;
      this._btRunParameters.Visible = false;
      // 
      // _btRefreshLog
      // 
      this._btRefreshLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._btRefreshLog.Location = new System.Drawing.Point(897, 625);
      this._btRefreshLog.Name = "_btRefreshLog";
      this._btRefreshLog.Size = new System.Drawing.Size(75, 25);
      this._btRefreshLog.TabIndex = 9;
      this._btRefreshLog.Text = "Refresh";
      this._btRefreshLog.UseVisualStyleBackColor = true;
      // 
      // _pnl
      // 
      this._pnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this._pnl.BackColor = System.Drawing.SystemColors.Control;
      this._pnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this._pnl.Controls.Add(this._log);
      this._pnl.Location = new System.Drawing.Point(12, 155);
      this._pnl.Name = "_pnl";
      this._pnl.Size = new System.Drawing.Size(960, 464);
      this._pnl.TabIndex = 8;
      // 
      // _log
      // 
      this._log.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._log.BackColor = System.Drawing.SystemColors.Window;
      this._log.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this._log.Location = new System.Drawing.Point(2, 3);
      this._log.Name = "_log";
      this._log.ReadOnly = true;
      this._log.Size = new System.Drawing.Size(953, 456);
      this._log.TabIndex = 0;
      this._log.Text = "";
      // 
      // _dgvInstance
      // 
      this._dgvInstance.AllowUserToAddRows = false;
      this._dgvInstance.AllowUserToDeleteRows = false;
      this._dgvInstance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._dgvInstance.AutoGenerateColumns = false;
      this._dgvInstance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this._dgvInstance.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnProfile,
            this._columnState,
            this._columnTimeStart,
            this._columnTimeEnd,
            this._columnElapsed,
            this._columnRuntimeVersion,
            this._columnProcessId,
            this._columnProcessName,
            this._columnSubmitter,
            this._columnJobStateNum});
      this._dgvInstance.DataSource = this._bs;
      this._dgvInstance.Location = new System.Drawing.Point(12, 12);
      this._dgvInstance.Name = "_dgvInstance";
      this._dgvInstance.ReadOnly = true;
      this._dgvInstance.RowHeadersVisible = false;
      this._dgvInstance.RowHeadersWidth = 72;
      this._dgvInstance.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this._dgvInstance.Size = new System.Drawing.Size(960, 137);
      this._dgvInstance.TabIndex = 7;
      // 
      // _columnProfile
      // 
      this._columnProfile.DataPropertyName = "Profile";
      this._columnProfile.HeaderText = "";
      this._columnProfile.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this._columnProfile.MinimumWidth = 9;
      this._columnProfile.Name = "_columnProfile";
      this._columnProfile.ReadOnly = true;
      this._columnProfile.TrackVisitedState = false;
      this._columnProfile.Width = 55;
      // 
      // _columnState
      // 
      this._columnState.HeaderText = "";
      this._columnState.MinimumWidth = 9;
      this._columnState.Name = "_columnState";
      this._columnState.ReadOnly = true;
      this._columnState.Width = 24;
      // 
      // _columnTimeStart
      // 
      this._columnTimeStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this._columnTimeStart.DataPropertyName = "TimeStart";
      this._columnTimeStart.HeaderText = "Start";
      this._columnTimeStart.MinimumWidth = 9;
      this._columnTimeStart.Name = "_columnTimeStart";
      this._columnTimeStart.ReadOnly = true;
      this._columnTimeStart.Width = 73;
      // 
      // _columnTimeEnd
      // 
      this._columnTimeEnd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this._columnTimeEnd.DataPropertyName = "TimeEnd";
      this._columnTimeEnd.HeaderText = "End";
      this._columnTimeEnd.MinimumWidth = 9;
      this._columnTimeEnd.Name = "_columnTimeEnd";
      this._columnTimeEnd.ReadOnly = true;
      this._columnTimeEnd.Width = 70;
      // 
      // _columnElapsed
      // 
      this._columnElapsed.DataPropertyName = "Elapsed";
      this._columnElapsed.HeaderText = "Elapsed";
      this._columnElapsed.MinimumWidth = 9;
      this._columnElapsed.Name = "_columnElapsed";
      this._columnElapsed.ReadOnly = true;
      this._columnElapsed.Width = 55;
      // 
      // _columnRuntimeVersion
      // 
      this._columnRuntimeVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this._columnRuntimeVersion.DataPropertyName = "RuntimeVersion";
      this._columnRuntimeVersion.HeaderText = "Runtime";
      this._columnRuntimeVersion.MinimumWidth = 9;
      this._columnRuntimeVersion.Name = "_columnRuntimeVersion";
      this._columnRuntimeVersion.ReadOnly = true;
      this._columnRuntimeVersion.Width = 95;
      // 
      // _columnProcessId
      // 
      this._columnProcessId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this._columnProcessId.DataPropertyName = "ProcessId";
      this._columnProcessId.HeaderText = "PId";
      this._columnProcessId.MinimumWidth = 9;
      this._columnProcessId.Name = "_columnProcessId";
      this._columnProcessId.ReadOnly = true;
      this._columnProcessId.Width = 66;
      // 
      // _columnProcessName
      // 
      this._columnProcessName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this._columnProcessName.DataPropertyName = "ProcessName";
      this._columnProcessName.HeaderText = "Process";
      this._columnProcessName.MinimumWidth = 9;
      this._columnProcessName.Name = "_columnProcessName";
      this._columnProcessName.ReadOnly = true;
      this._columnProcessName.Width = 92;
      // 
      // _columnSubmitter
      // 
      this._columnSubmitter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this._columnSubmitter.DataPropertyName = "CreatedBy";
      this._columnSubmitter.HeaderText = "Submitter";
      this._columnSubmitter.MinimumWidth = 9;
      this._columnSubmitter.Name = "_columnSubmitter";
      this._columnSubmitter.ReadOnly = true;
      // 
      // _columnJobStateNum
      // 
      this._columnJobStateNum.DataPropertyName = "JobStateNum";
      this._columnJobStateNum.HeaderText = "JobStateNum";
      this._columnJobStateNum.MinimumWidth = 9;
      this._columnJobStateNum.Name = "_columnJobStateNum";
      this._columnJobStateNum.ReadOnly = true;
      this._columnJobStateNum.Visible = false;
      this._columnJobStateNum.Width = 175;
      // 
      // _bs
      // 
      this._bs.AllowNew = false;
      this._bs.DataMember = "JobInstance";
      this._bs.DataSource = typeof(SelvaVex.Director.Client.Model.TrackProxy.JobInstanceDataSet);
      // 
      // dataGridViewTextBoxColumn6
      // 
      this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewTextBoxColumn6.DataPropertyName = "ProcessName";
      this.dataGridViewTextBoxColumn6.HeaderText = "Process";
      this.dataGridViewTextBoxColumn6.MinimumWidth = 9;
      this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
      this.dataGridViewTextBoxColumn6.ReadOnly = true;
      // 
      // dataGridViewTextBoxColumn5
      // 
      this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.dataGridViewTextBoxColumn5.DataPropertyName = "ProcessId";
      this.dataGridViewTextBoxColumn5.HeaderText = "PId";
      this.dataGridViewTextBoxColumn5.MinimumWidth = 9;
      this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
      this.dataGridViewTextBoxColumn5.ReadOnly = true;
      this.dataGridViewTextBoxColumn5.Width = 175;
      // 
      // dataGridViewTextBoxColumn4
      // 
      this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.dataGridViewTextBoxColumn4.DataPropertyName = "RuntimeVersion";
      this.dataGridViewTextBoxColumn4.HeaderText = "Runtime";
      this.dataGridViewTextBoxColumn4.MinimumWidth = 9;
      this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
      this.dataGridViewTextBoxColumn4.ReadOnly = true;
      this.dataGridViewTextBoxColumn4.Width = 175;
      // 
      // dataGridViewImageColumn1
      // 
      this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.dataGridViewImageColumn1.HeaderText = "State";
      this.dataGridViewImageColumn1.MinimumWidth = 9;
      this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
      this.dataGridViewImageColumn1.ReadOnly = true;
      this.dataGridViewImageColumn1.Width = 175;
      // 
      // dataGridViewTextBoxColumn3
      // 
      this.dataGridViewTextBoxColumn3.DataPropertyName = "Elapsed";
      this.dataGridViewTextBoxColumn3.HeaderText = "Elapsed";
      this.dataGridViewTextBoxColumn3.MinimumWidth = 9;
      this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
      this.dataGridViewTextBoxColumn3.ReadOnly = true;
      this.dataGridViewTextBoxColumn3.Width = 55;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.dataGridViewTextBoxColumn2.DataPropertyName = "TimeEnd";
      this.dataGridViewTextBoxColumn2.HeaderText = "End";
      this.dataGridViewTextBoxColumn2.MinimumWidth = 9;
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.ReadOnly = true;
      this.dataGridViewTextBoxColumn2.Visible = false;
      this.dataGridViewTextBoxColumn2.Width = 175;
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.dataGridViewTextBoxColumn1.DataPropertyName = "TimeStart";
      this.dataGridViewTextBoxColumn1.HeaderText = "Start";
      this.dataGridViewTextBoxColumn1.MinimumWidth = 9;
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      this.dataGridViewTextBoxColumn1.Width = 175;
      // 
      // dataGridViewTextBoxColumn7
      // 
      this.dataGridViewTextBoxColumn7.DataPropertyName = "ExecutionStateNum";
      this.dataGridViewTextBoxColumn7.HeaderText = "ExecutionStateNum";
      this.dataGridViewTextBoxColumn7.MinimumWidth = 9;
      this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
      this.dataGridViewTextBoxColumn7.ReadOnly = true;
      this.dataGridViewTextBoxColumn7.Visible = false;
      this.dataGridViewTextBoxColumn7.Width = 175;
      // 
      // JobInstanceList
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(984, 662);
      this.Controls.Add(this.panel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "JobInstanceList";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "JobInstanceList";
      this.panel1.ResumeLayout(false);
      this._pnl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._dgvInstance)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button _btRunParameters;
    private System.Windows.Forms.Button _btRefreshLog;
    private System.Windows.Forms.Panel _pnl;
    private System.Windows.Forms.RichTextBox _log;
    private System.Windows.Forms.BindingSource _bs;
    private SelvaVex.Director.Client.CustomControls.DataGridViewStatus _dgvInstance;
    private System.Windows.Forms.DataGridViewLinkColumn _columnProfile;
    private System.Windows.Forms.DataGridViewImageColumn _columnState;
    private System.Windows.Forms.DataGridViewTextBoxColumn _columnTimeStart;
    private System.Windows.Forms.DataGridViewTextBoxColumn _columnTimeEnd;
    private System.Windows.Forms.DataGridViewTextBoxColumn _columnElapsed;
    private System.Windows.Forms.DataGridViewTextBoxColumn _columnRuntimeVersion;
    private System.Windows.Forms.DataGridViewTextBoxColumn _columnProcessId;
    private System.Windows.Forms.DataGridViewTextBoxColumn _columnProcessName;
    private System.Windows.Forms.DataGridViewTextBoxColumn _columnSubmitter;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn _columnJobStateNum;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
  }
}
