namespace SelvaVex.Director.Client.Track.Common.JobList
{
    partial class JobListPanel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this._scMain = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this._btEvents = new System.Windows.Forms.Button();
            this._dgvJob = new SelvaVex.Director.Client.CustomControls.DataGridViewStatus();
            this._columnJobId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnTimeSubmit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnState = new System.Windows.Forms.DataGridViewImageColumn();
            this._columnTimeStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnTimeEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnElapsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnJobStateNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnJobStateSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._btCancel = new System.Windows.Forms.Button();
            this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
            this._btRestart = new System.Windows.Forms.Button();
            this._btInstances = new System.Windows.Forms.Button();
            this._scDetail = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this._dispParameters = new InfoListDisplay();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this._dispDetails = new InfoListDisplay();
            this._cbPriority = new System.Windows.Forms.ComboBox();
            this._btBatchSize = new System.Windows.Forms.Button();
            this._tbBatchSize = new SelvaVex.Director.Client.CustomControls.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._scMain)).BeginInit();
            this._scMain.Panel1.SuspendLayout();
            this._scMain.Panel2.SuspendLayout();
            this._scMain.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._scDetail)).BeginInit();
            this._scDetail.Panel1.SuspendLayout();
            this._scDetail.Panel2.SuspendLayout();
            this._scDetail.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._scMain);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(2467, 1090);
            this.panel1.TabIndex = 0;
            // 
            // _scMain
            // 
            this._scMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._scMain.Location = new System.Drawing.Point(0, 0);
            this._scMain.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._scMain.Name = "_scMain";
            // 
            // _scMain.Panel1
            // 
            this._scMain.Panel1.Controls.Add(this.panel2);
            // 
            // _scMain.Panel2
            // 
            this._scMain.Panel2.Controls.Add(this._scDetail);
            this._scMain.Panel2MinSize = 335;
            this._scMain.Size = new System.Drawing.Size(2467, 1090);
            this._scMain.SplitterDistance = 1561;
            this._scMain.SplitterWidth = 11;
            this._scMain.TabIndex = 16;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1559, 1088);
            this.panel2.TabIndex = 15;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this._btEvents);
            this.panel7.Controls.Add(this._dgvJob);
            this.panel7.Controls.Add(this._btCancel);
            this.panel7.Controls.Add(this._btRefresh);
            this.panel7.Controls.Add(this._btRestart);
            this.panel7.Controls.Add(this._btInstances);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1559, 1088);
            this.panel7.TabIndex = 0;
            // 
            // _btEvents
            // 
            this._btEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btEvents.Location = new System.Drawing.Point(683, 1016);
            this._btEvents.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._btEvents.Name = "_btEvents";
            this._btEvents.Size = new System.Drawing.Size(224, 55);
            this._btEvents.TabIndex = 21;
            this._btEvents.Text = "Events...";
            this._btEvents.UseVisualStyleBackColor = true;
            // 
            // _dgvJob
            // 
            this._dgvJob.AllowUserToAddRows = false;
            this._dgvJob.AllowUserToDeleteRows = false;
            this._dgvJob.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            this._dgvJob.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._dgvJob.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvJob.AutoGenerateColumns = false;
            this._dgvJob.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvJob.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnJobId,
            this._columnName,
            this._columnHeader,
            this._columnTimeSubmit,
            this._columnState,
            this._columnTimeStart,
            this._columnTimeEnd,
            this._columnElapsed,
            this._columnJobStateNum,
            this._columnJobStateSort});
            this._dgvJob.DataSource = this._bs;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvJob.DefaultCellStyle = dataGridViewCellStyle2;
            this._dgvJob.Location = new System.Drawing.Point(-3, 1);
            this._dgvJob.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._dgvJob.Name = "_dgvJob";
            this._dgvJob.ReadOnly = true;
            this._dgvJob.RowHeadersVisible = false;
            this._dgvJob.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvJob.Size = new System.Drawing.Size(1564, 1001);
            this._dgvJob.TabIndex = 16;
            // 
            // _columnJobId
            // 
            this._columnJobId.DataPropertyName = "JobId";
            this._columnJobId.HeaderText = "JobId";
            this._columnJobId.Name = "_columnJobId";
            this._columnJobId.ReadOnly = true;
            this._columnJobId.Width = 40;
            // 
            // _columnName
            // 
            this._columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnName.DataPropertyName = "Name";
            this._columnName.HeaderText = "Type";
            this._columnName.Name = "_columnName";
            this._columnName.ReadOnly = true;
            this._columnName.Width = 84;
            // 
            // _columnHeader
            // 
            this._columnHeader.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnHeader.DataPropertyName = "Header";
            this._columnHeader.HeaderText = "Header";
            this._columnHeader.Name = "_columnHeader";
            this._columnHeader.ReadOnly = true;
            // 
            // _columnTimeSubmit
            // 
            this._columnTimeSubmit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnTimeSubmit.DataPropertyName = "TimeSubmit";
            this._columnTimeSubmit.HeaderText = "Submit";
            this._columnTimeSubmit.Name = "_columnTimeSubmit";
            this._columnTimeSubmit.ReadOnly = true;
            this._columnTimeSubmit.Width = 110;
            // 
            // _columnState
            // 
            this._columnState.HeaderText = "";
            this._columnState.Name = "_columnState";
            this._columnState.ReadOnly = true;
            this._columnState.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._columnState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this._columnState.Width = 24;
            // 
            // _columnTimeStart
            // 
            this._columnTimeStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnTimeStart.DataPropertyName = "TimeStart";
            this._columnTimeStart.HeaderText = "Start";
            this._columnTimeStart.Name = "_columnTimeStart";
            this._columnTimeStart.ReadOnly = true;
            this._columnTimeStart.Width = 81;
            // 
            // _columnTimeEnd
            // 
            this._columnTimeEnd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnTimeEnd.DataPropertyName = "TimeEnd";
            this._columnTimeEnd.HeaderText = "End";
            this._columnTimeEnd.Name = "_columnTimeEnd";
            this._columnTimeEnd.ReadOnly = true;
            this._columnTimeEnd.Width = 72;
            // 
            // _columnElapsed
            // 
            this._columnElapsed.DataPropertyName = "Elapsed";
            this._columnElapsed.HeaderText = "Elapsed";
            this._columnElapsed.Name = "_columnElapsed";
            this._columnElapsed.ReadOnly = true;
            this._columnElapsed.Width = 55;
            // 
            // _columnJobStateNum
            // 
            this._columnJobStateNum.DataPropertyName = "JobStateNum";
            this._columnJobStateNum.HeaderText = "JobStateNum";
            this._columnJobStateNum.Name = "_columnJobStateNum";
            this._columnJobStateNum.ReadOnly = true;
            this._columnJobStateNum.Visible = false;
            // 
            // _columnJobStateSort
            // 
            this._columnJobStateSort.DataPropertyName = "JobStateSort";
            this._columnJobStateSort.HeaderText = "JobStateSort";
            this._columnJobStateSort.Name = "_columnJobStateSort";
            this._columnJobStateSort.ReadOnly = true;
            this._columnJobStateSort.Visible = false;
            // 
            // _bs
            // 
            this._bs.DataMember = "Job";
            this._bs.DataSource = typeof(SelvaVex.Director.Client.Model.TrackProxy.JobListDataSet);
            // 
            // _btCancel
            // 
            this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btCancel.Location = new System.Drawing.Point(227, 1016);
            this._btCancel.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size(200, 55);
            this._btCancel.TabIndex = 20;
            this._btCancel.Text = "Cancel...";
            this._btCancel.UseVisualStyleBackColor = true;
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = "Refreshing";
            this._btRefresh.Location = new System.Drawing.Point(1348, 1016);
            this._btRefresh.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(200, 55);
            this._btRefresh.TabIndex = 17;
            // 
            // _btRestart
            // 
            this._btRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btRestart.Location = new System.Drawing.Point(11, 1016);
            this._btRestart.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._btRestart.Name = "_btRestart";
            this._btRestart.Size = new System.Drawing.Size(200, 55);
            this._btRestart.TabIndex = 18;
            this._btRestart.Text = "Restart...";
            this._btRestart.UseVisualStyleBackColor = true;
            // 
            // _btInstances
            // 
            this._btInstances.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btInstances.Location = new System.Drawing.Point(443, 1016);
            this._btInstances.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._btInstances.Name = "_btInstances";
            this._btInstances.Size = new System.Drawing.Size(224, 55);
            this._btInstances.TabIndex = 19;
            this._btInstances.Text = "Instances...";
            this._btInstances.UseVisualStyleBackColor = true;
            // 
            // _scDetail
            // 
            this._scDetail.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this._scDetail.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this._scDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._scDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this._scDetail.Location = new System.Drawing.Point(0, 0);
            this._scDetail.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._scDetail.Name = "_scDetail";
            this._scDetail.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _scDetail.Panel1
            // 
            this._scDetail.Panel1.Controls.Add(this.panel3);
            this._scDetail.Panel1MinSize = 50;
            // 
            // _scDetail.Panel2
            // 
            this._scDetail.Panel2.Controls.Add(this.panel4);
            this._scDetail.Size = new System.Drawing.Size(895, 1090);
            this._scDetail.SplitterDistance = 337;
            this._scDetail.SplitterWidth = 10;
            this._scDetail.TabIndex = 13;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(893, 335);
            this.panel3.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this._dispParameters);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(893, 335);
            this.panel6.TabIndex = 0;
            // 
            // _dispParameters
            // 
            this._dispParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dispParameters.BackColor = System.Drawing.Color.White;
            this._dispParameters.Location = new System.Drawing.Point(-5, 46);
            this._dispParameters.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this._dispParameters.Name = "_dispParameters";
            this._dispParameters.Size = new System.Drawing.Size(904, 279);
            this._dispParameters.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 32);
            this.label1.TabIndex = 13;
            this.label1.Text = "Parameters";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(893, 741);
            this.panel4.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this._dispDetails);
            this.panel5.Controls.Add(this._cbPriority);
            this.panel5.Controls.Add(this._btBatchSize);
            this.panel5.Controls.Add(this._tbBatchSize);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(893, 741);
            this.panel5.TabIndex = 0;
            // 
            // _dispDetails
            // 
            this._dispDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dispDetails.BackColor = System.Drawing.Color.White;
            this._dispDetails.Location = new System.Drawing.Point(-5, 69);
            this._dispDetails.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this._dispDetails.Name = "_dispDetails";
            this._dispDetails.Size = new System.Drawing.Size(904, 669);
            this._dispDetails.TabIndex = 28;
            // 
            // _cbPriority
            // 
            this._cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbPriority.FormattingEnabled = true;
            this._cbPriority.Location = new System.Drawing.Point(125, 6);
            this._cbPriority.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._cbPriority.Name = "_cbPriority";
            this._cbPriority.Size = new System.Drawing.Size(191, 39);
            this._cbPriority.TabIndex = 27;
            // 
            // _btBatchSize
            // 
            this._btBatchSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btBatchSize.Location = new System.Drawing.Point(685, 1);
            this._btBatchSize.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._btBatchSize.Name = "_btBatchSize";
            this._btBatchSize.Size = new System.Drawing.Size(200, 55);
            this._btBatchSize.TabIndex = 26;
            this._btBatchSize.Text = "Save";
            this._btBatchSize.UseVisualStyleBackColor = true;
            // 
            // _tbBatchSize
            // 
            this._tbBatchSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._tbBatchSize.Location = new System.Drawing.Point(544, 6);
            this._tbBatchSize.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._tbBatchSize.Name = "_tbBatchSize";
            this._tbBatchSize.Size = new System.Drawing.Size(119, 38);
            this._tbBatchSize.TabIndex = 25;
            this._tbBatchSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(373, 12);
            this.label3.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 32);
            this.label3.TabIndex = 24;
            this.label3.Text = "Batch Size";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 12);
            this.label2.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 32);
            this.label2.TabIndex = 23;
            this.label2.Text = "Priority";
            // 
            // JobListPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "JobListPanel";
            this.Size = new System.Drawing.Size(2467, 1090);
            this.panel1.ResumeLayout(false);
            this._scMain.Panel1.ResumeLayout(false);
            this._scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._scMain)).EndInit();
            this._scMain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            this._scDetail.Panel1.ResumeLayout(false);
            this._scDetail.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._scDetail)).EndInit();
            this._scDetail.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer _scMain;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.BindingSource _bs;
        private System.Windows.Forms.SplitContainer _scDetail;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private InfoListDisplay _dispDetails;
        private System.Windows.Forms.ComboBox _cbPriority;
        private System.Windows.Forms.Button _btBatchSize;
        private SelvaVex.Director.Client.CustomControls.NumericTextBox _tbBatchSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button _btEvents;
        private SelvaVex.Director.Client.CustomControls.DataGridViewStatus _dgvJob;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnJobId;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnTimeSubmit;
        private System.Windows.Forms.DataGridViewImageColumn _columnState;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnTimeStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnTimeEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnElapsed;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnJobStateNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnJobStateSort;
        private System.Windows.Forms.Button _btCancel;
        private SelvaVex.Director.Client.CustomControls.AsyncButton _btRefresh;
        private System.Windows.Forms.Button _btRestart;
        private System.Windows.Forms.Button _btInstances;
        private System.Windows.Forms.Panel panel6;
        private InfoListDisplay _dispParameters;
        private System.Windows.Forms.Label label1;
    }
}
