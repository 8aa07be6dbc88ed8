/*
 * A WinForms panel that lists a track's export entities in a grouped grid and starts export,
 * unload, resynch and ignore jobs for them. Refresh runs Track.ExportListEntityStatus through the
 * AsyncButton, and its Done callback passes the result to _Refresh. _Refresh binds the grid,
 * inserts an icon column, records column indexes and restores the previous selection. Each action
 * handler builds an EntitySelectionDialog from _ds and the selected rows through
 * _GetSelectionDialog, then submits requests to the track. _ds and the _idx fields are assigned
 * only in _Refresh, so every handler that reads them depends on at least one refresh having
 * completed.
 */
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.FileServices;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Client.Properties;
using SelvaVex.Director.JobParameters;
using SelvaVex.Utilities;
using OutlookStyleControls;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Export {
    /// <summary>
    ///  Lists out all entities availible for export, export them to file, transfer to target, unload, resynch.
    /// </summary>
    class EntitiesPanel : TrackPanelBase {
        /// <summary>
        /// Shared images for the status icon column: ready, not ready, and blank when the Ready
        /// value is missing or unparsable.
        /// </summary>
        private static readonly System.Drawing.Bitmap _readyImg = Resources.Completed;
        private static readonly System.Drawing.Bitmap _notReadyImg = Resources.Faulted;
        private static readonly System.Drawing.Bitmap _none = Resources.None;

        private enum LoadMode {
            AllReadyObjects,
            SelectedRows,
        }

        /// <summary>
        /// Status list from the most recent _Refresh; null until the first refresh. Selection,
        /// dialog and dependency handlers all look entities up in it.
        /// </summary>
        private ExportEntityStatusList _ds;
        /// <summary>
        /// Grid column index of the hidden EntityID column. It is one more than the dataset column
        /// index because _Refresh inserts the icon column at position 0.
        /// </summary>
        private int _idxEntityID;
        private int _idxEntityName;
        /// <summary>
        /// Grid index of the hidden Ignored column, shifted by one for the icon column like the
        /// other indexes.
        /// </summary>
        private int _idxIgnored;

        private System.ComponentModel.IContainer components;
        private AsyncButton _btRefresh;
        private OutlookGrid _dgv;
        private Button _btDependencies;
        private Panel _panelLaunch1;
        private Button _btUnload;
        private Button _btResynch;
        private Button _btExport;
        private Button _btIgnore;
        private ThreadsafeCheckBox _cbIncludeIgnored;
        private Label label1;
        private Button _btTransfer;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EntitiesPanel() {
            // Must run first, because it creates the controls that the subscriptions below attach
            // to.
            InitializeComponent();

            _btDependencies.Click += _btDependencies_Click;
            _btExport.Click += _btExport_Click;
            _btUnload.Click += _btUnload_Click;
            _btResynch.Click += _btResynch_Click;
            _btIgnore.Click += _btIgnore_Click;
            _btTransfer.Click += _BtTransferOnClick;

            // Stays hidden until the selection handler finds the selected rows all share one
            // Ignored state.
            _btIgnore.Visible = false;
            // The fetch passes the View ignored checkbox state. Done converts the result with as,
            // so a result of another type reaches _Refresh as null.
            _btRefresh.Run += () => Track.ExportListEntityStatus(_cbIncludeIgnored.Checked);
            _btRefresh.Done += result => _Refresh(result as ExportEntityStatusList);
            _btRefresh.Text = "Refresh";

            _dgv.AutoGenerateColumns = false;
            _dgv.SelectionChanged += _dgv_SelectionChanged;
            _dgv.KeyDown += _dgv_KeyDown;
        }

        private void _dgv_KeyDown(object sender, KeyEventArgs e) {
            if (0 < _dgv.SelectedRows.Count && e.Control && e.KeyCode == Keys.I) {
                StringBuilder sb = new StringBuilder();
                foreach (DataGridViewRow r in _dgv.GetSelected()) {
                    sb.AppendLineFormat("-- EntityID:   {0}", r.Cells[_idxEntityID].Value.ToString().ToLower());
                    sb.AppendLineFormat("-- EntityName: {0}", r.Cells[_idxEntityName].Value);
                    sb.AppendLine();
                }
                Clipboard.SetDataObject(new DataObject(DataFormats.Text, sb.ToString()));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Process state of track.
        /// </summary>
        protected override void ProcessStateChange(ProcessState newState) {
            // Reads the track's current state rather than the newState argument. Launch buttons
            // and Refresh are enabled together and disabled together.
            var isResponsive = Track.ProcessState.IsResponsive();
            _panelLaunch1.Enabled = isResponsive;
            _btRefresh.Enabled = isResponsive;
            return;
        }

        /// <summary>
        /// Permissions change.
        /// </summary>
        protected override void DomainAccessChanged(Domain domain) {
            // Controls visibility only, while ProcessStateChange controls Enabled. Without
            // ExportEntity permission the whole launch panel is hidden, but Refresh and
            // Dependencies stay visible.
            bool hasAccess = domain.CheckAccess(DirectorPermission.ExportEntity);
            _panelLaunch1.Visible = hasAccess;
        }

        protected override void FirstDisplay() {
            // Loads the grid automatically on first display only when the track is responsive.
            // Otherwise the grid stays empty until Refresh is clicked.
            if (Track.ProcessState.IsResponsive()) {
                _btRefresh.PerformClick();
            }
        }

        private void _BtTransferOnClick(object sender, EventArgs args) {
            // Opens a modal download dialog on the track's Unloaded folder; the using block
            // disposes it after it closes.
            using (var dlg = new FileDownloadDialog(base.Track, MigTrackFolder.Unloaded)) {
                dlg.Text = "Unloaded files";
                dlg.ShowDialog();
            }
        }

        private void _btIgnore_Click(object sender, EventArgs e) {
            // The direction comes from the button text that _dgv_SelectionChanged set: "Ignore..."
            // sets the flag, and "Include..." clears it.
            var ignore = _btIgnore.Text.StartsWith("Ignore");
            // When ignoring, the filter offers only rows with Ignored == false, and when including
            // only rows with Ignored == true, so the dialog never lists entities already in the
            // target state.
            using (var selectionDialog = _GetSelectionDialog(ignore ? "Ignore selected entites?" : "Include selected entites?", r => r.Ignored == !ignore)) {
                selectionDialog.ShowCriteria = false;
                selectionDialog.ShowLimit = false;
                selectionDialog.ShowWaitForDebug = false;
                selectionDialog.SubmitButtonText = "Ok";
                // Makes one ExportEntitySetIgnored call per chosen entity, then refreshes the grid
                // so the new flags and the button text show.
                if (DialogResult.OK == selectionDialog.ShowDialog()) {
                    foreach (KeyValuePair<Guid, String> i in selectionDialog.Selected) {
                        Track.ExportEntitySetIgnored(i.Key, ignore);
                    }
                    _btRefresh.PerformClick();
                }
            }
        }

        private void _btResynch_Click(object sender, EventArgs e) {
            // Submits one separate ExportEntityResynch job per chosen entity, using the entity
            // name as the job description.
            using (var selectionDialog = _GetSelectionDialog("Resynch entities")) {
                selectionDialog.ShowCriteria = false;
                selectionDialog.ShowLimit = false;
                if (DialogResult.OK == selectionDialog.ShowDialog()) {
                    foreach (KeyValuePair<Guid, String> i in selectionDialog.Selected) {
                        ExportEntityResynch request = new ExportEntityResynch() { EntityID = i.Key, Name = i.Value };
                        Track.JobSubmit(request, i.Value, selectionDialog.WaitForDebug);
                    }
                }
            }
        }

        private void _dgv_SelectionChanged(object sender, EventArgs e) {
            // Dependencies is enabled only when exactly one row is selected.
            var rowList = _dgv.GetSelected().ToList();
            _btDependencies.Enabled = (1 == rowList.Count);
            // Collects the distinct Ignored flags of the selected rows by looking up each hidden
            // EntityID in _ds. For example, two selected ignored rows give [true] and show
            // "Include...". A mix gives [true, false], and no selection gives [], and both of
            // those hide the button.
            var statusList = rowList.Select(r => Guid.Parse(r.Cells[_idxEntityID].Value.ToString())).Select(i => _ds.Entity.FindByEntityID(i).Ignored).Distinct().ToList();
            if (1 == statusList.Count) {
                _btIgnore.Visible = true;
                _btIgnore.Text = statusList[0] ? "Include..." : "Ignore...";
            } else {
                _btIgnore.Visible = false;
            }
        }

        private void _btExport_Click(object sender, EventArgs e) {
            // Export shows fast-track options and fills the serializer list and the fast-track
            // target deserializer and unloader lists from the track's extension usages.
            using (var selectionDialog = _GetSelectionDialog("Export entities")) {
                selectionDialog.ShowFastTrack = true;
                selectionDialog.SetExtensionUsages("Auditor", Track.ExtensionUsageTypeList(ExtensionType.ExportSerializer), false);
                selectionDialog.SetTargetAuditorUsages(Track.ExtensionUsageTypeList(ExtensionType.ImportDeserializer));
                selectionDialog.SetTargetUnloaderUsages(Track.ExtensionUsageTypeList(ExtensionType.ImportFilesUnloader));
                if (DialogResult.OK == selectionDialog.ShowDialog()) {
                    // Reads the dialog settings once; every request submitted below shares them.
                    var mode = selectionDialog.Mode;
                    var limit = selectionDialog.Limit;
                    var key = selectionDialog.Key;
                    var crit = selectionDialog.CriteriaInfo;
                    var profilingLevel = selectionDialog.ProfilingLevel;
                    var fastTrack = selectionDialog.FastTrack;
                    // Submits one job per selected entity, described as the entity name followed
                    // by the dialog's CriteriaInfo text.
                    foreach (KeyValuePair<Guid, String> i in selectionDialog.Selected) {
                        Guid batchID = i.Key;
                        String batchName = i.Value;
                        var desc = $"{batchName}{crit}";

                        ExportEntityExport request = new ExportEntityExport() {
                            Action = "ExportByEntityID",
                            Limit = limit,
                            EntityID = batchID,
                            EntityName = batchName,
                            Mode = mode,
                            ProfilingLevel = profilingLevel,
                            Key = key,
                            FastTrack = fastTrack
                        };

                        // Guid.Empty means no extension was picked, so the request keeps its
                        // default ExtensionUsageID.
                        if (Guid.Empty != selectionDialog.ExtensionUsageID) {
                            request.ExtensionUsageID = selectionDialog.ExtensionUsageID;
                        }

                        // Fast-track targets are set only when fast track is chosen. The auditor
                        // is set only when one was picked, but the unloader ID is copied even when
                        // it is Guid.Empty.
                        if (selectionDialog.FastTrack) {
                            if (Guid.Empty != selectionDialog.TargetAuditorUsageID) {
                                request.FastTrackTargetAuditorUsageID = selectionDialog.TargetAuditorUsageID;
                            }
                            request.FastTrackTargetUnloaderUsageID = selectionDialog.TargetUnloaderUsageID;
                        }

                        Track.JobSubmit(request, desc, selectionDialog.WaitForDebug);
                    }
                }
            }
        }

        private void _btUnload_Click(object sender, EventArgs e) {
            // Unlike export and resynch, unload sends all chosen entities in one
            // ExportEntityUnload request and one job.
            using (var selectionDialog = _GetSelectionDialog("Unload entities")) {
                selectionDialog.ShowCriteria = false;
                selectionDialog.SetExtensionUsages("Unloader", Track.ExtensionUsageTypeList(ExtensionType.ExportFilesUnloader), true);
                if (DialogResult.OK == selectionDialog.ShowDialog()) {
                    var limit = selectionDialog.Limit;
                    var desc = $"Unload{selectionDialog.CriteriaInfo}";

                    ExportEntityUnload request = new ExportEntityUnload() {
                        Action = "UnloadList",
                        Limit = limit,
                        ExtensionUsageID = selectionDialog.ExtensionUsageID
                    };

                    foreach (KeyValuePair<Guid, String> i in selectionDialog.Selected) {
                        request.AddEntity(i.Key, i.Value);
                    }

                    Track.JobSubmit(request, desc, selectionDialog.WaitForDebug);
                }
            }
        }

        private void _btDependencies_Click(object sender, EventArgs e) {
            // Index 0 is safe here because the button is enabled only when exactly one row is
            // selected.
            var selectedRow = _dgv.GetSelected().ToList()[0];
            using (var f = new DependencyForm(_ds)) {
                f.Display(selectedRow.Cells[_idxEntityID].Value.ToString());
            }
        }

        private void _Refresh(ExportEntityStatusList ds) {
            // Saves the selected entity IDs as strings before rebinding. The handler is detached
            // because it reads _ds and the column indexes, which change partway through this
            // method.
            var prevSelectDesired = (from r in _dgv.GetSelected() select r.Cells[_idxEntityID].Value.ToString()).ToList();
            _dgv.SelectionChanged -= _dgv_SelectionChanged;
            try {
                _ds = ds;
                // Binds the Entity table.
                _dgv.BindData(ds, "Entity");

                DataColumnCollection tableColumns = ds.Entity.Columns;

                DataGridViewColumnCollection gridColumns = _dgv.Columns;

                // Right-aligned, thousands-separated format for the count columns. The error
                // variant keeps its red background when selected too.
                DataGridViewCellStyle rightStyle = new DataGridViewCellStyle(_dgv.DefaultCellStyle);
                rightStyle.Format = "N0";
                rightStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                DataGridViewCellStyle rightErrorStyle = new DataGridViewCellStyle(rightStyle);
                rightErrorStyle.BackColor = System.Drawing.Color.Red;
                rightErrorStyle.SelectionBackColor = rightErrorStyle.BackColor;

                Int32 i;

                // types
                i = tableColumns.IndexOf("BusinessEntityName");
                // This index is taken before the icon column is inserted, so the grid and table
                // indexes still match here. The grid groups rows by this hidden column, keeps
                // groups expanded and sorts them ascending.
                gridColumns[i].HeaderText = "Object";
                gridColumns[i].Visible = false;
                var grouping = _dgv.GroupTemplate;
                grouping.Column = gridColumns[i];
                grouping.Collapsed = false;
                _dgv.Sort(new GroupedDgvDataRowComparer(i, System.ComponentModel.ListSortDirection.Ascending));

                // Inserting at position 0 shifts every bound column right by one, hence the 1 +
                // IndexOf below. For example, table column 0 becomes grid column 1.
                DataGridViewImageColumn readyIcon = new DataGridViewImageColumn();
                readyIcon.DefaultCellStyle.NullValue = _none;
                readyIcon.Width = 25;
                _dgv.Columns.Insert(0, readyIcon);

                // status
                i = 1 + tableColumns.IndexOf("EntityID");
                gridColumns[i].Visible = false;
                // Stored for the key, selection, dependency and restore code.
                _idxEntityID = i;

                i = 1 + tableColumns.IndexOf("Ready");
                gridColumns[i].Visible = false;
                // Local index used only by the icon loop below.
                Int32 readyCol = i;

                i = 1 + tableColumns.IndexOf("EntityName");
                // The name column has a blank header and fills the remaining width.
                gridColumns[i].HeaderText = String.Empty;
                gridColumns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _idxEntityName = i;

                // Source, Dropped, Rejected, Exported and Difference all get width 100 and the
                // right-aligned count style.
                i = 1 + tableColumns.IndexOf("Source");
                gridColumns[i].Width = 100;
                gridColumns[i].DefaultCellStyle = rightStyle;
                gridColumns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                i = 1 + tableColumns.IndexOf("Dropped");
                gridColumns[i].Width = 100;
                gridColumns[i].DefaultCellStyle = rightStyle;
                gridColumns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                i = 1 + tableColumns.IndexOf("Rejected");
                gridColumns[i].Width = 100;
                gridColumns[i].DefaultCellStyle = rightStyle;
                gridColumns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                i = 1 + tableColumns.IndexOf("Exported");
                gridColumns[i].Width = 100;
                gridColumns[i].DefaultCellStyle = rightStyle;
                gridColumns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                i = 1 + tableColumns.IndexOf("Difference");
                gridColumns[i].Width = 100;
                gridColumns[i].DefaultCellStyle = rightStyle;
                gridColumns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Kept for the red highlighting in the row loop.
                Int32 diffCol = i;

                i = 1 + tableColumns.IndexOf("Ignored");
                gridColumns[i].Visible = false;
                gridColumns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                _idxIgnored = i;

                // Grey text style for ignored rows.
                DataGridViewCellStyle grayStyle = _dgv.DefaultCellStyle.Clone();
                grayStyle.ForeColor = System.Drawing.Color.Gray;

                // Group header rows are skipped; only data rows get icons and styling.
                foreach (DataGridViewRow row in _dgv.Rows) {
                    OutlookGridRow Orow = row as OutlookGridRow;
                    if (null != Orow && !Orow.IsGroupRow) {
                        DataGridViewCell c;
                        // Ready arrives as text. "True" or "False" selects the ready or not-ready
                        // image and tooltip, while null or any other text gets the blank image and
                        // no tooltip.
                        var readyVal = Orow.Cells[readyCol].Value as String;

                        c = Orow.Cells[readyIcon.Index];
                        if (null != readyVal) {
                            Boolean readyBool;
                            if (Boolean.TryParse(readyVal, out readyBool)) {
                                if (readyBool) {
                                    c.Value = _readyImg;
                                    c.ToolTipText = "Ready";
                                } else {
                                    c.Value = _notReadyImg;
                                    c.ToolTipText = "Not ready";
                                }
                            } else {
                                c.Value = _none;
                                c.ToolTipText = String.Empty;
                            }
                        } else {
                            c.Value = _none;
                            c.ToolTipText = String.Empty;
                        }

                        // A positive Difference paints the cell red; for example "3" turns red,
                        // while "0" or an empty value keeps the normal style.
                        c = Orow.Cells[diffCol];
                        if (!String.IsNullOrEmpty(c.Value as String)) {
                            if (0 < Int32.Parse(c.Value as string)) {
                                c.Style = rightErrorStyle;
                            }
                        }

                        // Greys rows only while View ignored is checked, looking up the row's
                        // Ignored flag in _ds by its entity ID.
                        if (_cbIncludeIgnored.Checked && _ds.Entity.FindByEntityID(Guid.Parse(row.Cells[_idxEntityID].Value.ToString())).Ignored) {
                            row.DefaultCellStyle = grayStyle;
                        }
                    }
                }
            } finally {
                // The selection is cleared before the handler is reattached, so clearing does not
                // fire it. Each restored row then does fire it, and with none restored it is run
                // once here, which leaves the Ignore and Dependencies buttons matching the final
                // selection.
                _dgv.ClearSelection();
                _dgv.SelectionChanged += _dgv_SelectionChanged;
                foreach (var guid in prevSelectDesired) {
                    // Re-selects rows by matching entity ID strings, and IDs that disappeared are
                    // skipped. The ?. guard covers cells with a null value.
                    var newRow = _dgv.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => guid.Equals(r.Cells[_idxEntityID].Value?.ToString()));
                    if (null != newRow) {
                        newRow.Selected = true;
                    }
                }
                if (0 == _dgv.SelectedRows.Count) {
                    _dgv_SelectionChanged(_dgv, EventArgs.Empty);
                }
            }
        }

        private EntitySelectionDialog _GetSelectionDialog(String title = null, Func<ExportEntityStatusList.EntityRow, Boolean> filter = null) {
            // A null filter accepts every entity row.
            System.Func<ExportEntityStatusList.EntityRow, Boolean> filterToUse = filter ?? (r => true);
            // Offers every entity that passes the filter. Preselection is passed by entity name
            // taken from the selected grid rows, not by ID.
            var batches = from r in _ds.Entity
                          where filterToUse(r)
                          select new KeyValuePair<Guid, String>(r.EntityID, r.EntityName);
            var selectedRow = from r in _dgv.GetSelected() select r.Cells[_idxEntityName].Value as String;
            return new EntitySelectionDialog(batches, selectedRow, title);
        }

        protected override void Dispose(bool disposing) {
            // Designer components are disposed only on explicit disposal; the base dispose always
            // runs.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Export, Resynch, Unload, Transfer and Ignore sit inside the launch
        /// panel that permissions hide, while Refresh, Dependencies and the checkbox sit outside
        /// it. The Ignore button's placeholder text is replaced by the selection handler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntitiesPanel));
            this.label1 = new Label();
            this._cbIncludeIgnored = new ThreadsafeCheckBox();
            this._btDependencies = new Button();
            this._dgv = new OutlookGrid();
            this._btRefresh = new AsyncButton();
            this._panelLaunch1 = new Panel();
            this._btTransfer = new Button();
            this._btIgnore = new Button();
            this._btUnload = new Button();
            this._btResynch = new Button();
            this._btExport = new Button();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            this._panelLaunch1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(506, 235);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "(Ctrl-I to copy EntityID of selected)";
            // 
            // _cbIncludeIgnored
            // 
            this._cbIncludeIgnored.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._cbIncludeIgnored.AutoSize = true;
            this._cbIncludeIgnored.Location = new System.Drawing.Point(780, 234);
            this._cbIncludeIgnored.Name = "_cbIncludeIgnored";
            this._cbIncludeIgnored.Size = new System.Drawing.Size(87, 17);
            this._cbIncludeIgnored.TabIndex = 10;
            this._cbIncludeIgnored.Text = "View ignored";
            this._cbIncludeIgnored.UseVisualStyleBackColor = true;
            // 
            // _btDependencies
            // 
            this._btDependencies.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btDependencies.Enabled = false;
            this._btDependencies.Location = new System.Drawing.Point(679, 230);
            this._btDependencies.Name = "_btDependencies";
            this._btDependencies.Size = new System.Drawing.Size(95, 23);
            this._btDependencies.TabIndex = 8;
            this._btDependencies.Text = "Dependencies...";
            this._btDependencies.UseVisualStyleBackColor = true;
            // 
            // _dgv
            // 
            this._dgv.AllowUserToAddRows = false;
            this._dgv.AllowUserToDeleteRows = false;
            this._dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._dgv.CollapseIcon = ((System.Drawing.Image)(resources.GetObject("_dgv.CollapseIcon")));
            this._dgv.ExpandIcon = ((System.Drawing.Image)(resources.GetObject("_dgv.ExpandIcon")));
            this._dgv.Location = new System.Drawing.Point(3, 3);
            this._dgv.Name = "_dgv";
            this._dgv.ReadOnly = true;
            this._dgv.RowHeadersVisible = false;
            this._dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._dgv.Size = new System.Drawing.Size(945, 221);
            this._dgv.TabIndex = 7;
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btRefresh.BusyText = "Refreshing";
            this._btRefresh.Location = new System.Drawing.Point(873, 230);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(75, 23);
            this._btRefresh.TabIndex = 4;
            // 
            // _panelLaunch1
            // 
            this._panelLaunch1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._panelLaunch1.Controls.Add(this._btTransfer);
            this._panelLaunch1.Controls.Add(this._btIgnore);
            this._panelLaunch1.Controls.Add(this._btUnload);
            this._panelLaunch1.Controls.Add(this._btResynch);
            this._panelLaunch1.Controls.Add(this._btExport);
            this._panelLaunch1.Location = new System.Drawing.Point(0, 230);
            this._panelLaunch1.Name = "_panelLaunch1";
            this._panelLaunch1.Size = new System.Drawing.Size(411, 23);
            this._panelLaunch1.TabIndex = 9;
            // 
            // _btTransfer
            // 
            this._btTransfer.Location = new System.Drawing.Point(246, 0);
            this._btTransfer.Name = "_btTransfer";
            this._btTransfer.Size = new System.Drawing.Size(75, 23);
            this._btTransfer.TabIndex = 46;
            this._btTransfer.Text = "Transfer...";
            this._btTransfer.UseVisualStyleBackColor = true;
            // 
            // _btIgnore
            // 
            this._btIgnore.Location = new System.Drawing.Point(327, 0);
            this._btIgnore.Name = "_btIgnore";
            this._btIgnore.Size = new System.Drawing.Size(75, 23);
            this._btIgnore.TabIndex = 45;
            this._btIgnore.Text = "(_btIgnore)";
            this._btIgnore.UseVisualStyleBackColor = true;
            // 
            // _btUnload
            // 
            this._btUnload.Location = new System.Drawing.Point(165, 0);
            this._btUnload.Name = "_btUnload";
            this._btUnload.Size = new System.Drawing.Size(75, 23);
            this._btUnload.TabIndex = 44;
            this._btUnload.Text = "Unload...";
            this._btUnload.UseVisualStyleBackColor = true;
            // 
            // _btResynch
            // 
            this._btResynch.Location = new System.Drawing.Point(84, 0);
            this._btResynch.Name = "_btResynch";
            this._btResynch.Size = new System.Drawing.Size(75, 23);
            this._btResynch.TabIndex = 42;
            this._btResynch.Text = "Resynch...";
            this._btResynch.UseVisualStyleBackColor = true;
            // 
            // _btExport
            // 
            this._btExport.Location = new System.Drawing.Point(3, 0);
            this._btExport.Name = "_btExport";
            this._btExport.Size = new System.Drawing.Size(75, 23);
            this._btExport.TabIndex = 40;
            this._btExport.Text = "Export...";
            this._btExport.UseVisualStyleBackColor = true;
            // 
            // EntitiesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._cbIncludeIgnored);
            this.Controls.Add(this._btDependencies);
            this.Controls.Add(this._dgv);
            this.Controls.Add(this._btRefresh);
            this.Controls.Add(this._panelLaunch1);
            this.Name = "EntitiesPanel";
            this.Size = new System.Drawing.Size(951, 256);
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            this._panelLaunch1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
