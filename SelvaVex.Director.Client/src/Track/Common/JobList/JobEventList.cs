/*
 * Shows the events of one job, read from the track model and filtered by the severity picked in
 * the combo box. Showing the form clicks _btRefresh; its Run handler fetches the event table
 * through _GetEvents, and its Done handler binds the result to _bsEvent, which feeds the grid.
 * Picking a row enables the Samples button, which opens a modal dialog of samples for that event,
 * capped by the Limit box. Double clicking a row shows its full message in a dialog.
 */
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Client.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.JobList
{
    /// <summary>
    /// Lists a job's events at or above the chosen lowest severity. Initialize must be called
    /// before the form is shown, because showing it triggers a refresh that reads _track.
    /// </summary>
    public class JobEventList : Form
    {
        /// <summary>
        /// Set by Initialize and read when the events are fetched and when the samples dialog
        /// opens.
        /// </summary>
        SelvaVex.Director.Client.Model.Track _track;
        int _jobId;
        private System.ComponentModel.IContainer components;

        public JobEventList()
        {
            InitializeComponent();
            this.Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            this.VisibleChanged += _VisibleChanged;
            // Matches the fallback of 100 used when opening samples.
            _tbSampleCount.Text = "100";
            // The Count and Items columns get a style built from the grid's default cell style, so
            // they differ from the text columns only where that style changes them.
            var numericCellStyle = new CellStyles(_dgvEvent.DefaultCellStyle).Numeric;
            _dgvEvent.SelectionChanged += _dgvEvent_SelectionChanged;
            _dgvEvent.CellDoubleClick += _dgvEvent_CellDoubleClick;
            _dgvEvent_ColumnCount.DefaultCellStyle = numericCellStyle;
            _dgvEvent_ColumnItems.DefaultCellStyle = numericCellStyle ;

            _btSamples.Click += _btSamples_Click;
            _cbSeverity.DisplayMember = "Text";
            _cbSeverity.ValueMember = "Value";
            // Items carry the enum value as int, which _GetEvents reads back through
            // SelectedValue. Cast<int> requires SeverityLevelCode to have int as its underlying
            // type.
            _cbSeverity.DataSource = Enum.GetValues(typeof(SeverityLevelCode)).Cast<int>().Select(
                i => new
                {
                    Value = i,
                    Text = ((SeverityLevelCode)i).ToString(),
                }).ToList();

            // Replaces the designer's client size.
            Size = new Size(900, 500);

            // Load fires before the form is first displayed, so Run and Done are attached before
            // _VisibleChanged first clicks refresh.
            Load += (sender, e) => 
            {
                _btRefresh.Text = "Refresh";
                // These handlers are attached once per Load. Done binds whatever result it gets to
                // _bsEvent; the grid's columns then pick their fields by DataPropertyName.
                _btRefresh.Run += () => 
                {
                    return _GetEvents();
                };
                _btRefresh.Done += (result) => 
                {
                    _bsEvent.DataSource = result;
                };
            };
        }

        /// <summary>
        /// Only stores the values and does not refresh. A change takes effect on the next refresh,
        /// which happens when the form is shown or Refresh is clicked.
        /// </summary>
        internal void Initialize(SelvaVex.Director.Client.Model.Track track, int jobId)
        {
            _track = track;
            _jobId = jobId;
        }

        void _btSamples_Click(object sender, EventArgs e)
        {
            // This checks the selection again on click, not only through the button's Enabled
            // state, before reading row 0.
            if (0 < _dgvEvent.SelectedRows.Count)
            {
                // MultiSelect is off, so index 0 is the only selected row.
                var evRow = _dgvEvent.SelectedRows[0].GetTypedRow<SelvaVex.Director.Client.Model.TrackProxy.JobEventListDataSet.EventRow>();
                using (var dialog = new JobEventParameterList())
                {
                    dialog.Text = "Event samples";
                    // An unusable limit falls back to 100.
                    dialog.Initialize(_track, _jobId, evRow.EntityID, evRow.EventID, evRow.Message, _tbSampleCount.GetValueOrDefault(100),
                        (SelvaVex.EventSeverity)evRow.Severity, (SelvaVex.EventReceiver)evRow.Receiver);
                    // The samples dialog opens at this form's current size.
                    dialog.Size = Size;
                    dialog.ShowDialog();
                }
            }
        }

        void _dgvEvent_SelectionChanged(object sender, EventArgs e)
        {
            // The button's state follows the selection. It is set only when SelectionChanged
            // fires.
            _btSamples.Enabled = 0 < _dgvEvent.SelectedRows.Count;
        }

        JobEventListDataSet.EventDataTable _GetEvents()
        {
            // SelectedValue holds the Value member of the chosen item, the severity as an int, and
            // it is passed on as the lowest severity to list. Only the Event table of the returned
            // data set is used.
            return _track.JobEventList(_jobId, (int)_cbSeverity.SelectedValue).Event;
        }

        private void _dgvEvent_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the column header gives RowIndex -1.
            if (e.RowIndex < 0)
                return;
            // The Message cell is read by that column's index, so a double click on any cell of
            // the row shows the message. A value that is not a string, such as DBNull, becomes
            // null.
            var viewCell = _dgvEvent.Rows[e.RowIndex].Cells[_dgvEvent_ColumnMessage.Index];
            _ShowInfo(viewCell.Value as string);
        }

        private void _VisibleChanged(object sender, EventArgs e)
        {
            // Refreshes every time the form is shown, but not in the designer.
            if (!DesignMode && Visible)
            {
                // Runs the same path as a user click, including the Run and Done handlers attached
                // in Load.
                _btRefresh.PerformClick();
            }
        }

        private void _ShowInfo(string text)
        {
            // The dialog is disposed as soon as ShowDialog returns.
            using (var dialog = new InfoDialog())
            {
                dialog.ShowDialog(text);
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this._dgvEvent = new SelvaVex.Director.Client.CustomControls.DataGridViewStatus();
            this._dgvEvent_ColumnEventID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvEvent_ColumnEntityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvEvent_ColumnEventName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvEvent_ColumnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvEvent_ColumnSeverity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvEvent_ColumnReceiver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvEvent_ColumnCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvEvent_ColumnItems = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bsEvent = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this._btSamples = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._cbSeverity = new SelvaVex.Director.Client.CustomControls.ThreadsafeComboBox();
            this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
            this._tbSampleCount = new SelvaVex.Director.Client.CustomControls.NumericTextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bsEvent)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._dgvEvent);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this._cbSeverity);
            this.panel1.Controls.Add(this._btSamples);
            this.panel1.Controls.Add(this._btRefresh);
            this.panel1.Controls.Add(this._tbSampleCount);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1339, 593);
            this.panel1.TabIndex = 0;
            // 
            // _dgvEvent
            // 
            this._dgvEvent.AllowUserToAddRows = false;
            this._dgvEvent.AllowUserToDeleteRows = false;
            this._dgvEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvEvent.AutoGenerateColumns = false;
            this._dgvEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvEvent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._dgvEvent_ColumnEventID,
            this._dgvEvent_ColumnEntityName,
            this._dgvEvent_ColumnEventName,
            this._dgvEvent_ColumnMessage,
            this._dgvEvent_ColumnSeverity,
            this._dgvEvent_ColumnReceiver,
            this._dgvEvent_ColumnCount,
            this._dgvEvent_ColumnItems});
            this._dgvEvent.DataSource = this._bsEvent;
            this._dgvEvent.Location = new System.Drawing.Point(16, 11);
            this._dgvEvent.Margin = new System.Windows.Forms.Padding(4);
            this._dgvEvent.MultiSelect = false;
            this._dgvEvent.Name = "_dgvEvent";
            this._dgvEvent.ReadOnly = true;
            this._dgvEvent.RowHeadersVisible = false;
            this._dgvEvent.RowHeadersWidth = 51;
            this._dgvEvent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvEvent.Size = new System.Drawing.Size(1307, 535);
            this._dgvEvent.TabIndex = 8;
            // 
            // _dgvEvent_ColumnEventID
            // 
            this._dgvEvent_ColumnEventID.DataPropertyName = "EventID";
            this._dgvEvent_ColumnEventID.HeaderText = "EventID";
            this._dgvEvent_ColumnEventID.MinimumWidth = 6;
            this._dgvEvent_ColumnEventID.Name = "_dgvEvent_ColumnEventID";
            this._dgvEvent_ColumnEventID.ReadOnly = true;
            this._dgvEvent_ColumnEventID.Visible = false;
            this._dgvEvent_ColumnEventID.Width = 125;
            // 
            // _dgvEvent_ColumnEntityName
            // 
            this._dgvEvent_ColumnEntityName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._dgvEvent_ColumnEntityName.DataPropertyName = "EntityName";
            this._dgvEvent_ColumnEntityName.HeaderText = "Entity";
            this._dgvEvent_ColumnEntityName.MinimumWidth = 6;
            this._dgvEvent_ColumnEntityName.Name = "_dgvEvent_ColumnEntityName";
            this._dgvEvent_ColumnEntityName.ReadOnly = true;
            this._dgvEvent_ColumnEntityName.Width = 68;
            // 
            // _dgvEvent_ColumnEventName
            // 
            this._dgvEvent_ColumnEventName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._dgvEvent_ColumnEventName.DataPropertyName = "EventName";
            this._dgvEvent_ColumnEventName.HeaderText = "Event";
            this._dgvEvent_ColumnEventName.MinimumWidth = 6;
            this._dgvEvent_ColumnEventName.Name = "_dgvEvent_ColumnEventName";
            this._dgvEvent_ColumnEventName.ReadOnly = true;
            this._dgvEvent_ColumnEventName.Width = 70;
            // 
            // _dgvEvent_ColumnMessage
            // 
            this._dgvEvent_ColumnMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._dgvEvent_ColumnMessage.DataPropertyName = "Message";
            this._dgvEvent_ColumnMessage.HeaderText = "Message";
            this._dgvEvent_ColumnMessage.MinimumWidth = 6;
            this._dgvEvent_ColumnMessage.Name = "_dgvEvent_ColumnMessage";
            this._dgvEvent_ColumnMessage.ReadOnly = true;
            // 
            // _dgvEvent_ColumnSeverity
            // 
            this._dgvEvent_ColumnSeverity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._dgvEvent_ColumnSeverity.DataPropertyName = "SeverityLabel";
            this._dgvEvent_ColumnSeverity.HeaderText = "Severity";
            this._dgvEvent_ColumnSeverity.MinimumWidth = 6;
            this._dgvEvent_ColumnSeverity.Name = "_dgvEvent_ColumnSeverity";
            this._dgvEvent_ColumnSeverity.ReadOnly = true;
            this._dgvEvent_ColumnSeverity.Width = 85;
            // 
            // _dgvEvent_ColumnReceiver
            // 
            this._dgvEvent_ColumnReceiver.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._dgvEvent_ColumnReceiver.DataPropertyName = "ReceiverLabel";
            this._dgvEvent_ColumnReceiver.HeaderText = "Receiver";
            this._dgvEvent_ColumnReceiver.MinimumWidth = 6;
            this._dgvEvent_ColumnReceiver.Name = "_dgvEvent_ColumnReceiver";
            this._dgvEvent_ColumnReceiver.ReadOnly = true;
            this._dgvEvent_ColumnReceiver.Width = 91;
            // 
            // _dgvEvent_ColumnCount
            // 
            this._dgvEvent_ColumnCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._dgvEvent_ColumnCount.DataPropertyName = "Count";
            this._dgvEvent_ColumnCount.HeaderText = "Count";
            this._dgvEvent_ColumnCount.MinimumWidth = 6;
            this._dgvEvent_ColumnCount.Name = "_dgvEvent_ColumnCount";
            this._dgvEvent_ColumnCount.ReadOnly = true;
            this._dgvEvent_ColumnCount.Width = 70;
            // 
            // _dgvEvent_ColumnItems
            // 
            this._dgvEvent_ColumnItems.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._dgvEvent_ColumnItems.DataPropertyName = "Items";
            this._dgvEvent_ColumnItems.HeaderText = "Items";
            this._dgvEvent_ColumnItems.MinimumWidth = 6;
            this._dgvEvent_ColumnItems.Name = "_dgvEvent_ColumnItems";
            this._dgvEvent_ColumnItems.ReadOnly = true;
            this._dgvEvent_ColumnItems.Width = 68;
            // 
            // _bsEvent
            // 
            this._bsEvent.AllowNew = false;
            this._bsEvent.DataSource = typeof(SelvaVex.Director.Client.Model.TrackProxy.JobEventListDataSet.EventDataTable);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(984, 560);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 16);
            this.label2.TabIndex = 14;
            this.label2.Text = "Lowest severity";
            // 
            // _btSamples
            // 
            this._btSamples.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btSamples.Location = new System.Drawing.Point(16, 554);
            this._btSamples.Margin = new System.Windows.Forms.Padding(4);
            this._btSamples.Name = "_btSamples";
            this._btSamples.Size = new System.Drawing.Size(100, 28);
            this._btSamples.TabIndex = 12;
            this._btSamples.Text = "Samples...";
            this._btSamples.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(124, 560);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Limit";
            // 
            // _cbSeverity
            // 
            this._cbSeverity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cbSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSeverity.FormattingEnabled = true;
            this._cbSeverity.Location = new System.Drawing.Point(1099, 555);
            this._cbSeverity.Margin = new System.Windows.Forms.Padding(4);
            this._cbSeverity.Name = "_cbSeverity";
            this._cbSeverity.Size = new System.Drawing.Size(115, 24);
            this._cbSeverity.TabIndex = 13;
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = "Refreshing";
            this._btRefresh.Location = new System.Drawing.Point(1223, 554);
            this._btRefresh.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(100, 28);
            this._btRefresh.TabIndex = 11;
            // 
            // _tbSampleCount
            // 
            this._tbSampleCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._tbSampleCount.Location = new System.Drawing.Point(169, 556);
            this._tbSampleCount.Margin = new System.Windows.Forms.Padding(4);
            this._tbSampleCount.Name = "_tbSampleCount";
            this._tbSampleCount.Size = new System.Drawing.Size(55, 22);
            this._tbSampleCount.TabIndex = 10;
            this._tbSampleCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // JobEventList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1339, 593);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobEventList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "JobEventList";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bsEvent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panel1;
        private DataGridViewStatus _dgvEvent;
        private BindingSource _bsEvent;
        private Label label2;
        private ThreadsafeComboBox _cbSeverity;
        private Button _btSamples;
        /// <summary>
        /// Its text and its Run and Done handlers are set in the Load handler, not by the designer.
        /// </summary>
        private AsyncButton _btRefresh;
        private NumericTextBox _tbSampleCount;
        private Label label1;
        private DataGridViewTextBoxColumn _dgvEvent_ColumnEventID;
        private DataGridViewTextBoxColumn _dgvEvent_ColumnEntityName;
        private DataGridViewTextBoxColumn _dgvEvent_ColumnEventName;
        private DataGridViewTextBoxColumn _dgvEvent_ColumnMessage;
        private DataGridViewTextBoxColumn _dgvEvent_ColumnSeverity;
        private DataGridViewTextBoxColumn _dgvEvent_ColumnReceiver;
        private DataGridViewTextBoxColumn _dgvEvent_ColumnCount;
        private DataGridViewTextBoxColumn _dgvEvent_ColumnItems;
    }
}
