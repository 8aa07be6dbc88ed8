namespace SelvaVex.Director.Client.Track.Export {
    partial class EventPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
            this._dgv = new System.Windows.Forms.DataGridView();
            this._columnEntityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnEntityID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnEventID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnEventName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnSeverity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnReceiver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnItems = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
            this._panelLaunch2 = new System.Windows.Forms.Panel();
            this._btItemSet = new System.Windows.Forms.Button();
            this._btExport = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._tbLimit = new SelvaVex.Director.Client.CustomControls.NumericTextBox();
            this._errorList = new SelvaVex.Director.Client.Track.ErrorList.ExportControl();
            this.label1 = new System.Windows.Forms.Label();
            this._cbSeverity = new SelvaVex.Director.Client.CustomControls.ThreadsafeComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            this._panelLaunch2.SuspendLayout();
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
            this._dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnEntityName,
            this._columnEntityID,
            this._columnEventID,
            this._columnEventName,
            this._columnMessage,
            this._columnSeverity,
            this._columnReceiver,
            this._columnCount,
            this._columnItems});
            this._dgv.DataSource = this._bs;
            this._dgv.Location = new System.Drawing.Point(3, 3);
            this._dgv.MultiSelect = false;
            this._dgv.Name = "_dgv";
            this._dgv.ReadOnly = true;
            this._dgv.RowHeadersVisible = false;
            this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgv.Size = new System.Drawing.Size(876, 330);
            this._dgv.TabIndex = 5;
            // 
            // _columnEntityName
            // 
            this._columnEntityName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnEntityName.DataPropertyName = "EntityName";
            this._columnEntityName.HeaderText = "Entity";
            this._columnEntityName.Name = "_columnEntityName";
            this._columnEntityName.ReadOnly = true;
            this._columnEntityName.Width = 58;
            // 
            // _columnEntityID
            // 
            this._columnEntityID.DataPropertyName = "EntityID";
            this._columnEntityID.HeaderText = "EntityID";
            this._columnEntityID.Name = "_columnEntityID";
            this._columnEntityID.ReadOnly = true;
            this._columnEntityID.Visible = false;
            // 
            // _columnEventID
            // 
            this._columnEventID.DataPropertyName = "EventID";
            this._columnEventID.HeaderText = "EventID";
            this._columnEventID.Name = "_columnEventID";
            this._columnEventID.ReadOnly = true;
            this._columnEventID.Visible = false;
            // 
            // _columnEventName
            // 
            this._columnEventName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnEventName.DataPropertyName = "EventName";
            this._columnEventName.HeaderText = "Event";
            this._columnEventName.Name = "_columnEventName";
            this._columnEventName.ReadOnly = true;
            this._columnEventName.Width = 60;
            // 
            // _columnMessage
            // 
            this._columnMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnMessage.DataPropertyName = "Message";
            this._columnMessage.HeaderText = "Message";
            this._columnMessage.Name = "_columnMessage";
            this._columnMessage.ReadOnly = true;
            // 
            // _columnSeverity
            // 
            this._columnSeverity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnSeverity.DataPropertyName = "SeverityLabel";
            this._columnSeverity.HeaderText = "Severity";
            this._columnSeverity.Name = "_columnSeverity";
            this._columnSeverity.ReadOnly = true;
            this._columnSeverity.Width = 70;
            // 
            // _columnReceiver
            // 
            this._columnReceiver.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnReceiver.DataPropertyName = "ReceiverLabel";
            this._columnReceiver.HeaderText = "Receiver";
            this._columnReceiver.Name = "_columnReceiver";
            this._columnReceiver.ReadOnly = true;
            this._columnReceiver.Width = 75;
            // 
            // _columnCount
            // 
            this._columnCount.DataPropertyName = "Count";
            this._columnCount.HeaderText = "Count";
            this._columnCount.Name = "_columnCount";
            this._columnCount.ReadOnly = true;
            // 
            // _columnItems
            // 
            this._columnItems.DataPropertyName = "Items";
            this._columnItems.HeaderText = "Items";
            this._columnItems.Name = "_columnItems";
            this._columnItems.ReadOnly = true;
            // 
            // _bs
            // 
            this._bs.DataMember = "Event";
            this._bs.DataSource = new SelvaVex.Director.Client.Model.TrackProxy.EventListDataSet();
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = "Refreshing";
            this._btRefresh.Location = new System.Drawing.Point(804, 340);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(75, 23);
            this._btRefresh.TabIndex = 5;
            // 
            // _panelLaunch2
            // 
            this._panelLaunch2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panelLaunch2.Controls.Add(this._btItemSet);
            this._panelLaunch2.Controls.Add(this._btExport);
            this._panelLaunch2.Controls.Add(this.label8);
            this._panelLaunch2.Controls.Add(this.label2);
            this._panelLaunch2.Controls.Add(this._tbLimit);
            this._panelLaunch2.Location = new System.Drawing.Point(3, 334);
            this._panelLaunch2.Name = "_panelLaunch2";
            this._panelLaunch2.Size = new System.Drawing.Size(421, 35);
            this._panelLaunch2.TabIndex = 29;
            // 
            // _btItemSet
            // 
            this._btItemSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btItemSet.Enabled = false;
            this._btItemSet.Location = new System.Drawing.Point(343, 6);
            this._btItemSet.Name = "_btItemSet";
            this._btItemSet.Size = new System.Drawing.Size(75, 23);
            this._btItemSet.TabIndex = 33;
            this._btItemSet.Text = "Item Set...";
            this._btItemSet.UseVisualStyleBackColor = true;
            // 
            // _btExport
            // 
            this._btExport.Enabled = false;
            this._btExport.Location = new System.Drawing.Point(211, 6);
            this._btExport.Name = "_btExport";
            this._btExport.Size = new System.Drawing.Size(75, 23);
            this._btExport.TabIndex = 29;
            this._btExport.Text = "Export";
            this._btExport.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(114, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 32;
            this.label8.Text = "(blank for no limit)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 31;
            this.label2.Text = "Limit";
            // 
            // _tbLimit
            // 
            this._tbLimit.Location = new System.Drawing.Point(41, 8);
            this._tbLimit.Name = "_tbLimit";
            this._tbLimit.Size = new System.Drawing.Size(67, 20);
            this._tbLimit.TabIndex = 30;
            this._tbLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _errorList
            // 
            this._errorList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._errorList.Location = new System.Drawing.Point(430, 340);
            this._errorList.Name = "_errorList";
            this._errorList.Size = new System.Drawing.Size(189, 24);
            this._errorList.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(625, 344);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "Lowest severity";
            // 
            // _cbSeverity
            // 
            this._cbSeverity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cbSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSeverity.FormattingEnabled = true;
            this._cbSeverity.Location = new System.Drawing.Point(711, 341);
            this._cbSeverity.Name = "_cbSeverity";
            this._cbSeverity.Size = new System.Drawing.Size(87, 21);
            this._cbSeverity.TabIndex = 32;
            // 
            // EventPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._cbSeverity);
            this.Controls.Add(this._errorList);
            this.Controls.Add(this._panelLaunch2);
            this.Controls.Add(this._dgv);
            this.Controls.Add(this._btRefresh);
            this.Name = "EventPanel";
            this.Size = new System.Drawing.Size(882, 366);
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            this._panelLaunch2.ResumeLayout(false);
            this._panelLaunch2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView _dgv;
        private System.Windows.Forms.BindingSource _bs;
        private SelvaVex.Director.Client.CustomControls.AsyncButton _btRefresh;
        private System.Windows.Forms.Panel _panelLaunch2;
        private System.Windows.Forms.Button _btExport;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private SelvaVex.Director.Client.CustomControls.NumericTextBox _tbLimit;
        private SelvaVex.Director.Client.Track.ErrorList.ExportControl _errorList;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnEngine;
        private System.Windows.Forms.Button _btItemSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnEntityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnEntityID;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnEventID;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnEventName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSeverity;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnReceiver;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnItems;
        private System.Windows.Forms.Label label1;
        private CustomControls.ThreadsafeComboBox _cbSeverity;
    }
}
