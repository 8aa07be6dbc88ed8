using SelvaVex.Director.Client.Core;

namespace SelvaVex.Director.Client.Admin
{
    partial class ConcurrencyPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Components from visual studio.
        /// </summary>
        System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Panel _pnlModify;
        private System.Windows.Forms.Button _btModify;
        private System.Windows.Forms.BindingSource _bs;
        private System.Windows.Forms.Button _btRefresh;
        private System.Windows.Forms.DataGridView _dgv;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _columnDynamic;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnTag;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnLimitMaster;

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
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._pnlModify = new System.Windows.Forms.Panel();
            this._btModify = new System.Windows.Forms.Button();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._btRefresh = new System.Windows.Forms.Button();
            this._dgv = new System.Windows.Forms.DataGridView();
            this._columnDynamic = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._columnTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnLimitMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._pnlModify.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "LimitMaster";
            this.dataGridViewTextBoxColumn2.HeaderText = "Default";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "LimitTrack";
            this.dataGridViewTextBoxColumn3.HeaderText = "Track";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Tag";
            this.dataGridViewTextBoxColumn1.HeaderText = "Tag";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // _pnlModify
            // 
            this._pnlModify.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._pnlModify.Controls.Add(this._btModify);
            this._pnlModify.Location = new System.Drawing.Point(3, 359);
            this._pnlModify.Name = "_pnlModify";
            this._pnlModify.Size = new System.Drawing.Size(508, 32);
            this._pnlModify.TabIndex = 6;
            // 
            // _btModify
            // 
            this._btModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btModify.Location = new System.Drawing.Point(3, 6);
            this._btModify.Name = "_btModify";
            this._btModify.Size = new System.Drawing.Size(75, 23);
            this._btModify.TabIndex = 2;
            this._btModify.Text = "Modify...";
            this._btModify.UseVisualStyleBackColor = true;
            // 
            // _bs
            // 
            this._bs.AllowNew = false;
            this._bs.DataMember = "Concurrency";
            this._bs.DataSource = new Model.MasterProxy.PipelineConcurrencyDataSet();
            this._bs.Filter = "";
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.Location = new System.Drawing.Point(514, 367);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(75, 23);
            this._btRefresh.TabIndex = 5;
            this._btRefresh.Text = "Refresh";
            this._btRefresh.UseVisualStyleBackColor = true;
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
            this._columnDynamic,
            this._columnTag,
            this._columnLimitMaster});
            this._dgv.DataSource = this._bs;
            this._dgv.Location = new System.Drawing.Point(3, 2);
            this._dgv.MultiSelect = false;
            this._dgv.Name = "_dgv";
            this._dgv.ReadOnly = true;
            this._dgv.RowHeadersVisible = false;
            this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgv.Size = new System.Drawing.Size(586, 357);
            this._dgv.TabIndex = 4;
            // 
            // _columnDynamic
            // 
            this._columnDynamic.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnDynamic.DataPropertyName = "Dynamic";
            this._columnDynamic.HeaderText = "Dynamic";
            this._columnDynamic.Name = "_columnDynamic";
            this._columnDynamic.ReadOnly = true;
            this._columnDynamic.Width = 54;
            // 
            // _columnTag
            // 
            this._columnTag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnTag.DataPropertyName = "Tag";
            this._columnTag.HeaderText = "Tag";
            this._columnTag.Name = "_columnTag";
            this._columnTag.ReadOnly = true;
            // 
            // _columnLimitMaster
            // 
            this._columnLimitMaster.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnLimitMaster.DataPropertyName = "LimitMaster";
            this._columnLimitMaster.HeaderText = "Default";
            this._columnLimitMaster.Name = "_columnLimitMaster";
            this._columnLimitMaster.ReadOnly = true;
            this._columnLimitMaster.Width = 66;
            // 
            // ConcurrencyPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlModify);
            this.Controls.Add(this._btRefresh);
            this.Controls.Add(this._dgv);
            this.Name = "ConcurrencyPanel";
            this.Size = new System.Drawing.Size(592, 393);
            this._pnlModify.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
