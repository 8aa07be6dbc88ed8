namespace SelvaVex.Director.Client.Admin
{
    partial class ConfigPanel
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
            this._btSave = new System.Windows.Forms.Button();
            this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
            this._lblCsFormat = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._tbPulseInterval = new SelvaVex.Director.Client.CustomControls.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._rbDescription = new System.Windows.Forms.RadioButton();
            this._rbMachineName = new System.Windows.Forms.RadioButton();
            this._tbSchemaServiceUrl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._gbAdditional = new System.Windows.Forms.GroupBox();
            this._dgvSettings = new SelvaVex.Director.Client.CustomControls.NewRowDataGridView();
            this._columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this._columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._sqlOptions = new SelvaVex.Utilities.SqlOptions.SqlOptionsControl();
            this.panel1.SuspendLayout();
            this._gbAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            this.SuspendLayout();
            // 
            // _btSave
            // 
            this._btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btSave.Location = new System.Drawing.Point(10, 435);
            this._btSave.Name = "_btSave";
            this._btSave.Size = new System.Drawing.Size(75, 23);
            this._btSave.TabIndex = 13;
            this._btSave.Text = "Save";
            this._btSave.UseVisualStyleBackColor = true;
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = null;
            this._btRefresh.Location = new System.Drawing.Point(596, 435);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(75, 23);
            this._btRefresh.TabIndex = 11;
            // 
            // _lblCsFormat
            // 
            this._lblCsFormat.AutoSize = true;
            this._lblCsFormat.Location = new System.Drawing.Point(2, 5);
            this._lblCsFormat.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblCsFormat.Name = "_lblCsFormat";
            this._lblCsFormat.Size = new System.Drawing.Size(152, 15);
            this._lblCsFormat.TabIndex = 28;
            this._lblCsFormat.Text = "Default connection options";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 116);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 15);
            this.label1.TabIndex = 31;
            this.label1.Text = "Director client pulse interval (milliseconds)";
            // 
            // _tbPulseInterval
            // 
            this._tbPulseInterval.Location = new System.Drawing.Point(208, 114);
            this._tbPulseInterval.Name = "_tbPulseInterval";
            this._tbPulseInterval.Size = new System.Drawing.Size(59, 20);
            this._tbPulseInterval.TabIndex = 32;
            this._tbPulseInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 139);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 15);
            this.label2.TabIndex = 33;
            this.label2.Text = "Show Servers in Director by";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._rbDescription);
            this.panel1.Controls.Add(this._rbMachineName);
            this.panel1.Location = new System.Drawing.Point(140, 136);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(180, 18);
            this.panel1.TabIndex = 34;
            // 
            // _rbDescription
            // 
            this._rbDescription.AutoSize = true;
            this._rbDescription.Location = new System.Drawing.Point(98, 2);
            this._rbDescription.Margin = new System.Windows.Forms.Padding(2);
            this._rbDescription.Name = "_rbDescription";
            this._rbDescription.Size = new System.Drawing.Size(94, 20);
            this._rbDescription.TabIndex = 1;
            this._rbDescription.TabStop = true;
            this._rbDescription.Text = "Description";
            this._rbDescription.UseVisualStyleBackColor = true;
            // 
            // _rbMachineName
            // 
            this._rbMachineName.AutoSize = true;
            this._rbMachineName.Location = new System.Drawing.Point(2, 2);
            this._rbMachineName.Margin = new System.Windows.Forms.Padding(2);
            this._rbMachineName.Name = "_rbMachineName";
            this._rbMachineName.Size = new System.Drawing.Size(117, 20);
            this._rbMachineName.TabIndex = 0;
            this._rbMachineName.TabStop = true;
            this._rbMachineName.Text = "Machine Name";
            this._rbMachineName.UseVisualStyleBackColor = true;
            // 
            // _tbSchemaServiceUrl
            // 
            this._tbSchemaServiceUrl.Location = new System.Drawing.Point(220, 90);
            this._tbSchemaServiceUrl.Name = "_tbSchemaServiceUrl";
            this._tbSchemaServiceUrl.Size = new System.Drawing.Size(456, 20);
            this._tbSchemaServiceUrl.TabIndex = 35;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 92);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 15);
            this.label3.TabIndex = 36;
            this.label3.Text = "Web Service URL for Translation Valuesets";
            // 
            // _gbAdditional
            // 
            this._gbAdditional.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gbAdditional.Controls.Add(this._dgvSettings);
            this._gbAdditional.Location = new System.Drawing.Point(4, 186);
            this._gbAdditional.Margin = new System.Windows.Forms.Padding(2);
            this._gbAdditional.Name = "_gbAdditional";
            this._gbAdditional.Padding = new System.Windows.Forms.Padding(2);
            this._gbAdditional.Size = new System.Drawing.Size(670, 237);
            this._gbAdditional.TabIndex = 37;
            this._gbAdditional.TabStop = false;
            this._gbAdditional.Text = "Additional configuration settings";
            // 
            // _dgvSettings
            // 
            this._dgvSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvSettings.AutoGenerateColumns = false;
            this._dgvSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnName,
            this._columnType,
            this._columnValue});
            this._dgvSettings.DataSource = this._bs;
            this._dgvSettings.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvSettings.Location = new System.Drawing.Point(6, 16);
            this._dgvSettings.Margin = new System.Windows.Forms.Padding(2);
            this._dgvSettings.Name = "_dgvSettings";
            this._dgvSettings.RowHeadersWidth = 25;
            this._dgvSettings.Size = new System.Drawing.Size(662, 218);
            this._dgvSettings.TabIndex = 0;
            // 
            // _columnName
            // 
            this._columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnName.DataPropertyName = "Name";
            this._columnName.HeaderText = "Name";
            this._columnName.MinimumWidth = 150;
            this._columnName.Name = "_columnName";
            this._columnName.Width = 150;
            // 
            // _columnType
            // 
            this._columnType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnType.DataPropertyName = "Type";
            this._columnType.HeaderText = "Type";
            this._columnType.MinimumWidth = 150;
            this._columnType.Name = "_columnType";
            this._columnType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._columnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this._columnType.Width = 150;
            // 
            // _columnValue
            // 
            this._columnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnValue.DataPropertyName = "Value";
            this._columnValue.HeaderText = "Value";
            this._columnValue.MinimumWidth = 9;
            this._columnValue.Name = "_columnValue";
            // 
            // _bs
            // 
            this._bs.DataMember = "Setting";
            this._bs.DataSource = new SelvaVex.Director.Client.Model.MasterProxy.ConfigDataSet();
            // 
            // _sqlOptions
            // 
            this._sqlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._sqlOptions.CsFormat = "";
            this._sqlOptions.Location = new System.Drawing.Point(3, 23);
            this._sqlOptions.ManagedProperties.Add("Data Source");
            this._sqlOptions.ManagedProperties.Add("Initial Catalog");
            this._sqlOptions.ManagedProperties.Add("MultipleActiveResultSets");
            this._sqlOptions.ManagedProperties.Add("ConnectionString");
            this._sqlOptions.ManagedProperties.Add("Application Name");
            this._sqlOptions.Name = "_sqlOptions";
            this._sqlOptions.Size = new System.Drawing.Size(674, 61);
            this._sqlOptions.TabIndex = 51;
            // 
            // ConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._sqlOptions);
            this.Controls.Add(this._gbAdditional);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._tbSchemaServiceUrl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._tbPulseInterval);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._lblCsFormat);
            this.Controls.Add(this._btSave);
            this.Controls.Add(this._btRefresh);
            this.Name = "ConfigPanel";
            this.Size = new System.Drawing.Size(677, 460);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this._gbAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _btSave;
        private CustomControls.AsyncButton _btRefresh;
        private System.Windows.Forms.Label _lblCsFormat;
        private System.Windows.Forms.Label label1;
        private CustomControls.NumericTextBox _tbPulseInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton _rbDescription;
        private System.Windows.Forms.RadioButton _rbMachineName;
        private System.Windows.Forms.TextBox _tbSchemaServiceUrl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox _gbAdditional;
        private SelvaVex.Director.Client.CustomControls.NewRowDataGridView _dgvSettings;
        private System.Windows.Forms.BindingSource _bs;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnName;
        private System.Windows.Forms.DataGridViewComboBoxColumn _columnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnValue;
        private Utilities.SqlOptions.SqlOptionsControl _sqlOptions;
    }
}
