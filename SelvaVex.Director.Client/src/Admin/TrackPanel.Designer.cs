namespace SelvaVex.Director.Client.Admin
{
    partial class TrackPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._btDelete = new System.Windows.Forms.Button();
            this._btModify = new System.Windows.Forms.Button();
            this._btAdd = new System.Windows.Forms.Button();
            this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._dgv = new System.Windows.Forms.DataGridView();
            this._btUsage = new System.Windows.Forms.Button();
            this._btArchiveLink = new System.Windows.Forms.Button();
            this._cbFilter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._columnServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnNumberOnServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnIsArchive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._columnMigrationDBName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnStagingDBName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnUsage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnPublish = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._columnExpireDateOnWeb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnArchivingTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // _btDelete
            // 
            this._btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btDelete.Location = new System.Drawing.Point(327, 434);
            this._btDelete.Name = "_btDelete";
            this._btDelete.Size = new System.Drawing.Size(75, 23);
            this._btDelete.TabIndex = 13;
            this._btDelete.Text = "Delete...";
            this._btDelete.UseVisualStyleBackColor = true;
            // 
            // _btModify
            // 
            this._btModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btModify.Location = new System.Drawing.Point(84, 434);
            this._btModify.Name = "_btModify";
            this._btModify.Size = new System.Drawing.Size(75, 23);
            this._btModify.TabIndex = 12;
            this._btModify.Text = "Modify...";
            this._btModify.UseVisualStyleBackColor = true;
            // 
            // _btAdd
            // 
            this._btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btAdd.Location = new System.Drawing.Point(3, 434);
            this._btAdd.Name = "_btAdd";
            this._btAdd.Size = new System.Drawing.Size(75, 23);
            this._btAdd.TabIndex = 11;
            this._btAdd.Text = "Add...";
            this._btAdd.UseVisualStyleBackColor = true;
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = null;
            this._btRefresh.Location = new System.Drawing.Point(599, 434);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(75, 23);
            this._btRefresh.TabIndex = 10;
            // 
            // _bs
            // 
            this._bs.AllowNew = false;
            this._bs.DataMember = "Tracks";
            this._bs.DataSource = new SelvaVex.Director.Client.Model.MasterProxy.TracksDataSet();
            // 
            // _dgv
            // 
            this._dgv.AllowUserToAddRows = false;
            this._dgv.AllowUserToDeleteRows = false;
            this._dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgv.AutoGenerateColumns = false;
            this._dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnServer,
            this._columnNumberOnServer,
            this._columnIsArchive,
            this._columnMigrationDBName,
            this._columnStagingDBName,
            this._columnUsage,
            this._columnPublish,
            this._columnExpireDateOnWeb,
            this._columnArchivingTo});
            this._dgv.DataSource = this._bs;
            this._dgv.Location = new System.Drawing.Point(3, 2);
            this._dgv.Margin = new System.Windows.Forms.Padding(2);
            this._dgv.MultiSelect = false;
            this._dgv.Name = "_dgv";
            this._dgv.ReadOnly = true;
            this._dgv.RowHeadersVisible = false;
            this._dgv.RowHeadersWidth = 51;
            this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgv.Size = new System.Drawing.Size(671, 426);
            this._dgv.TabIndex = 10;
            // 
            // _btUsage
            // 
            this._btUsage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btUsage.Location = new System.Drawing.Point(165, 434);
            this._btUsage.Name = "_btUsage";
            this._btUsage.Size = new System.Drawing.Size(75, 23);
            this._btUsage.TabIndex = 14;
            this._btUsage.Text = "Usage...";
            this._btUsage.UseVisualStyleBackColor = true;
            // 
            // _btArchiveLink
            // 
            this._btArchiveLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btArchiveLink.Location = new System.Drawing.Point(246, 434);
            this._btArchiveLink.Name = "_btArchiveLink";
            this._btArchiveLink.Size = new System.Drawing.Size(75, 23);
            this._btArchiveLink.TabIndex = 15;
            this._btArchiveLink.Text = "Archiving...";
            this._btArchiveLink.UseVisualStyleBackColor = true;
            // 
            // _cbFilter
            // 
            this._cbFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbFilter.FormattingEnabled = true;
            this._cbFilter.Location = new System.Drawing.Point(518, 435);
            this._cbFilter.Margin = new System.Windows.Forms.Padding(2);
            this._cbFilter.Name = "_cbFilter";
            this._cbFilter.Size = new System.Drawing.Size(78, 21);
            this._cbFilter.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(486, 438);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 15);
            this.label1.TabIndex = 17;
            this.label1.Text = "Filter";
            // 
            // _columnServer
            // 
            this._columnServer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnServer.DataPropertyName = "Server";
            this._columnServer.FillWeight = 25F;
            this._columnServer.HeaderText = "Execution Server";
            this._columnServer.MinimumWidth = 6;
            this._columnServer.Name = "_columnServer";
            this._columnServer.ReadOnly = true;
            // 
            // _columnNumberOnServer
            // 
            this._columnNumberOnServer.DataPropertyName = "NumberOnServer";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this._columnNumberOnServer.DefaultCellStyle = dataGridViewCellStyle1;
            this._columnNumberOnServer.HeaderText = "#";
            this._columnNumberOnServer.MinimumWidth = 6;
            this._columnNumberOnServer.Name = "_columnNumberOnServer";
            this._columnNumberOnServer.ReadOnly = true;
            this._columnNumberOnServer.Width = 25;
            // 
            // _columnIsArchive
            // 
            this._columnIsArchive.DataPropertyName = "IsArchive";
            this._columnIsArchive.HeaderText = "Archive";
            this._columnIsArchive.MinimumWidth = 6;
            this._columnIsArchive.Name = "_columnIsArchive";
            this._columnIsArchive.ReadOnly = true;
            this._columnIsArchive.Width = 50;
            // 
            // _columnMigrationDBName
            // 
            this._columnMigrationDBName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnMigrationDBName.DataPropertyName = "MigrationDB_Name";
            this._columnMigrationDBName.HeaderText = "Migration DB";
            this._columnMigrationDBName.MinimumWidth = 150;
            this._columnMigrationDBName.Name = "_columnMigrationDBName";
            this._columnMigrationDBName.ReadOnly = true;
            this._columnMigrationDBName.Width = 150;
            // 
            // _columnStagingDBName
            // 
            this._columnStagingDBName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnStagingDBName.DataPropertyName = "StagingDB_Name";
            this._columnStagingDBName.HeaderText = "Staging DB";
            this._columnStagingDBName.MinimumWidth = 150;
            this._columnStagingDBName.Name = "_columnStagingDBName";
            this._columnStagingDBName.ReadOnly = true;
            this._columnStagingDBName.Width = 150;
            // 
            // _columnUsage
            // 
            this._columnUsage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnUsage.DataPropertyName = "Usage";
            this._columnUsage.FillWeight = 25F;
            this._columnUsage.HeaderText = "Usage";
            this._columnUsage.MinimumWidth = 100;
            this._columnUsage.Name = "_columnUsage";
            this._columnUsage.ReadOnly = true;
            // 
            // _columnPublish
            // 
            this._columnPublish.DataPropertyName = "Publish";
            this._columnPublish.HeaderText = "Publish";
            this._columnPublish.MinimumWidth = 6;
            this._columnPublish.Name = "_columnPublish";
            this._columnPublish.ReadOnly = true;
            this._columnPublish.Width = 50;
            // 
            // _columnExpireDateOnWeb
            // 
            this._columnExpireDateOnWeb.DataPropertyName = "ExpireDateOnWeb";
            this._columnExpireDateOnWeb.HeaderText = "Expiry";
            this._columnExpireDateOnWeb.MinimumWidth = 6;
            this._columnExpireDateOnWeb.Name = "_columnExpireDateOnWeb";
            this._columnExpireDateOnWeb.ReadOnly = true;
            this._columnExpireDateOnWeb.Width = 90;
            // 
            // _columnArchivingTo
            // 
            this._columnArchivingTo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnArchivingTo.DataPropertyName = "ArchivingTo";
            this._columnArchivingTo.HeaderText = "Archiving";
            this._columnArchivingTo.MinimumWidth = 150;
            this._columnArchivingTo.Name = "_columnArchivingTo";
            this._columnArchivingTo.ReadOnly = true;
            this._columnArchivingTo.Width = 150;
            // 
            // TrackPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._cbFilter);
            this.Controls.Add(this._btArchiveLink);
            this.Controls.Add(this._btUsage);
            this.Controls.Add(this._dgv);
            this.Controls.Add(this._btDelete);
            this.Controls.Add(this._btModify);
            this.Controls.Add(this._btAdd);
            this.Controls.Add(this._btRefresh);
            this.Name = "TrackPanel";
            this.Size = new System.Drawing.Size(677, 460);
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CustomControls.AsyncButton _btRefresh;
        private System.Windows.Forms.Button _btDelete;
        private System.Windows.Forms.Button _btModify;
        private System.Windows.Forms.Button _btAdd;
        private System.Windows.Forms.BindingSource _bs;
        private System.Windows.Forms.DataGridView _dgv;
        private System.Windows.Forms.Button _btUsage;
        private System.Windows.Forms.Button _btArchiveLink;
        private System.Windows.Forms.ComboBox _cbFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnServer;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnNumberOnServer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _columnIsArchive;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnMigrationDBName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnStagingDBName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnUsage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _columnPublish;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnExpireDateOnWeb;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnArchivingTo;

    }
}
