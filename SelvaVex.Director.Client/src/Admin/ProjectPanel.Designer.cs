namespace SelvaVex.Director.Client.Admin
{
	partial class ProjectPanel
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._dgv = new System.Windows.Forms.DataGridView();
			this._bs = new System.Windows.Forms.BindingSource(this.components);
			this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
			this._btAdd = new System.Windows.Forms.Button();
			this._btModify = new System.Windows.Forms.Button();
			this._btDelete = new System.Windows.Forms.Button();
			this._columnProjectID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._columnMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._columnState = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._columnSourceEngine = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._columnTargetEngine = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
			this.SuspendLayout();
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
            this._columnProjectID,
            this._columnName,
            this._columnMode,
            this._columnState,
            this._columnSourceEngine,
            this._columnTargetEngine});
			this._dgv.DataSource = this._bs;
			this._dgv.Location = new System.Drawing.Point(6, 3);
			this._dgv.MultiSelect = false;
			this._dgv.Name = "_dgv";
			this._dgv.ReadOnly = true;
			this._dgv.RowHeadersVisible = false;
			this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._dgv.Size = new System.Drawing.Size(1342, 823);
			this._dgv.TabIndex = 0;
			// 
			// _bs
			// 
			this._bs.AllowNew = false;
			this._bs.DataMember = "Projects";
			this._bs.DataSource = new SelvaVex.Director.Client.Model.MasterProxy.ProjectsDataSet();
			// 
			// _btRefresh
			// 
			this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btRefresh.BusyText = null;
			this._btRefresh.Location = new System.Drawing.Point(1198, 835);
			this._btRefresh.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this._btRefresh.Name = "_btRefresh";
			this._btRefresh.Size = new System.Drawing.Size(150, 44);
			this._btRefresh.TabIndex = 6;
			// 
			// _btAdd
			// 
			this._btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btAdd.Location = new System.Drawing.Point(6, 835);
			this._btAdd.Margin = new System.Windows.Forms.Padding(6);
			this._btAdd.Name = "_btAdd";
			this._btAdd.Size = new System.Drawing.Size(150, 44);
			this._btAdd.TabIndex = 7;
			this._btAdd.Text = "Add...";
			this._btAdd.UseVisualStyleBackColor = true;
			// 
			// _btModify
			// 
			this._btModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btModify.Location = new System.Drawing.Point(168, 835);
			this._btModify.Margin = new System.Windows.Forms.Padding(6);
			this._btModify.Name = "_btModify";
			this._btModify.Size = new System.Drawing.Size(150, 44);
			this._btModify.TabIndex = 8;
			this._btModify.Text = "Modify...";
			this._btModify.UseVisualStyleBackColor = true;
			// 
			// _btDelete
			// 
			this._btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btDelete.Location = new System.Drawing.Point(330, 835);
			this._btDelete.Margin = new System.Windows.Forms.Padding(6);
			this._btDelete.Name = "_btDelete";
			this._btDelete.Size = new System.Drawing.Size(150, 44);
			this._btDelete.TabIndex = 9;
			this._btDelete.Text = "Delete...";
			this._btDelete.UseVisualStyleBackColor = true;
			// 
			// _columnProjectID
			// 
			this._columnProjectID.DataPropertyName = "ProjectID";
			this._columnProjectID.HeaderText = "ProjectID";
			this._columnProjectID.Name = "_columnProjectID";
			this._columnProjectID.ReadOnly = true;
			this._columnProjectID.Visible = false;
			// 
			// _columnName
			// 
			this._columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._columnName.DataPropertyName = "ProjectName";
			this._columnName.HeaderText = "Name";
			this._columnName.Name = "_columnName";
			this._columnName.ReadOnly = true;
			// 
			// _columnMode
			// 
			this._columnMode.HeaderText = "Mode";
			this._columnMode.Name = "_columnMode";
			this._columnMode.ReadOnly = true;
			// 
			// _columnState
			// 
			this._columnState.HeaderText = "State";
			this._columnState.Name = "_columnState";
			this._columnState.ReadOnly = true;
			// 
			// _columnSourceEngine
			// 
			this._columnSourceEngine.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this._columnSourceEngine.DataPropertyName = "SourceEngine";
			this._columnSourceEngine.HeaderText = "Source Engine";
			this._columnSourceEngine.MinimumWidth = 150;
			this._columnSourceEngine.Name = "_columnSourceEngine";
			this._columnSourceEngine.ReadOnly = true;
			this._columnSourceEngine.Width = 150;
			// 
			// _columnTargetEngine
			// 
			this._columnTargetEngine.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this._columnTargetEngine.DataPropertyName = "TargetEngine";
			this._columnTargetEngine.HeaderText = "Target Engine";
			this._columnTargetEngine.MinimumWidth = 150;
			this._columnTargetEngine.Name = "_columnTargetEngine";
			this._columnTargetEngine.ReadOnly = true;
			this._columnTargetEngine.Width = 150;
			// 
			// ProjectPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._btDelete);
			this.Controls.Add(this._btModify);
			this.Controls.Add(this._btAdd);
			this.Controls.Add(this._btRefresh);
			this.Controls.Add(this._dgv);
			this.Margin = new System.Windows.Forms.Padding(6);
			this.Name = "ProjectPanel";
			this.Size = new System.Drawing.Size(1354, 885);
			((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.DataGridView _dgv;
		private System.Windows.Forms.BindingSource _bs;
		private SelvaVex.Director.Client.CustomControls.AsyncButton _btRefresh;
		private System.Windows.Forms.Button _btAdd;
		private System.Windows.Forms.Button _btModify;
		private System.Windows.Forms.Button _btDelete;
		private System.Windows.Forms.DataGridViewTextBoxColumn _columnProjectID;
		private System.Windows.Forms.DataGridViewTextBoxColumn _columnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn _columnMode;
		private System.Windows.Forms.DataGridViewTextBoxColumn _columnState;
		private System.Windows.Forms.DataGridViewTextBoxColumn _columnSourceEngine;
		private System.Windows.Forms.DataGridViewTextBoxColumn _columnTargetEngine;
	}
}
