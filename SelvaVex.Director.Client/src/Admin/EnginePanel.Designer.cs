namespace SelvaVex.Director.Client.Admin
{
    partial class EnginePanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView _dgv;
        private System.Windows.Forms.BindingSource _bs;
        private CustomControls.AsyncButton _btRefresh;
        private System.Windows.Forms.Button _btAdd;
        private System.Windows.Forms.Button _btModify;
        private System.Windows.Forms.Button _btDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnEngineID;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnLibrary;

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
            this._dgv = new System.Windows.Forms.DataGridView();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._btRefresh = new CustomControls.AsyncButton();
            this._btAdd = new System.Windows.Forms.Button();
            this._btModify = new System.Windows.Forms.Button();
            this._btDelete = new System.Windows.Forms.Button();
            this._columnEngineID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnLibrary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgv
            // 
            this._dgv.AllowUserToAddRows = false;
            this._dgv.AllowUserToDeleteRows = false;
            this._dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this._dgv.AutoGenerateColumns = false;
            this._dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnEngineID,
            this._columnName,
            this._columnCode,
            this._columnPath,
            this._columnLibrary});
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
            this._bs.DataMember = "Engines";
            this._bs.DataSource = new Model.MasterProxy.EnginesDataSet();
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = null;
            this._btRefresh.Location = new System.Drawing.Point(1198, 835);
            this._btRefresh.Margin = new System.Windows.Forms.Padding(6);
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
            // _columnEngineID
            // 
            this._columnEngineID.DataPropertyName = "EngineID";
            this._columnEngineID.HeaderText = "Studio Project ID";
            this._columnEngineID.Name = "_columnEngineID";
            this._columnEngineID.ReadOnly = true;
            this._columnEngineID.Visible = true;
            this._columnEngineID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // _columnName
            // 
            this._columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnName.DataPropertyName = "EngineName";
            this._columnName.HeaderText = "Name";
            this._columnName.MinimumWidth = 100;
            this._columnName.Name = "_columnName";
            this._columnName.ReadOnly = true;
            this._columnName.Width = 113;
            // 
            // _columnCode
            // 
            this._columnCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnCode.HeaderText = "Type";
            this._columnCode.MinimumWidth = 50;
            this._columnCode.Name = "_columnCode";
            this._columnCode.ReadOnly = true;
            this._columnCode.Width = 105;
            // 
            // _columnPath
            // 
            this._columnPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnPath.DataPropertyName = "InstallationPath";
            this._columnPath.HeaderText = "Installation path";
            this._columnPath.Name = "_columnPath";
            this._columnPath.ReadOnly = true;
            // 
            // _columnLibrary
            // 
            this._columnLibrary.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnLibrary.DataPropertyName = "LoadLibrary";
            this._columnLibrary.HeaderText = "Library";
            this._columnLibrary.MinimumWidth = 100;
            this._columnLibrary.Name = "_columnLibrary";
            this._columnLibrary.ReadOnly = true;
            this._columnLibrary.Width = 123;
            // 
            // EnginePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btDelete);
            this.Controls.Add(this._btModify);
            this.Controls.Add(this._btAdd);
            this.Controls.Add(this._btRefresh);
            this.Controls.Add(this._dgv);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "EnginePanel";
            this.Size = new System.Drawing.Size(1354, 885);
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
