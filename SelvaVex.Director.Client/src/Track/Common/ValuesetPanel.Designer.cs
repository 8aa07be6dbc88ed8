namespace SelvaVex.Director.Client.Track.Common
{
    partial class ValuesetPanel
    {
        /// <summary> 
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._pnlHost = new System.Windows.Forms.Panel();
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._pnlStatic = new System.Windows.Forms.Panel();
            this._dgvStatic = new SelvaVex.Director.Client.CustomControls.BaselineGrid();
            this._columnStaticProjectType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnStaticName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnStaticLastUpdateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnStaticBaseline = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnStaticRows = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bsStatic = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._dgvSchema = new SelvaVex.Director.Client.CustomControls.BaselineGrid();
            this._columnSchemaSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._columnSchemaProjectType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnSchemaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnSchemaLastUpdateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnSchemaBaseline = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnSchemaRows = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bsSchema = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this._dgvDynamic = new SelvaVex.Director.Client.CustomControls.BaselineGrid();
            this._columnDynamicSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._columnDynamicProjectType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnDynamicName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnDynamicLastUpdateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnDynamicBaseline = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnDynamicRows = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bsDynamic = new System.Windows.Forms.BindingSource(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this._buttonRefresh = new System.Windows.Forms.Button();
            this._pnlLaunch = new System.Windows.Forms.Panel();
            this._buttonBaseline = new System.Windows.Forms.Button();
            this._buttonSelectAll = new System.Windows.Forms.Button();
            this._buttonUpdate = new System.Windows.Forms.Button();
            this._buttonClearAll = new System.Windows.Forms.Button();
            this._btTransfer = new System.Windows.Forms.Button();
            this._pnlHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._pnlStatic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvStatic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bsStatic)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSchema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bsSchema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvDynamic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bsDynamic)).BeginInit();
            this._pnlLaunch.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlHost
            // 
            this._pnlHost.Controls.Add(this._splitContainer);
            this._pnlHost.Controls.Add(this._buttonRefresh);
            this._pnlHost.Controls.Add(this._pnlLaunch);
            this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlHost.Location = new System.Drawing.Point(0, 0);
            this._pnlHost.Margin = new System.Windows.Forms.Padding(1);
            this._pnlHost.Name = "_pnlHost";
            this._pnlHost.Size = new System.Drawing.Size(631, 436);
            this._pnlHost.TabIndex = 0;
            // 
            // _splitContainer
            // 
            this._splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._splitContainer.Location = new System.Drawing.Point(3, 3);
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._pnlStatic);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this.tableLayoutPanel1);
            this._splitContainer.Size = new System.Drawing.Size(628, 401);
            this._splitContainer.SplitterDistance = 177;
            this._splitContainer.TabIndex = 12;
            // 
            // _pnlStatic
            // 
            this._pnlStatic.Controls.Add(this._dgvStatic);
            this._pnlStatic.Controls.Add(this.label2);
            this._pnlStatic.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlStatic.Location = new System.Drawing.Point(0, 0);
            this._pnlStatic.Margin = new System.Windows.Forms.Padding(1);
            this._pnlStatic.Name = "_pnlStatic";
            this._pnlStatic.Size = new System.Drawing.Size(628, 177);
            this._pnlStatic.TabIndex = 0;
            // 
            // _dgvStatic
            // 
            this._dgvStatic.AllowUserToAddRows = false;
            this._dgvStatic.AllowUserToDeleteRows = false;
            this._dgvStatic.AllowUserToResizeRows = false;
            this._dgvStatic.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvStatic.AutoGenerateColumns = false;
            this._dgvStatic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvStatic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnStaticProjectType,
            this._columnStaticName,
            this._columnStaticLastUpdateDate,
            this._columnStaticBaseline,
            this._columnStaticRows});
            this._dgvStatic.DataSource = this._bsStatic;
            this._dgvStatic.Location = new System.Drawing.Point(3, 21);
            this._dgvStatic.Name = "_dgvStatic";
            this._dgvStatic.ReadOnly = true;
            this._dgvStatic.RowHeadersVisible = false;
            this._dgvStatic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvStatic.Size = new System.Drawing.Size(622, 152);
            this._dgvStatic.TabIndex = 9;
            // 
            // _columnStaticProjectType
            // 
            this._columnStaticProjectType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnStaticProjectType.DataPropertyName = "ProjectType";
            this._columnStaticProjectType.HeaderText = "Project";
            this._columnStaticProjectType.Name = "_columnStaticProjectType";
            this._columnStaticProjectType.ReadOnly = true;
            this._columnStaticProjectType.Width = 65;
            // 
            // _columnStaticName
            // 
            this._columnStaticName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnStaticName.DataPropertyName = "Name";
            this._columnStaticName.HeaderText = "Name";
            this._columnStaticName.Name = "_columnStaticName";
            this._columnStaticName.ReadOnly = true;
            // 
            // _columnStaticLastUpdateDate
            // 
            this._columnStaticLastUpdateDate.DataPropertyName = "LastUpdateDate";
            this._columnStaticLastUpdateDate.HeaderText = "Last Update";
            this._columnStaticLastUpdateDate.Name = "_columnStaticLastUpdateDate";
            this._columnStaticLastUpdateDate.ReadOnly = true;
            // 
            // _columnStaticBaseline
            // 
            this._columnStaticBaseline.DataPropertyName = "Baseline";
            this._columnStaticBaseline.HeaderText = "Baseline";
            this._columnStaticBaseline.Name = "_columnStaticBaseline";
            this._columnStaticBaseline.ReadOnly = true;
            this._columnStaticBaseline.Width = 80;
            // 
            // _columnStaticRows
            // 
            this._columnStaticRows.DataPropertyName = "Count";
            this._columnStaticRows.HeaderText = "Rows";
            this._columnStaticRows.Name = "_columnStaticRows";
            this._columnStaticRows.ReadOnly = true;
            this._columnStaticRows.Width = 80;
            // 
            // _bsStatic
            // 
            this._bsStatic.DataMember = "Valueset";
            this._bsStatic.DataSource = typeof(SelvaVex.Director.Client.Model.TrackProxy.ValuesetListDataSet);
            this._bsStatic.Filter = "ValuesetType=0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Static";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this._dgvSchema, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._dgvDynamic, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(628, 220);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // _dgvSchema
            // 
            this._dgvSchema.AllowUserToAddRows = false;
            this._dgvSchema.AllowUserToDeleteRows = false;
            this._dgvSchema.AllowUserToResizeRows = false;
            this._dgvSchema.AutoGenerateColumns = false;
            this._dgvSchema.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvSchema.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnSchemaSelect,
            this._columnSchemaProjectType,
            this._columnSchemaName,
            this._columnSchemaLastUpdateDate,
            this._columnSchemaBaseline,
            this._columnSchemaRows});
            this._dgvSchema.DataSource = this._bsSchema;
            this._dgvSchema.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvSchema.Location = new System.Drawing.Point(317, 18);
            this._dgvSchema.Name = "_dgvSchema";
            this._dgvSchema.RowHeadersVisible = false;
            this._dgvSchema.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvSchema.Size = new System.Drawing.Size(308, 199);
            this._dgvSchema.TabIndex = 8;
            // 
            // _columnSchemaSelect
            // 
            this._columnSchemaSelect.HeaderText = "Select";
            this._columnSchemaSelect.Name = "_columnSchemaSelect";
            this._columnSchemaSelect.Width = 40;
            // 
            // _columnSchemaProjectType
            // 
            this._columnSchemaProjectType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnSchemaProjectType.DataPropertyName = "ProjectType";
            this._columnSchemaProjectType.HeaderText = "Project";
            this._columnSchemaProjectType.Name = "_columnSchemaProjectType";
            this._columnSchemaProjectType.ReadOnly = true;
            this._columnSchemaProjectType.Width = 65;
            // 
            // _columnSchemaName
            // 
            this._columnSchemaName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnSchemaName.DataPropertyName = "Name";
            this._columnSchemaName.HeaderText = "Name";
            this._columnSchemaName.Name = "_columnSchemaName";
            this._columnSchemaName.ReadOnly = true;
            // 
            // _columnSchemaLastUpdateDate
            // 
            this._columnSchemaLastUpdateDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnSchemaLastUpdateDate.DataPropertyName = "LastUpdateDate";
            this._columnSchemaLastUpdateDate.HeaderText = "Last Update";
            this._columnSchemaLastUpdateDate.Name = "_columnSchemaLastUpdateDate";
            this._columnSchemaLastUpdateDate.ReadOnly = true;
            this._columnSchemaLastUpdateDate.Width = 90;
            // 
            // _columnSchemaBaseline
            // 
            this._columnSchemaBaseline.DataPropertyName = "Baseline";
            this._columnSchemaBaseline.HeaderText = "Baseline";
            this._columnSchemaBaseline.Name = "_columnSchemaBaseline";
            this._columnSchemaBaseline.Width = 80;
            // 
            // _columnSchemaRows
            // 
            this._columnSchemaRows.DataPropertyName = "Count";
            this._columnSchemaRows.HeaderText = "Rows";
            this._columnSchemaRows.Name = "_columnSchemaRows";
            this._columnSchemaRows.Width = 80;
            // 
            // _bsSchema
            // 
            this._bsSchema.DataMember = "Valueset";
            this._bsSchema.DataSource = typeof(SelvaVex.Director.Client.Model.TrackProxy.ValuesetListDataSet);
            this._bsSchema.Filter = "ValuesetType=2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Dynamic";
            // 
            // _dgvDynamic
            // 
            this._dgvDynamic.AllowUserToAddRows = false;
            this._dgvDynamic.AllowUserToDeleteRows = false;
            this._dgvDynamic.AllowUserToResizeRows = false;
            this._dgvDynamic.AutoGenerateColumns = false;
            this._dgvDynamic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvDynamic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnDynamicSelect,
            this._columnDynamicProjectType,
            this._columnDynamicName,
            this._columnDynamicLastUpdateDate,
            this._columnDynamicBaseline,
            this._columnDynamicRows});
            this._dgvDynamic.DataSource = this._bsDynamic;
            this._dgvDynamic.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvDynamic.Location = new System.Drawing.Point(3, 18);
            this._dgvDynamic.Name = "_dgvDynamic";
            this._dgvDynamic.RowHeadersVisible = false;
            this._dgvDynamic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvDynamic.Size = new System.Drawing.Size(308, 199);
            this._dgvDynamic.TabIndex = 1;
            // 
            // _columnDynamicSelect
            // 
            this._columnDynamicSelect.HeaderText = "Select";
            this._columnDynamicSelect.Name = "_columnDynamicSelect";
            this._columnDynamicSelect.Width = 40;
            // 
            // _columnDynamicProjectType
            // 
            this._columnDynamicProjectType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnDynamicProjectType.DataPropertyName = "ProjectType";
            this._columnDynamicProjectType.HeaderText = "Project";
            this._columnDynamicProjectType.Name = "_columnDynamicProjectType";
            this._columnDynamicProjectType.ReadOnly = true;
            this._columnDynamicProjectType.Width = 65;
            // 
            // _columnDynamicName
            // 
            this._columnDynamicName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnDynamicName.DataPropertyName = "Name";
            this._columnDynamicName.HeaderText = "Name";
            this._columnDynamicName.Name = "_columnDynamicName";
            this._columnDynamicName.ReadOnly = true;
            // 
            // _columnDynamicLastUpdateDate
            // 
            this._columnDynamicLastUpdateDate.DataPropertyName = "LastUpdateDate";
            this._columnDynamicLastUpdateDate.HeaderText = "Last Update ";
            this._columnDynamicLastUpdateDate.Name = "_columnDynamicLastUpdateDate";
            // 
            // _columnDynamicBaseline
            // 
            this._columnDynamicBaseline.DataPropertyName = "Baseline";
            this._columnDynamicBaseline.HeaderText = "Baseline";
            this._columnDynamicBaseline.Name = "_columnDynamicBaseline";
            this._columnDynamicBaseline.Width = 80;
            // 
            // _columnDynamicRows
            // 
            this._columnDynamicRows.DataPropertyName = "Count";
            this._columnDynamicRows.HeaderText = "Rows";
            this._columnDynamicRows.Name = "_columnDynamicRows";
            this._columnDynamicRows.Width = 80;
            // 
            // _bsDynamic
            // 
            this._bsDynamic.DataMember = "Valueset";
            this._bsDynamic.DataSource = typeof(SelvaVex.Director.Client.Model.TrackProxy.ValuesetListDataSet);
            this._bsDynamic.Filter = "ValuesetType=1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(317, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Translation";
            // 
            // _buttonRefresh
            // 
            this._buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonRefresh.Location = new System.Drawing.Point(553, 410);
            this._buttonRefresh.Name = "_buttonRefresh";
            this._buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this._buttonRefresh.TabIndex = 11;
            this._buttonRefresh.Text = "Refresh";
            this._buttonRefresh.UseVisualStyleBackColor = true;
            // 
            // _pnlLaunch
            // 
            this._pnlLaunch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._pnlLaunch.Controls.Add(this._btTransfer);
            this._pnlLaunch.Controls.Add(this._buttonBaseline);
            this._pnlLaunch.Controls.Add(this._buttonSelectAll);
            this._pnlLaunch.Controls.Add(this._buttonUpdate);
            this._pnlLaunch.Controls.Add(this._buttonClearAll);
            this._pnlLaunch.Location = new System.Drawing.Point(6, 410);
            this._pnlLaunch.Name = "_pnlLaunch";
            this._pnlLaunch.Size = new System.Drawing.Size(527, 23);
            this._pnlLaunch.TabIndex = 13;
            // 
            // _buttonBaseline
            // 
            this._buttonBaseline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonBaseline.Location = new System.Drawing.Point(408, 0);
            this._buttonBaseline.Name = "_buttonBaseline";
            this._buttonBaseline.Size = new System.Drawing.Size(105, 23);
            this._buttonBaseline.TabIndex = 8;
            this._buttonBaseline.Text = "Save Baseline...";
            this._buttonBaseline.UseVisualStyleBackColor = true;
            // 
            // _buttonSelectAll
            // 
            this._buttonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._buttonSelectAll.Location = new System.Drawing.Point(0, 0);
            this._buttonSelectAll.Name = "_buttonSelectAll";
            this._buttonSelectAll.Size = new System.Drawing.Size(75, 23);
            this._buttonSelectAll.TabIndex = 3;
            this._buttonSelectAll.Text = "Select All";
            this._buttonSelectAll.UseVisualStyleBackColor = true;
            // 
            // _buttonUpdate
            // 
            this._buttonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._buttonUpdate.Location = new System.Drawing.Point(162, 0);
            this._buttonUpdate.Name = "_buttonUpdate";
            this._buttonUpdate.Size = new System.Drawing.Size(105, 23);
            this._buttonUpdate.TabIndex = 5;
            this._buttonUpdate.Text = "Update Selected";
            this._buttonUpdate.UseVisualStyleBackColor = true;
            // 
            // _buttonClearAll
            // 
            this._buttonClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._buttonClearAll.Location = new System.Drawing.Point(81, 0);
            this._buttonClearAll.Name = "_buttonClearAll";
            this._buttonClearAll.Size = new System.Drawing.Size(75, 23);
            this._buttonClearAll.TabIndex = 4;
            this._buttonClearAll.Text = "Clear All";
            this._buttonClearAll.UseVisualStyleBackColor = true;
            // 
            // _btTransfer
            // 
            this._btTransfer.Location = new System.Drawing.Point(273, 0);
            this._btTransfer.Name = "_btTransfer";
            this._btTransfer.Size = new System.Drawing.Size(75, 23);
            this._btTransfer.TabIndex = 17;
            this._btTransfer.Text = "Transfer...";
            this._btTransfer.UseVisualStyleBackColor = true;
            // 
            // ValuesetPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlHost);
            this.Name = "ValuesetPanel";
            this.Size = new System.Drawing.Size(631, 436);
            this._pnlHost.ResumeLayout(false);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
            this._splitContainer.ResumeLayout(false);
            this._pnlStatic.ResumeLayout(false);
            this._pnlStatic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvStatic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bsStatic)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSchema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bsSchema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvDynamic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bsDynamic)).EndInit();
            this._pnlLaunch.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _pnlHost;
        private System.Windows.Forms.SplitContainer _splitContainer;
        private System.Windows.Forms.BindingSource _bsStatic;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CustomControls.BaselineGrid _dgvSchema;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _columnSchemaSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSchemaProjectType;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSchemaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSchemaLastUpdateDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSchemaBaseline;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSchemaRows;
        private System.Windows.Forms.BindingSource _bsSchema;
        private System.Windows.Forms.Label label1;
        private CustomControls.BaselineGrid _dgvDynamic;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _columnDynamicSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnDynamicProjectType;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnDynamicName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnDynamicLastUpdateDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnDynamicBaseline;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnDynamicRows;
        private System.Windows.Forms.BindingSource _bsDynamic;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button _buttonRefresh;
        private System.Windows.Forms.Panel _pnlLaunch;
        private System.Windows.Forms.Button _buttonBaseline;
        private System.Windows.Forms.Button _buttonSelectAll;
        private System.Windows.Forms.Button _buttonUpdate;
        private System.Windows.Forms.Button _buttonClearAll;
        private System.Windows.Forms.Panel _pnlStatic;
        private CustomControls.BaselineGrid _dgvStatic;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnStaticProjectType;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnStaticName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnStaticLastUpdateDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnStaticBaseline;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnStaticRows;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _btTransfer;
    }
}
