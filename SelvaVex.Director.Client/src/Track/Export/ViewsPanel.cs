/*
 * Shows the export source views of the current Track in a grid, with readiness, plans, load times
 * and row counts, and lets the user open query plans, force views into scope, save a baseline and
 * submit Load or Optimize jobs. The refresh button's Run handler fetches a status list from Track,
 * and its Done handler passes that list to _Update, which rebinds the grid and then calls _Color.
 * The plan, accepted and elapsed cells, the readiness images and the scope colours are not bound,
 * so _dgv_DataBindingComplete and _Color must run again after every rebind, sort or filter change.
 * The grid selection decides which buttons are enabled, and most actions end by clicking the
 * refresh button so the grid shows the server's new state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model.TrackProxy;
using ViewTypedRow = SelvaVex.Director.Client.Model.TrackProxy.ExportSourceViewStatusList.SourceViewRow;
using SelvaVex.Director.Client.Properties;
using Message = SelvaVex.Director.Client.CustomControls.Message;

namespace SelvaVex.Director.Client.Track.Export
{
    /// <summary>
    /// A user control placed on a track page. Every server call and job goes through the inherited
    /// Track, and the base class calls DomainPulse and DomainAccessChanged.
    /// </summary>
    internal class ViewsPanel : TrackPanelBase
    {
        /// <summary>
        /// The default view lists only rows that are in scope or forced into scope. "View out of
        /// scope" removes this filter.
        /// </summary>
        private const string _Filter = "InScope = true OR ForceInScope = true";
        /// <summary>
        /// _btShowHide_Click compares the button text with this constant to pick the action, so the
        /// text set in _dgv_SelectionChanged must match it exactly.
        /// </summary>
        private const string _Show = "Show";
        private const string _Hide = "Hide";
        /// <summary>
        /// These readiness images are static, so every panel instance shares them, and _Color
        /// assigns them to the image column's cells.
        /// </summary>
        private static readonly Bitmap _readyImg = Resources.Completed;
        private static readonly Bitmap _notReadyImg = Resources.Faulted;
        private static readonly Bitmap _noneImg = Resources.None;
        private IContainer components;
        private Button _btLoad;
        private AsyncButton _btRefresh;
        private Panel _panelLaunch;

        private ExportSourceViewStatusList _ds;
        /// <summary>
        /// The grid's data source, whose Filter is set in the constructor and switched on and off
        /// by _cbOutOfScope.
        /// </summary>
        private BindingSource _bsSourceView;
        /// <summary>
        /// A BaselineGrid that is told its baseline, row count and loaded-date columns in the
        /// constructor and gets new data through RefreshList.
        /// </summary>
        private BaselineGrid _dgv;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private Button _btDependencies;
        private DataGridViewCheckBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Button _btBaseline;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private Button _btShowHide;
        private CheckBox _cbOutOfScope;
        private CheckBox _cbDescendants;
        /// <summary>
        /// An unbound image column whose cells _Color sets from each row's Ready value.
        /// </summary>
        private DataGridViewImageColumn _columnImg;
        private DataGridViewTextBoxColumn _columnViewName;
        /// <summary>
        /// An unbound link column whose text is set in _dgv_DataBindingComplete. Clicks on it are
        /// handled in _dgv_CellMouseClick.
        /// </summary>
        private DataGridViewLinkColumn _columnPlanActual;
        /// <summary>
        /// The designer hides this column, but _dgv_DataBindingComplete still writes "Accepted" or
        /// an empty string into its cells.
        /// </summary>
        private DataGridViewLinkColumn _columnPlanAccepted;
        private DataGridViewTextBoxColumn _columnOptimizeIterations;
        private DataGridViewTextBoxColumn _columnLoadedDate;
        /// <summary>
        /// An unbound column filled from LoadedElapsedTicks after each binding.
        /// </summary>
        private DataGridViewTextBoxColumn _columnElapsed;
        private DataGridViewTextBoxColumn _columnBaselineCount;
        private DataGridViewTextBoxColumn _columnLoadedCount;
        private Button _btOptimize;

        /// <summary>
        /// InitializeComponent has to run first because it creates every control the following
        /// lines use. The filter is set after the designer binding, so the grid starts out listing
        /// only in-scope or forced rows, and _btShowHide stays hidden until a selection gives it a
        /// single state to act on.
        /// </summary>
        public ViewsPanel()
        {
            InitializeComponent();

            Load += ViewsPanel_Load;

            _btRefresh.Run += () => _RefreshList();
            _btRefresh.Done += (result) => _Update(result);
            _btRefresh.Text = "Refresh";

            _btLoad.Click += _btLoad_Click;
            _btOptimize.Click += _btOptimize_Click;
            _btDependencies.Click += _buttonDependencies_Click;
            _btBaseline.Click += _buttonBaseline_Click;
            _btShowHide.Visible = false;
            _btShowHide.Click += _btShowHide_Click;
            _cbOutOfScope.CheckedChanged += _cbOutOfScope_CheckedChanged;
            _bsSourceView.Filter = _Filter;
            _dgv.SelectionChanged += _dgv_SelectionChanged;
            _dgv.BaselineColumn = _columnBaselineCount;
            _dgv.RowsColumn = _columnLoadedCount;
            _dgv.LoadedColumn = _columnLoadedDate;
            _dgv.DataBindingComplete += _dgv_DataBindingComplete;
            // A sort rebuilds the rows, losing their colours and readiness images, and Mono raises
            // no DataBindingComplete for it.
            _dgv.Sorted += (sender, args) => { _dgv_DataBindingComplete(sender, null); _Color(); };
            _dgv.CellMouseClick += _dgv_CellMouseClick;

            // The load time is shown down to microseconds.
            _columnLoadedDate.DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss.ffffff";
            _columnPlanAccepted.HeaderText = string.Empty;
            _columnPlanActual.HeaderText = string.Empty;
            _columnOptimizeIterations.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The iteration count is already shown in the plan link text, so its own column stays
            // hidden.
            _columnOptimizeIterations.Visible = false;
        }

        /// <summary>
        /// The refresh button is enabled only while the process state is responsive.
        /// ViewsPanel_Load checks this, so the first refresh on load also depends on it.
        /// </summary>
        protected override void DomainPulse(SelvaVex.Director.Client.Model.Domain domain)
        {
            var isConnected = Track.ProcessState.IsResponsive(true);
            _btRefresh.Enabled = isConnected;
        }

        protected override void DomainAccessChanged(SelvaVex.Director.Client.Model.Domain domain)
        {
            // Job buttons are shown only to users with the CreateJob permission.
            _panelLaunch.Visible = domain.CheckAccess(SelvaVex.Director.Client.Model.DirectorPermission.CreateJob);
        }

        /// <summary>
        /// Only the plan column reacts, and only on data rows. A left or middle click fetches the
        /// current plan, and a right click fetches the accepted plan.
        /// </summary>
        void _dgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Plans are fetched only while the process state is Connected.
            if (ProcessState.Connected == Track.ProcessState)
            {
                // A header click gives a RowIndex of -1, so it is ignored here.
                if (_columnPlanActual.Index == e.ColumnIndex && 0 <= e.RowIndex)
                {
                    try
                    {
                        string filePath = null;
                        string plan = null;

                        // The grid row and its typed row are read here and captured by the task
                        // below, which reads the row's cell value again.
                        var row = _dgv.Rows[e.RowIndex];
                        var typedRow = row.GetTypedRow<ViewTypedRow>();
                        // The plan is fetched on a worker task, but Wait blocks the UI thread
                        // until the file is written and opened. Any exception reaches the catch
                        // below wrapped in an AggregateException.
                        Task.Factory.StartNew(() =>
                        {
                            // A right-click asks for the accepted plan, and only when the row has
                            // one and its cell text is not empty. Otherwise plan stays null and
                            // nothing is opened. Any other button always asks for the current
                            // plan.
                            if (MouseButtons.Right == e.Button)
                            {
                                if (typedRow.HasQueryPlan && !string.IsNullOrEmpty(row.Cells[e.ColumnIndex].Value as string))
                                {
                                    // The same temp file name is reused for each view, so every
                                    // click overwrites the previous copy.
                                    filePath = Path.Combine(Path.GetTempPath(), $"{typedRow.FullName}.Accepted.sqlplan");
                                    plan = Track.ExportSourceViewAcceptedQueryPlan(typedRow.ItemID);
                                }
                            }
                            else
                            {
                                filePath = Path.Combine(Path.GetTempPath(), $"{typedRow.FullName}.Current.sqlplan");
                                plan = Track.ExportSourceViewCurrentQueryPlan(typedRow.ItemID);
                            }

                            // A null plan, as from a right click on a row with no accepted plan,
                            // writes no file and starts nothing.
                            if(null != plan)
                            {
                                File.WriteAllText(filePath, plan);
                                // Process.Start hands the .sqlplan file to the shell, which opens
                                // it with the associated application.
                                using (var process = Process.Start(filePath)) { }
                            }
                        }).Wait();
                    }
                    catch (Exception ex)
                    {
                        // Errors from fetching the plan, writing the file or starting the viewer
                        // all end up here and are shown to the user. The click then has no further
                        // effect.
                        Message.Show(ex);
                    }
                }
            }
        }

        /// <summary>
        /// This is also called from the Sorted handler with null arguments, which is fine because e
        /// is never read. For example, a row with no query plan and a null iteration count shows an
        /// empty accepted cell and "Plan".
        /// </summary>
        void _dgv_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var idxAccepted = _columnPlanAccepted.Index;
            var idxPlan = _columnPlanActual.Index;
            var idxElapsed = _columnElapsed.Index;

            foreach (var row in _dgv.Rows.Cast<DataGridViewRow>())
            {
                var typedRow = row.GetTypedRow<ViewTypedRow>();

                row.Cells[idxAccepted].Value = typedRow.HasQueryPlan ? "Accepted" : string.Empty;
                // Plan, accepted and elapsed are unbound columns, so they are filled after every
                // binding. A row with 3 iterations shows "Plan (3)".
                row.Cells[idxPlan].Value = typedRow.IsOptimizeIterationsNull() ? "Plan" : $"Plan ({typedRow.OptimizeIterations})";
                // The "hh" format drops whole days. For example, 12,345,678,901 ticks is shown as
                // "00:20:34.56789", and 25 hours is shown as "01:00:00.00000".
                row.Cells[idxElapsed].Value = typedRow.IsLoadedElapsedTicksNull() ? string.Empty : TimeSpan.FromTicks(typedRow.LoadedElapsedTicks).ToString(@"hh\:mm\:ss\.fffff");
            }
        }

        /// <summary>
        /// All selected rows are sent, including in-scope ones, with the single value chosen from
        /// the button text. For example, if the button reads "Show", each selected view is set to
        /// ForceInScope true, and the refresh then moves the button to "Hide".
        /// </summary>
        private void _btShowHide_Click(object sender, EventArgs e)
        {
            // The button text decides the action: "Show" forces the rows into scope, "Hide" clears
            // the flag.
            var forceInScope = string.Equals(_Show, _btShowHide.Text);
            foreach (var row in _dgv.GetTypedRowsSelected<ViewTypedRow>())
            {
                // One server call is made per selected row, and the list is refreshed afterwards
                // to pick up the new flags.
                Track.ExportSourceViewSetForceInScope(row.FullName, forceInScope);
            }

            _btRefresh.PerformClick();
        }

        /// <summary>
        /// When checked, the filter is removed and every row in the list is shown. When unchecked,
        /// the in-scope filter is set again.
        /// </summary>
        void _cbOutOfScope_CheckedChanged(object sender, EventArgs e)
        {
            if(_cbOutOfScope.Checked)
            {
                _bsSourceView.RemoveFilter();
            }
            else
            {
                _bsSourceView.Filter = _Filter;
            }
            // A filter change rebuilds the grid rows, which loses the per-cell colours, so they
            // are applied again.
            _Color();
        }

        /// <summary>
        /// In-scope rows are left out of the force-state check. For example, selecting one forced
        /// and one unforced out-of-scope row yields two states, so the button hides. Dependencies
        /// needs exactly one selected row, and Load and Optimize need at least one.
        /// </summary>
        void _dgv_SelectionChanged(object sender, EventArgs e)
        {
            var selected = _dgv.GetTypedRowsSelected<ViewTypedRow>().ToList();
            var any = 0 < selected.Count;
            var just1 = 1 == selected.Count;
            var isConnected = Track.ProcessState.IsResponsive(true);

            // Check to see if there is 1 or 2 states of force in scope isolated in the selection
            var forceStates = selected
                .Where(r => !r.InScope)
                .Select(r => r.ForceInScope)
                .Distinct()
                .ToList();

            // The button appears only when every out-of-scope selected row has the same
            // ForceInScope value. With none selected, or with mixed values, it stays hidden.
            if(1 == forceStates.Count)
            {
                _btShowHide.Visible = true;
                _btShowHide.Text = forceStates[0] ? _Hide : _Show;
            }
            else
            {
                _btShowHide.Visible = false;
            }

            _btDependencies.Enabled = just1;
            _btOptimize.Enabled = any;
            _btLoad.Enabled = any;
        }

        #region View dependencies
        /// <summary>
        /// Opens a modal dependency form for the selected view and disposes it when the form
        /// closes.
        /// </summary>
        private void _buttonDependencies_Click(object sender, EventArgs e)
        {
            if (0 < _dgv.SelectedRows.Count)
            {
                // The button is enabled only for a single selection, so the first selected row is
                // the one shown.
                var row = _dgv.SelectedRows[0].GetTypedRow<ViewTypedRow>();

                // Dependencies use a freshly fetched status list, not the rows bound to the grid.
                using (var d = new ViewDependencyForm(Track.ExportSourceViewStatusList()))
                {
                    // The form is given the view's FullName, not its ViewName.
                    d.Display(row.FullName);
                }
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Builds a Load job from the selected views. SubmitJobDialog.Ask is given Track and a
        /// callback that receives a submitter, and only that callback builds and submits the
        /// parameters.
        /// </summary>
        void _btLoad_Click(object sender, EventArgs e)
        {
            // The selection is copied now so that the job uses the rows selected at click time.
            var rows = _dgv.GetTypedRowsSelected<ViewTypedRow>().ToList();
            if (0 < rows.Count)
            {
                // The checkbox value is read before the dialog opens, so the job uses the state at
                // click time.
                var includeDescendants = _cbDescendants.Checked;
                SubmitJobDialog.Ask(Track,
                    (submitter) =>
                    {
                        var parameters = new JobParameters.ExportSourceView()
                        {
                            Action = "Load",
                            IncludeDescendants = includeDescendants
                        };
                        // Each view is added by its ItemID and FullName, while the job title uses
                        // the shorter ViewName.
                        foreach (var row in rows)
                            parameters.AddView(row.ItemID, row.FullName);
                        // The job title lists the view names, for example "Load A, B".
                        submitter.SubmitJob(parameters, "Load " + string.Join(", ", rows.Select(r => r.ViewName)));
                    });
            }
        }
        #endregion

        #region Optimize
        /// <summary>
        /// Works like the Load handler, but with the "Optimize" action and without reading the
        /// descendants checkbox.
        /// </summary>
        void _btOptimize_Click(object sender, EventArgs e)
        {
            var rows = _dgv.GetTypedRowsSelected<ViewTypedRow>().ToList();
            if (0 < rows.Count)
            {
                SubmitJobDialog.Ask(Track,
                    (submitter) =>
                    {
                        // Optimize jobs do not carry IncludeDescendants.
                        var parameters = new JobParameters.ExportSourceView()
                        {
                            Action = "Optimize",
                        };
                        foreach (var row in rows)
                            parameters.AddView(row.ItemID, row.FullName);
                        submitter.SubmitJob(parameters, "Optimize " + string.Join(", ", rows.Select(r => r.ViewName)));
                    });
            }
        }
        #endregion

        #region Initialize

        /// <summary>
        /// The first refresh runs when the control loads, so the grid fills without a click.
        /// </summary>
        private void ViewsPanel_Load(object sender, EventArgs e)
        {
            // No refresh runs in the designer, without a Track, or while DomainPulse has disabled
            // the button.
            if (!DesignMode && (null != Track) && _btRefresh.Enabled)
            {
                _btRefresh.PerformClick();
            }
        }
        #endregion

        #region Baseline
        /// <summary>
        /// After the user confirms, the current state is saved as the baseline, and the grid is
        /// refreshed so the Baseline column shows the new counts.
        /// </summary>
        private void _buttonBaseline_Click(object sender, EventArgs e)
        {
            if (Confirmation.Ask("Save baseline for Source Views?"))
            {
                Track.ExportSourceViewSaveBaseline();
                _btRefresh.PerformClick();
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Returns the list as object for the refresh button's Run handler. _Update casts it back
        /// with "as", so a result of any other type reaches RefreshList as null.
        /// </summary>
        private object _RefreshList()
        {
            return Track.ExportSourceViewStatusList();
        }

        /// <summary>
        /// Rebinding comes first because _Color walks the rows the rebind creates.
        /// </summary>
        private void _Update(object result)
        {
            _dgv.RefreshList(result as ExportSourceViewStatusList);

            // Row colours and readiness images are not bound, so they are set again after each
            // refresh.
            _Color();
        }

        /// <summary>
        /// Styles are set only on out-of-scope rows, so in-scope rows keep the grid's default and
        /// alternating styles. For example, InScope false with ForceInScope true gives gray text on
        /// the normal background, and with ForceInScope false it gives gray text on light yellow.
        /// </summary>
        private void _Color()
        {
            foreach (DataGridViewRow row in _dgv.Rows)
            {
                var typedRow = row.GetTypedRow<ViewTypedRow>();

                if (!typedRow.InScope)
                {
                    // Only visible cells are restyled. Forced rows stay gray, and out-of-scope
                    // rows that are not forced also get a yellow background.
                    foreach (var style in row.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(c => c.Style))
                    {
                        style.ForeColor = Color.Gray;
                        style.SelectionForeColor = Color.Gray;
                        if(!typedRow.ForceInScope)
                        {
                            style.BackColor = Color.LightYellow;
                        }
                    }
                }

                // The image cell is looked up by column index, so this works wherever the column
                // appears in the grid.
                var img = row.Cells[_columnImg.Index];
                // A null Ready shows the neutral image instead of the ready or not-ready one.
                if (!typedRow.IsReadyNull())
                {
                    img.Value = typedRow.Ready
                         ? _readyImg
                         : _notReadyImg;
                }
                else
                {
                    img.Value = _noneImg;
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose, not when called
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Mono clears the grid's selection as it disposes it, when the panel has left its
            // form and the handler has no Track to read.
            _dgv.SelectionChanged -= _dgv_SelectionChanged;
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this._bsSourceView = new System.Windows.Forms.BindingSource(this.components);
            this._ds = new SelvaVex.Director.Client.Model.TrackProxy.ExportSourceViewStatusList();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._cbOutOfScope = new System.Windows.Forms.CheckBox();
            this._btDependencies = new System.Windows.Forms.Button();
            this._dgv = new SelvaVex.Director.Client.CustomControls.BaselineGrid();
            this._columnImg = new System.Windows.Forms.DataGridViewImageColumn();
            this._columnViewName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnPlanActual = new System.Windows.Forms.DataGridViewLinkColumn();
            this._columnPlanAccepted = new System.Windows.Forms.DataGridViewLinkColumn();
            this._columnOptimizeIterations = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnLoadedDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnElapsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnBaselineCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnLoadedCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._panelLaunch = new System.Windows.Forms.Panel();
            this._cbDescendants = new System.Windows.Forms.CheckBox();
            this._btShowHide = new System.Windows.Forms.Button();
            this._btBaseline = new System.Windows.Forms.Button();
            this._btLoad = new System.Windows.Forms.Button();
            this._btRefresh = new SelvaVex.Director.Client.CustomControls.AsyncButton();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._btOptimize = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._bsSourceView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            this._panelLaunch.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bsSourceView
            // 
            this._bsSourceView.DataMember = "SourceView";
            this._bsSourceView.DataSource = new SelvaVex.Director.Client.Model.TrackProxy.ExportSourceViewStatusList();
            // 
            // _ds
            // 
            this._ds.DataSetName = "SourceViewListDataSet";
            this._ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "Ready";
            this.dataGridViewCheckBoxColumn1.HeaderText = "Ready";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.ReadOnly = true;
            this.dataGridViewCheckBoxColumn1.Width = 45;
            // 
            // _cbOutOfScope
            // 
            this._cbOutOfScope.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cbOutOfScope.AutoSize = true;
            this._cbOutOfScope.Location = new System.Drawing.Point(570, 397);
            this._cbOutOfScope.Name = "_cbOutOfScope";
            this._cbOutOfScope.Size = new System.Drawing.Size(111, 17);
            this._cbOutOfScope.TabIndex = 14;
            this._cbOutOfScope.Text = "View out of scope";
            this._cbOutOfScope.UseVisualStyleBackColor = true;
            // 
            // _btDependencies
            // 
            this._btDependencies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btDependencies.Enabled = false;
            this._btDependencies.Location = new System.Drawing.Point(687, 393);
            this._btDependencies.Name = "_btDependencies";
            this._btDependencies.Size = new System.Drawing.Size(95, 23);
            this._btDependencies.TabIndex = 9;
            this._btDependencies.Text = "Dependencies...";
            this._btDependencies.UseVisualStyleBackColor = true;
            // 
            // _dgv
            // 
            this._dgv.AllowUserToAddRows = false;
            this._dgv.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Silver;
            this._dgv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this._dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgv.AutoGenerateColumns = false;
            this._dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnImg,
            this._columnViewName,
            this._columnPlanActual,
            this._columnPlanAccepted,
            this._columnOptimizeIterations,
            this._columnLoadedDate,
            this._columnElapsed,
            this._columnBaselineCount,
            this._columnLoadedCount});
            this._dgv.DataSource = this._bsSourceView;
            this._dgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgv.Location = new System.Drawing.Point(3, 3);
            this._dgv.Name = "_dgv";
            this._dgv.ReadOnly = true;
            this._dgv.RowHeadersVisible = false;
            this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgv.Size = new System.Drawing.Size(860, 384);
            this._dgv.TabIndex = 10;
            // 
            // _columnImg
            // 
            this._columnImg.HeaderText = "";
            this._columnImg.Name = "_columnImg";
            this._columnImg.ReadOnly = true;
            this._columnImg.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._columnImg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this._columnImg.Width = 25;
            // 
            // _columnViewName
            // 
            this._columnViewName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnViewName.DataPropertyName = "ViewName";
            this._columnViewName.HeaderText = "View";
            this._columnViewName.Name = "_columnViewName";
            this._columnViewName.ReadOnly = true;
            // 
            // _columnPlanActual
            // 
            this._columnPlanActual.HeaderText = "_columnPlanActual";
            this._columnPlanActual.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._columnPlanActual.Name = "_columnPlanActual";
            this._columnPlanActual.ReadOnly = true;
            this._columnPlanActual.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._columnPlanActual.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this._columnPlanActual.ToolTipText = "Click to view actual query plan, right-click to se the plan accepted by the optimi" +
    "zer";
            this._columnPlanActual.TrackVisitedState = false;
            this._columnPlanActual.Width = 55;
            // 
            // _columnPlanAccepted
            // 
            this._columnPlanAccepted.HeaderText = "_columnPlanAccepted";
            this._columnPlanAccepted.Name = "_columnPlanAccepted";
            this._columnPlanAccepted.ReadOnly = true;
            this._columnPlanAccepted.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._columnPlanAccepted.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this._columnPlanAccepted.TrackVisitedState = false;
            this._columnPlanAccepted.Visible = false;
            this._columnPlanAccepted.Width = 60;
            // 
            // _columnOptimizeIterations
            // 
            this._columnOptimizeIterations.DataPropertyName = "OptimizeIterations";
            this._columnOptimizeIterations.HeaderText = "Iterations";
            this._columnOptimizeIterations.Name = "_columnOptimizeIterations";
            this._columnOptimizeIterations.ReadOnly = true;
            this._columnOptimizeIterations.Width = 60;
            // 
            // _columnLoadedDate
            // 
            this._columnLoadedDate.DataPropertyName = "LoadedDate";
            this._columnLoadedDate.HeaderText = "Loaded Date";
            this._columnLoadedDate.Name = "_columnLoadedDate";
            this._columnLoadedDate.ReadOnly = true;
            this._columnLoadedDate.Width = 150;
            // 
            // _columnElapsed
            // 
            this._columnElapsed.HeaderText = "Elapsed";
            this._columnElapsed.Name = "_columnElapsed";
            this._columnElapsed.ReadOnly = true;
            this._columnElapsed.Width = 85;
            // 
            // _columnBaselineCount
            // 
            this._columnBaselineCount.DataPropertyName = "BaselineCount";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N0";
            this._columnBaselineCount.DefaultCellStyle = dataGridViewCellStyle4;
            this._columnBaselineCount.HeaderText = "Baseline";
            this._columnBaselineCount.Name = "_columnBaselineCount";
            this._columnBaselineCount.ReadOnly = true;
            this._columnBaselineCount.Width = 80;
            // 
            // _columnLoadedCount
            // 
            this._columnLoadedCount.DataPropertyName = "LoadedCount";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N0";
            this._columnLoadedCount.DefaultCellStyle = dataGridViewCellStyle5;
            this._columnLoadedCount.HeaderText = "Row Count";
            this._columnLoadedCount.Name = "_columnLoadedCount";
            this._columnLoadedCount.ReadOnly = true;
            // 
            // _panelLaunch
            // 
            this._panelLaunch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panelLaunch.Controls.Add(this._btOptimize);
            this._panelLaunch.Controls.Add(this._cbDescendants);
            this._panelLaunch.Controls.Add(this._btShowHide);
            this._panelLaunch.Controls.Add(this._btBaseline);
            this._panelLaunch.Controls.Add(this._btLoad);
            this._panelLaunch.Location = new System.Drawing.Point(3, 393);
            this._panelLaunch.Name = "_panelLaunch";
            this._panelLaunch.Size = new System.Drawing.Size(539, 25);
            this._panelLaunch.TabIndex = 9;
            // 
            // _cbDescendants
            // 
            this._cbDescendants.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._cbDescendants.AutoSize = true;
            this._cbDescendants.Checked = true;
            this._cbDescendants.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cbDescendants.Location = new System.Drawing.Point(81, 5);
            this._cbDescendants.Name = "_cbDescendants";
            this._cbDescendants.Size = new System.Drawing.Size(125, 17);
            this._cbDescendants.TabIndex = 15;
            this._cbDescendants.Text = "Include descendants";
            this._cbDescendants.UseVisualStyleBackColor = true;
            // 
            // _btShowHide
            // 
            this._btShowHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btShowHide.Location = new System.Drawing.Point(461, 1);
            this._btShowHide.Name = "_btShowHide";
            this._btShowHide.Size = new System.Drawing.Size(75, 23);
            this._btShowHide.TabIndex = 12;
            this._btShowHide.Text = "Show";
            this._btShowHide.UseVisualStyleBackColor = true;
            // 
            // _btBaseline
            // 
            this._btBaseline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btBaseline.Location = new System.Drawing.Point(350, 1);
            this._btBaseline.Name = "_btBaseline";
            this._btBaseline.Size = new System.Drawing.Size(105, 23);
            this._btBaseline.TabIndex = 11;
            this._btBaseline.Text = "Save Baseline...";
            this._btBaseline.UseVisualStyleBackColor = true;
            // 
            // _btLoad
            // 
            this._btLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btLoad.Location = new System.Drawing.Point(0, 1);
            this._btLoad.Name = "_btLoad";
            this._btLoad.Size = new System.Drawing.Size(75, 23);
            this._btLoad.TabIndex = 5;
            this._btLoad.Text = "Load...";
            this._btLoad.UseVisualStyleBackColor = true;
            // 
            // _btRefresh
            // 
            this._btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btRefresh.BusyText = "Refreshing";
            this._btRefresh.Location = new System.Drawing.Point(788, 393);
            this._btRefresh.Name = "_btRefresh";
            this._btRefresh.Size = new System.Drawing.Size(75, 23);
            this._btRefresh.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ViewName";
            this.dataGridViewTextBoxColumn2.HeaderText = "View";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "LoadedDate";
            this.dataGridViewTextBoxColumn3.HeaderText = "Loaded Date";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "LoadedCount";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N0";
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn4.HeaderText = "Row Count";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "LoadedCount";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N0";
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn8.HeaderText = "Loaded";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            this.dataGridViewTextBoxColumn8.Width = 80;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "ErrorCount";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N0";
            dataGridViewCellStyle8.NullValue = null;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn9.HeaderText = "Errors";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            this.dataGridViewTextBoxColumn9.Width = 80;
            // 
            // _btOptimize
            // 
            this._btOptimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btOptimize.Location = new System.Drawing.Point(212, 1);
            this._btOptimize.Name = "_btOptimize";
            this._btOptimize.Size = new System.Drawing.Size(75, 23);
            this._btOptimize.TabIndex = 16;
            this._btOptimize.Text = "Optimize...";
            this._btOptimize.UseVisualStyleBackColor = true;
            // 
            // ViewsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cbOutOfScope);
            this.Controls.Add(this._btDependencies);
            this.Controls.Add(this._dgv);
            this.Controls.Add(this._panelLaunch);
            this.Controls.Add(this._btRefresh);
            this.Name = "ViewsPanel";
            this.Size = new System.Drawing.Size(866, 420);
            ((System.ComponentModel.ISupportInitialize)(this._bsSourceView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            this._panelLaunch.ResumeLayout(false);
            this._panelLaunch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
