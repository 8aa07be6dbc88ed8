namespace SelvaVex.Director.Client.Admin
{
	partial class SecretPanel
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
			this._btDelete = new System.Windows.Forms.Button();
			this._btModify = new System.Windows.Forms.Button();
			this._btAdd = new System.Windows.Forms.Button();
			this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
			this._dgv = new System.Windows.Forms.DataGridView();
			this._bs = new System.Windows.Forms.BindingSource(this.components);
			this._colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
			this.SuspendLayout();
			// 
			// _btDelete
			// 
			this._btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btDelete.Location = new System.Drawing.Point(165, 435);
			this._btDelete.Name = "_btDelete";
			this._btDelete.Size = new System.Drawing.Size(75, 23);
			this._btDelete.TabIndex = 14;
			this._btDelete.Text = "Delete...";
			this._btDelete.UseVisualStyleBackColor = true;
			// 
			// _btModify
			// 
			this._btModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btModify.Location = new System.Drawing.Point(84, 435);
			this._btModify.Name = "_btModify";
			this._btModify.Size = new System.Drawing.Size(75, 23);
			this._btModify.TabIndex = 13;
			this._btModify.Text = "Modify...";
			this._btModify.UseVisualStyleBackColor = true;
			// 
			// _btAdd
			// 
			this._btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btAdd.Location = new System.Drawing.Point(3, 435);
			this._btAdd.Name = "_btAdd";
			this._btAdd.Size = new System.Drawing.Size(75, 23);
			this._btAdd.TabIndex = 12;
			this._btAdd.Text = "Add...";
			this._btAdd.UseVisualStyleBackColor = true;
			// 
			// _btRefresh
			// 
			this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btRefresh.BusyText = null;
			this._btRefresh.Location = new System.Drawing.Point(599, 435);
			this._btRefresh.Name = "_btRefresh";
			this._btRefresh.Size = new System.Drawing.Size(75, 23);
			this._btRefresh.TabIndex = 11;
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
            this._colName});
			this._dgv.DataSource = this._bs;
			this._dgv.Location = new System.Drawing.Point(3, 2);
			this._dgv.Margin = new System.Windows.Forms.Padding(2);
			this._dgv.MultiSelect = false;
			this._dgv.Name = "_dgv";
			this._dgv.ReadOnly = true;
			this._dgv.RowHeadersVisible = false;
			this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._dgv.Size = new System.Drawing.Size(671, 428);
			this._dgv.TabIndex = 10;
			// 
			// _bs
			// 
			this._bs.AllowNew = false;
			this._bs.DataSource = typeof(SelvaVex.Director.Secret);
			// 
			// _colName
			// 
			this._colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._colName.DataPropertyName = "Name";
			this._colName.HeaderText = "Secret";
			this._colName.Name = "_colName";
			this._colName.ReadOnly = true;
			// 
			// SecretPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._btDelete);
			this.Controls.Add(this._btModify);
			this.Controls.Add(this._btAdd);
			this.Controls.Add(this._btRefresh);
			this.Controls.Add(this._dgv);
			this.Name = "SecretPanel";
			this.Size = new System.Drawing.Size(677, 460);
			((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button _btDelete;
		private System.Windows.Forms.Button _btModify;
		private System.Windows.Forms.Button _btAdd;
		private SelvaVex.Director.Client.CustomControls.AsyncButton _btRefresh;
		private System.Windows.Forms.DataGridView _dgv;
		private System.Windows.Forms.BindingSource _bs;
		private System.Windows.Forms.DataGridViewTextBoxColumn _colName;
	}
}
