/*
 * Loads conversion events through an AsyncButton: its Run asks Track for the list at the chosen
 * lowest severity, and its Done binds the result to the grid. The first display triggers that same
 * refresh. The selected rows feed two job flows: Import groups them by entity into one
 * ImportEntityImport job sent with a chosen extension usage, while Item Set sends one ItemSet job
 * per row. The error-list export control fetches its own copy of the list when asked. The job
 * buttons are enabled only while a row is selected, and the launch strip depends on the domain's
 * ImportWizard access.
 */
namespace SelvaVex.Director.Client.Track.Import
{
    using SelvaVex.Director.Client.Core;
    using SelvaVex.Director.Client.CustomControls;
    using SelvaVex.Director.Client.Track.ErrorList;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Lists conversion events at or above the chosen lowest severity and submits import or
    /// item-set jobs built from the selected grid rows.
    /// </summary>
    internal class EventPanel : TrackPanelBase
    {
        /// <summary>
        /// Owns the BindingSource created in InitializeComponent and is disposed with it in
        /// Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Bound at design time to the Event table of a new, empty EventListDataSet, so the grid
        /// has its bound columns before the first refresh.
        /// </summary>
        private System.Windows.Forms.BindingSource _bs;
        private ExportControl _errorList;
        private System.Windows.Forms.Panel _panelLaunch;
        private System.Windows.Forms.Button _btImport;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Read only when an Import job is built; its value becomes both the job's Limit and the
        /// number in the job name.
        /// </summary>
        private NumericTextBox _tbLimit;
        private AsyncButton _btRefresh;
        private System.Windows.Forms.DataGridView _dgv;
        private System.Windows.Forms.Button _btItemSet;
        private System.Windows.Forms.Label label1;
        private ThreadsafeComboBox _cbSeverity;
        /// <summary>
        /// Starts checked, so Import jobs include descendants unless the user clears the box before
        /// submitting.
        /// </summary>
        private System.Windows.Forms.CheckBox _cbIncludeDescendants;
        private DataGridViewTextBoxColumn _columnEntityName;
        private DataGridViewTextBoxColumn _columnEntityID;
        private DataGridViewTextBoxColumn _columnEventID;
        private DataGridViewTextBoxColumn _columnEventName;
        private DataGridViewTextBoxColumn _columnMessage;
        private DataGridViewTextBoxColumn _columnSeverity;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnReceiver;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnItems;

        public EventPanel()
        {
            // Must run first, because every line below uses controls that InitializeComponent
            // creates.
            this.InitializeComponent();

            // Handlers are attached before ClearSelection so the Import and Item Set buttons
            // follow the empty starting selection.
            _dgv.SelectionChanged += _dgv_SelectionChanged;
            _dgv.DoubleClick += _dgv_DoubleClick;
            _dgv.ClearSelection();

            // The Count and Items columns share one numeric style built from the grid's default
            // style.
            var numericCellStyle = new CellStyles(_dgv.DefaultCellStyle).Numeric;

            _columnCount.DefaultCellStyle = numericCellStyle;
            _columnItems.DefaultCellStyle = numericCellStyle;

            _btImport.Click += _btImport_Click;
            _btItemSet.Click += _btItemSet_Click;

            // Run casts SelectedValue to int, which only works once the severity list below is
            // bound with Value as ValueMember.
            _btRefresh.Run += () =>
                Track.EventList(false, (int)_cbSeverity.SelectedValue);
            // A result of any other type becomes null through the as cast before it reaches
            // RefreshList.
            _btRefresh.Done += r =>
                _dgv.RefreshList(r as SelvaVex.Director.Client.Model.TrackProxy.EventListDataSet, null);
            _btRefresh.Text = "Refresh";

            _errorList.DataSetRequested += _errorList_DataSetRequested;

            _cbSeverity.DisplayMember = "Text";
            _cbSeverity.ValueMember = "Value";
            // Each entry carries the enum's underlying int as Value and its name as Text, so
            // SelectedValue is the raw severity number.
            _cbSeverity.DataSource =
                Enum
                .GetValues(typeof(SeverityLevelCode))
                .Cast<int>()
                .Select(i => new { Value = i, Text = ((SeverityLevelCode)i).ToString() })
                .ToList();
        }

        protected override void DomainAccessChanged(SelvaVex.Director.Client.Model.Domain domain)
        {
            // Hides the whole launch strip, including limit, Import and Item Set, for users
            // without the ImportWizard permission.
            _panelLaunch.Visible = domain.CheckAccess(SelvaVex.Director.Client.Model.DirectorPermission.ImportWizard);
        }

        protected override void FirstDisplay()
        {
            // The first load goes through the same async Run and Done path as a manual refresh.
            _btRefresh.PerformClick();
        }

        private void _dgv_DoubleClick(object sender, EventArgs e)
        {
            var selected = _dgv.GetTypedRowsSelected<SelvaVex.Director.Client.Model.TrackProxy.EventListDataSet.EventRow>().FirstOrDefault();
            if (selected != null)
            {
                new InfoDialog().ShowDialog(selected.Message);
            }
        }

        /// <summary>
        /// Nothing is submitted unless the extension dialog returns OK. ExtensionUsageID and
        /// WaitForDebug are read inside the using block, while the dialog is still alive.
        /// </summary>
        private void _btImport_Click(object sender, EventArgs e)
        {
            using (var extensionSubmitter = new Common.ExtensionSubmitDialog(Track.ExtensionUsageTypeList(SelvaVex.Director.ExtensionType.Import)))
            {
                extensionSubmitter.Text = "Import";
                if (System.Windows.Forms.DialogResult.OK == extensionSubmitter.ShowDialog())
                {
                    // A blank limit box gives 0, which label8 presents as no limit.
                    var limit = _tbLimit.GetValueOrDefault(0);
                    // The checkbox is read once at submit time, so later changes do not affect a
                    // job already sent.
                    var includeDescendants = _cbIncludeDescendants.Checked;

                    var job = new SelvaVex.Director.JobParameters.ImportEntityImport
                    {
                        Action = "ImportByEvent",
                        Limit = limit,
                        IncludeDescendants = includeDescendants,
                        ExtensionUsageID = extensionSubmitter.ExtensionUsageID
                    };

                    // With MultiSelect off this holds at most one row; grouping still gives one
                    // AddEntityEvents call per entity, ordered by name.
                    var entitySet =
                        from r in _dgv.GetTypedRowsSelected<SelvaVex.Director.Client.Model.TrackProxy.EventListDataSet.EventRow>()
                        group r by new { r.EntityID, r.EntityName };

                    foreach (var entity in from r in entitySet
                                           orderby r.Key.EntityName
                                           select new { r.Key.EntityID, r.Key.EntityName, Rows = r })
                    {
                        // Each group gets its own holder from AddEntityEvents, and that group's
                        // rows are added to it below.
                        var entityEvents = job.AddEntityEvents(entity.EntityID, entity.EntityName);
                        foreach (var row in entity.Rows)
                        {
                            // An empty EventID marks a system event, which is sent without an ID;
                            // any other ID is sent as a user event.
                            if (Guid.Empty == row.EventID)
                            {
                                entityEvents.AddSystemEvent(row.EngineLabel, row.Message);
                            }
                            else
                            {
                                entityEvents.AddUserEvent(row.EngineLabel, row.EventID, row.Message);
                            }
                        }
                    }

                    // The job name is "Event" for limit 0 and "Event 25" for limit 25; Trim drops
                    // the trailing space left by the empty limit.
                    Track.JobSubmit(job, string.Concat("Event ", limit == 0 ? string.Empty : limit.ToString()).Trim(), extensionSubmitter.WaitForDebug);
                }
            }
        }

        private void _btItemSet_Click(object sender, EventArgs e)
        {
            // Each selected row becomes a separate ItemSet job, all sent through the one submitter
            // the dialog provides.
            SubmitJobDialog.Ask(Track, submitter =>
            {
                var rows = _dgv.GetTypedRowsSelected<SelvaVex.Director.Client.Model.TrackProxy.EventListDataSet.EventRow>();

                foreach (var row in rows)
                {
                    var job = new SelvaVex.Director.JobParameters.ItemSet
                    {
                        EntityID = row.EntityID,
                        Message = row.Message,
                        Engine = row.EngineLabel
                    };

                    // This uses the same system-or-user test as the Import path, but here an
                    // EventID is set on the job only for user events.
                    if (Guid.Empty == row.EventID)
                    {
                        job.Action = "CreateEventSystem";
                    }
                    else
                    {
                        job.Action = "CreateEventUser";
                        job.EventID = row.EventID;
                    }

                    // Every job from one click gets the same title, so jobs from several rows can
                    // be told apart only by their parameters.
                    submitter.SubmitJob(job, "Create from event");
                }
            }
            , "Create Item Set(s)");
        }

        /// <summary>
        /// ExportControl raises this when the user exports the list. The handler fills in the data
        /// set and labels the export with project type Conversion and the current project's name.
        /// </summary>
        private void _errorList_DataSetRequested(object sender, ExportControl.DataSetRequestEventArgs e)
        {
            // Export fetches the list again with the current severity, so it can differ from the
            // rows on screen.
            e.DataSet = Track.EventList(false, (int)_cbSeverity.SelectedValue);
            e.ProjectType = "Conversion";
            e.ProjectName = Track.Project.ProjectName;
        }

        private void _dgv_SelectionChanged(object sender, EventArgs e)
        {
            // Both job buttons need at least one selected row.
            var enable = _dgv.SelectedRows.Count > 0;

            _btImport.Enabled = enable;
            _btItemSet.Enabled = enable;
        }

        #region Dispose treasure chest

        /// <summary>
        /// The components container, and with it the BindingSource, is disposed only on an explicit
        /// dispose, and always before the base class is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are created and placed, and the grid and binding
        /// source sit between BeginInit and EndInit, so nothing is laid out or bound half-built.
        /// AutoGenerateColumns is off, so the grid shows only the nine listed columns, each bound
        /// by DataPropertyName; EntityID and EventID are bound but hidden. MultiSelect is off, so
        /// the grid selects at most one row at a time. Import and Item Set start disabled, and the
        /// selection handler enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._errorList = new SelvaVex.Director.Client.Track.ErrorList.ExportControl();
            this._panelLaunch = new System.Windows.Forms.Panel();
            this._cbIncludeDescendants = new System.Windows.Forms.CheckBox();
            this._btItemSet = new System.Windows.Forms.Button();
            this._btImport = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._tbLimit = new SelvaVex.Director.Client.CustomControls.NumericTextBox();
            this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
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
            this.label1 = new System.Windows.Forms.Label();
            this._cbSeverity = new SelvaVex.Director.Client.CustomControls.ThreadsafeComboBox();
            this._panelLaunch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            this.SuspendLayout();
            // 
            // _errorList
            // 
            this._errorList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._errorList.Location = new System.Drawing.Point(536, 253);
            this._errorList.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._errorList.Name = "_errorList";
            this._errorList.Size = new System.Drawing.Size(189, 24);
            this._errorList.TabIndex = 29;
            // 
            // _panelLaunch
            // 
            this._panelLaunch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panelLaunch.Controls.Add(this._cbIncludeDescendants);
            this._panelLaunch.Controls.Add(this._btItemSet);
            this._panelLaunch.Controls.Add(this._btImport);
            this._panelLaunch.Controls.Add(this.label8);
            this._panelLaunch.Controls.Add(this.label2);
            this._panelLaunch.Controls.Add(this._tbLimit);
            this._panelLaunch.Location = new System.Drawing.Point(3, 253);
            this._panelLaunch.Name = "_panelLaunch";
            this._panelLaunch.Size = new System.Drawing.Size(526, 24);
            this._panelLaunch.TabIndex = 28;
            // 
            // _cbIncludeDescendants
            // 
            this._cbIncludeDescendants.AutoSize = true;
            this._cbIncludeDescendants.Checked = true;
            this._cbIncludeDescendants.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cbIncludeDescendants.Location = new System.Drawing.Point(203, 3);
            this._cbIncludeDescendants.Name = "_cbIncludeDescendants";
            this._cbIncludeDescendants.Size = new System.Drawing.Size(125, 17);
            this._cbIncludeDescendants.TabIndex = 54;
            this._cbIncludeDescendants.Text = "Include descendants";
            this._cbIncludeDescendants.UseVisualStyleBackColor = true;
            // 
            // _btItemSet
            // 
            this._btItemSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btItemSet.Enabled = false;
            this._btItemSet.Location = new System.Drawing.Point(448, 0);
            this._btItemSet.Name = "_btItemSet";
            this._btItemSet.Size = new System.Drawing.Size(75, 23);
            this._btItemSet.TabIndex = 27;
            this._btItemSet.Text = "Item Set...";
            this._btItemSet.UseVisualStyleBackColor = true;
            // 
            // _btImport
            // 
            this._btImport.Enabled = false;
            this._btImport.Location = new System.Drawing.Point(334, 0);
            this._btImport.Name = "_btImport";
            this._btImport.Size = new System.Drawing.Size(75, 23);
            this._btImport.TabIndex = 14;
            this._btImport.Text = "Import...";
            this._btImport.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(108, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = "(blank for no limit)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Limit";
            // 
            // _tbLimit
            // 
            this._tbLimit.Location = new System.Drawing.Point(35, 2);
            this._tbLimit.Name = "_tbLimit";
            this._tbLimit.Size = new System.Drawing.Size(67, 20);
            this._tbLimit.TabIndex = 24;
            this._tbLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = "Refreshing";
            this._btRefresh.Location = new System.Drawing.Point(910, 253);
            this._btRefresh.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(75, 23);
            this._btRefresh.TabIndex = 21;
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
            this._dgv.Size = new System.Drawing.Size(980, 238);
            this._dgv.TabIndex = 28;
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
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(731, 257);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "Lowest severity";
            // 
            // _cbSeverity
            // 
            this._cbSeverity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cbSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSeverity.FormattingEnabled = true;
            this._cbSeverity.Location = new System.Drawing.Point(817, 254);
            this._cbSeverity.Name = "_cbSeverity";
            this._cbSeverity.Size = new System.Drawing.Size(87, 21);
            this._cbSeverity.TabIndex = 30;
            // 
            // EventPanel
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this._cbSeverity);
            this.Controls.Add(this._dgv);
            this.Controls.Add(this._panelLaunch);
            this.Controls.Add(this._errorList);
            this.Controls.Add(this._btRefresh);
            this.Name = "EventPanel";
            this.Size = new System.Drawing.Size(986, 277);
            this._panelLaunch.ResumeLayout(false);
            this._panelLaunch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
