namespace SelvaVex.Director.Client.Track.Common.Extensions
{
    partial class ExtensionsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._pnlHost = new System.Windows.Forms.Panel();
            this._btSetDefault = new System.Windows.Forms.Button();
            this._btDelete = new System.Windows.Forms.Button();
            this._btModify = new System.Windows.Forms.Button();
            this._btAdd = new System.Windows.Forms.Button();
            this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
            this._dgv = new System.Windows.Forms.DataGridView();
            this._colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colIsDefault = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._colExtensionDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colParameters = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._cbType = new System.Windows.Forms.ComboBox();
            this._lblType = new System.Windows.Forms.Label();
            this._pnlHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlHost
            // 
            this._pnlHost.Controls.Add(this._btSetDefault);
            this._pnlHost.Controls.Add(this._btDelete);
            this._pnlHost.Controls.Add(this._btModify);
            this._pnlHost.Controls.Add(this._btAdd);
            this._pnlHost.Controls.Add(this._btRefresh);
            this._pnlHost.Controls.Add(this._dgv);
            this._pnlHost.Controls.Add(this._cbType);
            this._pnlHost.Controls.Add(this._lblType);
            this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlHost.Location = new System.Drawing.Point(0, 0);
            this._pnlHost.Margin = new System.Windows.Forms.Padding(1);
            this._pnlHost.Name = "_pnlHost";
            this._pnlHost.Size = new System.Drawing.Size(925, 457);
            this._pnlHost.TabIndex = 0;
            // 
            // _btSetDefault
            // 
            this._btSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btSetDefault.Location = new System.Drawing.Point(168, 431);
            this._btSetDefault.Name = "_btSetDefault";
            this._btSetDefault.Size = new System.Drawing.Size(78, 23);
            this._btSetDefault.TabIndex = 13;
            this._btSetDefault.Text = "Set Default...";
            this._btSetDefault.UseVisualStyleBackColor = true;
            // 
            // _btDelete
            // 
            this._btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btDelete.Location = new System.Drawing.Point(252, 431);
            this._btDelete.Name = "_btDelete";
            this._btDelete.Size = new System.Drawing.Size(75, 23);
            this._btDelete.TabIndex = 12;
            this._btDelete.Text = "Delete...";
            this._btDelete.UseVisualStyleBackColor = true;
            // 
            // _btModify
            // 
            this._btModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btModify.Location = new System.Drawing.Point(87, 431);
            this._btModify.Name = "_btModify";
            this._btModify.Size = new System.Drawing.Size(75, 23);
            this._btModify.TabIndex = 11;
            this._btModify.Text = "Modify...";
            this._btModify.UseVisualStyleBackColor = true;
            // 
            // _btAdd
            // 
            this._btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btAdd.Location = new System.Drawing.Point(6, 431);
            this._btAdd.Name = "_btAdd";
            this._btAdd.Size = new System.Drawing.Size(75, 23);
            this._btAdd.TabIndex = 10;
            this._btAdd.Text = "Add...";
            this._btAdd.UseVisualStyleBackColor = true;
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = null;
            this._btRefresh.Location = new System.Drawing.Point(847, 431);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(75, 23);
            this._btRefresh.TabIndex = 3;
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
            this._colName,
            this._colIsDefault,
            this._colExtensionDisplayName,
            this._colParameters});
            this._dgv.DataSource = this._bs;
            this._dgv.Location = new System.Drawing.Point(6, 30);
            this._dgv.MultiSelect = false;
            this._dgv.Name = "_dgv";
            this._dgv.ReadOnly = true;
            this._dgv.RowHeadersVisible = false;
            this._dgv.RowHeadersWidth = 51;
            this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgv.Size = new System.Drawing.Size(916, 395);
            this._dgv.TabIndex = 2;
            // 
            // _colName
            // 
            this._colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._colName.DataPropertyName = "Name";
            this._colName.HeaderText = "Name";
            this._colName.MinimumWidth = 100;
            this._colName.Name = "_colName";
            this._colName.ReadOnly = true;
            // 
            // _colIsDefault
            // 
            this._colIsDefault.DataPropertyName = "IsDefault";
            this._colIsDefault.HeaderText = "Default";
            this._colIsDefault.MinimumWidth = 6;
            this._colIsDefault.Name = "_colIsDefault";
            this._colIsDefault.ReadOnly = true;
            this._colIsDefault.Width = 80;
            // 
            // _colExtensionDisplayName
            // 
            this._colExtensionDisplayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._colExtensionDisplayName.DataPropertyName = "ExtensionDisplayName";
            this._colExtensionDisplayName.HeaderText = "Extension";
            this._colExtensionDisplayName.MinimumWidth = 100;
            this._colExtensionDisplayName.Name = "_colExtensionDisplayName";
            this._colExtensionDisplayName.ReadOnly = true;
            // 
            // _colParameters
            // 
            this._colParameters.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._colParameters.DataPropertyName = "Parameters";
            this._colParameters.HeaderText = "Parameters";
            this._colParameters.MinimumWidth = 6;
            this._colParameters.Name = "_colParameters";
            this._colParameters.ReadOnly = true;
            // 
            // _bs
            // 
            this._bs.DataSource = typeof(SelvaVex.Director.Client.Track.Common.Extensions.ViewModelExtensionUsage);
            // 
            // _cbType
            // 
            this._cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbType.FormattingEnabled = true;
            this._cbType.Location = new System.Drawing.Point(89, 3);
            this._cbType.Name = "_cbType";
            this._cbType.Size = new System.Drawing.Size(189, 21);
            this._cbType.TabIndex = 1;
            // 
            // _lblType
            // 
            this._lblType.AutoSize = true;
            this._lblType.Location = new System.Drawing.Point(3, 6);
            this._lblType.Name = "_lblType";
            this._lblType.Size = new System.Drawing.Size(90, 15);
            this._lblType.TabIndex = 0;
            this._lblType.Text = "Extension Type";
            // 
            // ExtensionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlHost);
            this.Name = "ExtensionsPanel";
            this.Size = new System.Drawing.Size(925, 457);
            this._pnlHost.ResumeLayout(false);
            this._pnlHost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _pnlHost;
        private System.Windows.Forms.BindingSource _bs;
        private System.Windows.Forms.Label _lblType;
        private System.Windows.Forms.ComboBox _cbType;
        private System.Windows.Forms.DataGridView _dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn extensionNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn extensionClassNameDataGridViewTextBoxColumn;
        private CustomControls.AsyncButton _btRefresh;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _colIsDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colExtensionDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colParameters;
        private System.Windows.Forms.Button _btSetDefault;
        private System.Windows.Forms.Button _btDelete;
        private System.Windows.Forms.Button _btModify;
        private System.Windows.Forms.Button _btAdd;
    }
}
