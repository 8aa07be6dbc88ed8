/*
 * Shows one track's run state, running jobs, maximum concurrency and global counters, and lets the
 * operator start, stop or restart it. DomainPulse sets the title, button states and error button,
 * and loads the counters once. PanelPulse polls the job concurrency into the label, the Max box
 * and the running-jobs grid. Editing the Max box takes a pulse pause that stays open in
 * _savedPulsePause until Save or Cancel closes it. Start, stop and restart each hold a pause while
 * WaitForm runs the track call.
 */
namespace SelvaVex.Director.Client.Track.Common
{
    using SelvaVex.Director.Client.Core;
    using SelvaVex.Director.Client.Model;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Operator panel for one track, refreshed by the base class through DomainPulse and
    /// PanelPulse; the buttons call the track directly.
    /// </summary>
    internal class TrackPanel : TrackPanelBase
    {
        /// <summary>
        /// Lock object taken by PanelPulse around the concurrency query and the updates that
        /// follow, so two overlapping PanelPulse calls cannot interleave their writes to the label,
        /// box and grid.
        /// </summary>
        private object _synchRoot;
        /// <summary>
        /// True until the first DomainPulse runs; it gates the one automatic load of the global
        /// counters.
        /// </summary>
        private bool _firstRefresh;
        /// <summary>
        /// Track state seen by the latest DomainPulse; it holds Ready until the first pulse
        /// arrives.
        /// </summary>
        private ProcessState _lastTrackStatus;
        /// <summary>
        /// Pause handle from PausePulse, non-null only while an edit of the Max box is open; Save
        /// and Cancel dispose it and set it back to null.
        /// </summary>
        private IDisposable _savedPulsePause;
        /// <summary>
        /// Label prefix with one trailing space, fixed once in the constructor.
        /// </summary>
        private readonly string _lblCurrentConcurrencyText;
        private IContainer components;
        private Button _buttonTrackStartStop;
        private Button _buttonShowAssemblies;
        private BindingSource _bsRunning;
        private CustomControls.RelativeSplitContainer _splitContainerScheduler;
        private DataGridView _dataGridViewExecuting;
        private Label _labelGlobalCounters;
        private Button _buttonRefreshGlobalCounters;
        private BindingSource _bsCounters;
        private GroupBox _groupBoxTrack;
        private Button _buttonTrackRestart;
        private Label label8;
        private TextBox _textBoxTrackID;
        private Button _buttonError;
        private DataGridView _dataGridViewCounters;
        private DataGridViewTextBoxColumn counterIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn intervalEndDataGridViewTextBoxColumn;
        private Button _btSaveConcurrency;
        private CustomControls.NumericTextBox _tbConcurrency;
        private Button _btCancelConcurrency;
        private Label label1;
        private Label _lblCurrentConcurrencyLevel;
        private DataGridViewTextBoxColumn jobIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn jobInstanceIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn priorityDataGridViewTextBoxColumn;

        /// <summary>
        /// InitializeComponent must run first, because the handlers below attach to controls it
        /// creates and the label prefix is read from its designer text. Save starts disabled and
        /// Cancel hidden because no edit is open yet. The error button stays hidden until a
        /// DomainPulse finds a track error.
        /// </summary>
        public TrackPanel()
        {
            this.InitializeComponent();
            this._synchRoot = new object();
            this._firstRefresh = true;
            this._lastTrackStatus = ProcessState.Ready;
            this._buttonTrackStartStop.Click += new EventHandler(this._buttonTrackStartStop_Click);
            this._buttonTrackRestart.Click += new EventHandler(this._buttonRestart_Click);
            this._buttonShowAssemblies.Click += new EventHandler(this._buttonShowAssemblies_Click);
            this._buttonError.Click += new EventHandler(this._buttonError_Click);
            this._buttonError.Visible = false;
            this._buttonRefreshGlobalCounters.Click += new EventHandler(this._buttonRefreshGlobalCounters_Click);
            this._btSaveConcurrency.Enabled = false;
            this._btSaveConcurrency.Click += new EventHandler(this._btSaveConcurrency_Click);
            this._btCancelConcurrency.Click += new EventHandler(this._btCancelConcurrency_Click);
            this._btCancelConcurrency.Visible = false;
            this._tbConcurrency.TextChanged += new EventHandler(this._tbConcurrency_TextChanged);
            // The designer label text is captured once as a prefix, so each pulse sets e.g.
            // "Currently running: 3" instead of appending to the previous count.
            this._lblCurrentConcurrencyText = this._lblCurrentConcurrencyLevel.Text.Trim() + ' ';
            // The Track ID box is filled by TrackPanel_Load when the control loads, not in this
            // constructor.
            this.Load += new EventHandler(this.TrackPanel_Load);
        }

        protected override void DomainPulse(Domain domain)
        {
            // The state is read once so that the counter load, the button labels and the enabled
            // flags all decide from the same value.
            ProcessState state = this.Track.ProcessState;
            this._groupBoxTrack.Text = this.Track.ToString();
            // Global counters load automatically only on the first pulse, and only if the track is
            // responsive then; after that only the Refresh button reloads them.
            if (this._firstRefresh)
            {
                this._firstRefresh = false;
                if (state.IsResponsive(false))
                {
                    this._RefreshGlobalCounters();
                }
            }
            this._SetState(state);
            // Start/stop needs a Ready server and a track not already Starting; restart needs a
            // Ready server and a started (responsive) track.
            this._buttonTrackStartStop.Enabled = (ProcessState.Ready == this.Track.Server.ProcessState) && (ProcessState.Starting != state);
            this._buttonTrackRestart.Enabled = (ProcessState.Ready == this.Track.Server.ProcessState) && state.IsResponsive(true);
            // The error button shows exactly while Track.Error is non-null and hides again once it
            // clears.
            this._buttonError.Visible = this.Track.Error != null;
            this._lastTrackStatus = state;
        }

        protected override void DomainAccessChanged(Domain domain)
        {
            // Without ChangeRunPlan the run controls are hidden, not just disabled.
            bool isControl = domain.CheckAccess(DirectorPermission.ChangeRunPlan);
            this._buttonTrackStartStop.Visible = isControl;
            this._buttonTrackRestart.Visible = isControl;
        }

        protected override void PanelPulse()
        {
            // IsResponsive(true) is the same test that enables Restart and Assemblies, so
            // concurrency is polled only while those are usable.
            if (this.Track.ProcessState.IsResponsive(true))
            {
                lock (this._synchRoot)
                {
                    try
                    {
                        // The box is enabled before the query, so it stays enabled even when the
                        // query throws.
                        this._tbConcurrency.Enabled = true;
                        var conc = this.Track.JobGetConcurrency();
                        // The running count is the number of Executor rows: with three rows the
                        // label reads "Currently running: 3".
                        int actualCount = conc.Executor.Count;
                        // Only the first Max row is read; an empty table throws here and is logged
                        // below.
                        int maxConcurrency = conc.Max[0].MaxConcurrency;
                        this._lblCurrentConcurrencyLevel.Text = $"{this._lblCurrentConcurrencyText}{actualCount}";
                        if (!object.Equals(maxConcurrency, this._tbConcurrency.Text))
                        {
                            // Detach the handler while writing the server value, otherwise this
                            // programmatic change would count as an operator edit: it would take a
                            // pulse pause and show Cancel.
                            this._tbConcurrency.TextChanged -= new EventHandler(this._tbConcurrency_TextChanged);
                            this._tbConcurrency.Text = maxConcurrency.ToString();
                            this._tbConcurrency.TextChanged += new EventHandler(this._tbConcurrency_TextChanged);
                            // The box now holds the server value, so there is nothing to save.
                            this._btSaveConcurrency.Enabled = false;
                        }
                        // The grid shows the JobId, JobInstanceId and Priority columns of these
                        // rows through _bsRunning.
                        this._bsRunning.DataSource = conc.Executor;
                    }
                    catch (Exception ex)
                    {
                        // A failed query is only logged; the label, box and grid keep their
                        // previous contents until a later pulse succeeds.
                        MigLog.WriteWarning(ex, false, null);
                    }
                }
            }
            else
            {
                // While the track is not responsive the maximum cannot be edited or saved.
                this._tbConcurrency.Enabled = false;
                this._btSaveConcurrency.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the track's error text in a message dialog at the default size.
        /// </summary>
        private void _buttonError_Click(object sender, EventArgs e)
        {
            CustomControls.Message.Show(true, this.Track.Error, default(Size));
        }

        /// <summary>
        /// Fills the read-only ID box once, when the control loads.
        /// </summary>
        private void TrackPanel_Load(object sender, EventArgs e)
        {
            this._textBoxTrackID.Text = this.Track.TrackID.ToString();
        }

        private void _buttonRefreshGlobalCounters_Click(object sender, EventArgs e)
        {
            this._RefreshGlobalCounters();
        }

        private void _buttonShowAssemblies_Click(object sender, EventArgs e)
        {
            AssemblyListDialog.Show(this.Track);
        }

        /// <summary>
        /// The params array only fits the WaitForm.CallBack signature; the track call uses none of
        /// it.
        /// </summary>
        private void _StartTrack(params string[] parms)
        {
            this.Track.StartTrack();
        }

        /// <summary>
        /// Same shape as _StartTrack, so WaitForm can run either one.
        /// </summary>
        private void _StopTrack(params string[] parms)
        {
            this.Track.StopTrack();
        }

        /// <summary>
        /// Start runs without asking; stop runs only if the operator confirms.
        /// </summary>
        private void _buttonTrackStartStop_Click(object sender, EventArgs e)
        {
            // _SetState shows "Start..." only for Stopped, so every other state takes the stop
            // branch.
            if (this._buttonTrackStartStop.Text.StartsWith("Start"))
            {
                // The pause handle is held for the whole wait and released when the using block
                // ends.
                using (base.PausePulse(true))
                {
                    WaitForm.Run(this.Track, $"Starting {this.Track}", 45000, new WaitForm.CallBack(this._StartTrack), new string[0]);
                }
            }
            else if (CustomControls.Confirmation.Ask($"Stop {this._groupBoxTrack.Text}?"))
            {
                using (base.PausePulse(true))
                {
                    WaitForm.Run(this.Track, $"Stopping {this.Track}", 45000, new WaitForm.CallBack(this._StopTrack), new string[0]);
                }
            }
        }

        /// <summary>
        /// Nothing happens unless the operator confirms the restart.
        /// </summary>
        private void _buttonRestart_Click(object sender, EventArgs e)
        {
            if (CustomControls.Confirmation.Ask($"Restart {this._groupBoxTrack.Text}?"))
            {
                using (base.PausePulse(true))
                {
                    // Stop and start run in sequence under the same pause handle.
                    WaitForm.Run(this.Track, $"Stopping {this.Track}", 45000, new WaitForm.CallBack(this._StopTrack), new string[0]);
                    // Start begins only after the stop's WaitForm.Run returns.
                    WaitForm.Run(this.Track, $"Starting {this.Track}", 45000, new WaitForm.CallBack(this._StartTrack), new string[0]);
                }
            }
        }

        /// <summary>
        /// Replaces the counters binding with a fresh result. It is called by the first DomainPulse
        /// and by the Refresh button; no other caller is shown.
        /// </summary>
        private void _RefreshGlobalCounters()
        {
            this._bsCounters.DataSource = this.Track.GetGlobalCounters();
        }

        /// <summary>
        /// The Start/Stop label is chosen here, and _buttonTrackStartStop_Click tests that label,
        /// so the two must change together. Assemblies is enabled only while the track is
        /// responsive.
        /// </summary>
        private void _SetState(ProcessState trackStatus)
        {
            this._buttonTrackStartStop.Text = (trackStatus == ProcessState.Stopped) ? "Start..." : "Stop...";
            bool trackResponsive = trackStatus.IsResponsive(true);
            this._buttonShowAssemblies.Enabled = trackResponsive;
        }

        private void _btSaveConcurrency_Click(object sender, EventArgs e)
        {
            // Without a parsable value nothing is sent, but the edit is still closed and the pause
            // released.
            if (this._tbConcurrency.HasValue)
            {
                // Only a value that NumericTextBox parsed is sent to the server.
                this.Track.JobSetConcurrencyMax(this._tbConcurrency.Value);
            }
            this._btCancelConcurrency.Visible = false;
            this._btSaveConcurrency.Enabled = false;
            if (this._savedPulsePause != null)
            {
                // Disposing the handle closes the pause the first edit took.
                this._savedPulsePause.Dispose();
                this._savedPulsePause = null;
            }
        }

        /// <summary>
        /// Cancel leaves the typed text in the box. It only closes the edit state and releases the
        /// pause, and a later PanelPulse rewrites the box.
        /// </summary>
        private void _btCancelConcurrency_Click(object sender, EventArgs e)
        {
            this._btCancelConcurrency.Visible = false;
            this._btSaveConcurrency.Enabled = false;
            if (this._savedPulsePause != null)
            {
                this._savedPulsePause.Dispose();
                this._savedPulsePause = null;
            }
        }

        private void _tbConcurrency_TextChanged(object sender, EventArgs e)
        {
            // The first edit takes a pause handle that is kept until Save or Cancel releases it;
            // later edits reuse it, so at most one is ever held.
            if (this._savedPulsePause == null)
            {
                this._savedPulsePause = base.PausePulse(true);
            }
            // An empty box cannot be saved.
            this._btSaveConcurrency.Enabled = 0 < this._tbConcurrency.Text.Length;
            // Cancel appears even when the edit empties the box, so the operator can still back
            // out.
            this._btCancelConcurrency.Visible = true;
        }

        /// <summary>
        /// components owns both binding sources, so disposing it releases them along with the
        /// control.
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
        /// Designer layout. Each BeginInit and SuspendLayout here is paired with an EndInit or
        /// ResumeLayout at the end. The binding sources get a type, or a table name, before any
        /// data arrives, so columns can bind by DataPropertyName. Because AutoGenerateColumns is
        /// false, the grids show only the listed columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle gridViewCellStyle = new DataGridViewCellStyle();
            this._bsRunning = new BindingSource(this.components);
            this._bsCounters = new BindingSource(this.components);
            this._groupBoxTrack = new GroupBox();
            this._textBoxTrackID = new TextBox();
            this.label8 = new Label();
            this._buttonTrackRestart = new Button();
            this._buttonTrackStartStop = new Button();
            this._buttonShowAssemblies = new Button();
            this._buttonError = new Button();
            this.label1 = new Label();
            this._btCancelConcurrency = new Button();
            this._btSaveConcurrency = new Button();
            this._tbConcurrency = new CustomControls.NumericTextBox();
            this._dataGridViewCounters = new DataGridView();
            this.counterIdDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.intervalEndDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this._buttonRefreshGlobalCounters = new Button();
            this._splitContainerScheduler = new CustomControls.RelativeSplitContainer();
            this._lblCurrentConcurrencyLevel = new Label();
            this._dataGridViewExecuting = new DataGridView();
            this.jobIdDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.jobInstanceIdDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.priorityDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this._labelGlobalCounters = new Label();
            ((ISupportInitialize) this._bsRunning).BeginInit();
            ((ISupportInitialize) this._bsCounters).BeginInit();
            this._groupBoxTrack.SuspendLayout();
            ((ISupportInitialize) this._dataGridViewCounters).BeginInit();
            ((ISupportInitialize) this._splitContainerScheduler).BeginInit();
            this._splitContainerScheduler.Panel1.SuspendLayout();
            this._splitContainerScheduler.Panel2.SuspendLayout();
            this._splitContainerScheduler.SuspendLayout();
            ((ISupportInitialize) this._dataGridViewExecuting).BeginInit();
            base.SuspendLayout();
            this._bsRunning.AllowNew = false;
            this._bsRunning.DataSource = typeof(Model.TrackProxy.JobConcurrencyDataSet.ExecutorRow);
            this._bsCounters.DataMember = "GlobalCounter";
            this._bsCounters.DataSource = typeof(Model.TrackProxy.GlobalCounterDataSet);
            this._groupBoxTrack.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._groupBoxTrack.Controls.Add(this._textBoxTrackID);
            this._groupBoxTrack.Controls.Add(this.label8);
            this._groupBoxTrack.Controls.Add(this._buttonTrackRestart);
            this._groupBoxTrack.Controls.Add(this._buttonTrackStartStop);
            this._groupBoxTrack.Controls.Add(this._buttonShowAssemblies);
            this._groupBoxTrack.Controls.Add(this._buttonError);
            this._groupBoxTrack.Location = new Point(3, 3);
            this._groupBoxTrack.Name = "_groupBoxTrack";
            this._groupBoxTrack.Size = new Size(937, 49);
            this._groupBoxTrack.TabIndex = 18;
            this._groupBoxTrack.TabStop = false;
            this._groupBoxTrack.Text = "_groupBoxTrack";
            this._textBoxTrackID.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._textBoxTrackID.Location = new Point(637, 19);
            this._textBoxTrackID.Name = "_textBoxTrackID";
            this._textBoxTrackID.ReadOnly = true;
            this._textBoxTrackID.Size = new Size(213, 20);
            this._textBoxTrackID.TabIndex = 21;
            this.label8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(582, 23);
            this.label8.Name = "label8";
            this.label8.Size = new Size(49, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Track ID";
            this._buttonTrackRestart.Location = new Point(6, 17);
            this._buttonTrackRestart.Name = "_buttonTrackRestart";
            this._buttonTrackRestart.Size = new Size(60, 23);
            this._buttonTrackRestart.TabIndex = 16;
            this._buttonTrackRestart.Text = "Restart...";
            this._buttonTrackRestart.UseVisualStyleBackColor = true;
            this._buttonTrackStartStop.Location = new Point(72, 17);
            this._buttonTrackStartStop.Name = "_buttonTrackStartStop";
            this._buttonTrackStartStop.Size = new Size(60, 23);
            this._buttonTrackStartStop.TabIndex = 1;
            this._buttonTrackStartStop.Text = "(toggle)";
            this._buttonTrackStartStop.UseVisualStyleBackColor = true;
            this._buttonShowAssemblies.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._buttonShowAssemblies.Location = new Point(856, 17);
            this._buttonShowAssemblies.Name = "_buttonShowAssemblies";
            this._buttonShowAssemblies.Size = new Size(75, 23);
            this._buttonShowAssemblies.TabIndex = 7;
            this._buttonShowAssemblies.Text = "Assemblies...";
            this._buttonShowAssemblies.UseVisualStyleBackColor = true;
            this._buttonError.BackColor = Color.Red;
            this._buttonError.Location = new Point(138, 17);
            this._buttonError.Name = "_buttonError";
            this._buttonError.Size = new Size(84, 23);
            this._buttonError.TabIndex = 2;
            this._buttonError.Text = "Track Error...";
            this._buttonError.UseVisualStyleBackColor = false;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(112, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(27, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Max";
            this._btCancelConcurrency.Location = new Point(247, -1);
            this._btCancelConcurrency.Name = "_btCancelConcurrency";
            this._btCancelConcurrency.Size = new Size(50, 23);
            this._btCancelConcurrency.TabIndex = 24;
            this._btCancelConcurrency.Text = "Cancel";
            this._btCancelConcurrency.UseVisualStyleBackColor = true;
            this._btSaveConcurrency.Location = new Point(191, -1);
            this._btSaveConcurrency.Name = "_btSaveConcurrency";
            this._btSaveConcurrency.Size = new Size(50, 23);
            this._btSaveConcurrency.TabIndex = 7;
            this._btSaveConcurrency.Text = "Save";
            this._btSaveConcurrency.UseVisualStyleBackColor = true;
            this._tbConcurrency.Location = new Point(145, 0);
            this._tbConcurrency.Name = "_tbConcurrency";
            this._tbConcurrency.Size = new Size(40, 20);
            this._tbConcurrency.TabIndex = 22;
            this._tbConcurrency.TextAlign = HorizontalAlignment.Right;
            this._dataGridViewCounters.AllowUserToAddRows = false;
            this._dataGridViewCounters.AllowUserToDeleteRows = false;
            this._dataGridViewCounters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._dataGridViewCounters.AutoGenerateColumns = false;
            this._dataGridViewCounters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dataGridViewCounters.Columns.AddRange(new DataGridViewColumn[] { this.counterIdDataGridViewTextBoxColumn, this.intervalEndDataGridViewTextBoxColumn });
            this._dataGridViewCounters.DataSource = this._bsCounters;
            this._dataGridViewCounters.Location = new Point(3, 24);
            this._dataGridViewCounters.Name = "_dataGridViewCounters";
            this._dataGridViewCounters.ReadOnly = true;
            this._dataGridViewCounters.RowHeadersVisible = false;
            this._dataGridViewCounters.Size = new Size(465, 236);
            this._dataGridViewCounters.TabIndex = 6;
            this.counterIdDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.counterIdDataGridViewTextBoxColumn.DataPropertyName = "CounterId";
            this.counterIdDataGridViewTextBoxColumn.HeaderText = "Counter";
            this.counterIdDataGridViewTextBoxColumn.Name = "counterIdDataGridViewTextBoxColumn";
            this.counterIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.intervalEndDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.intervalEndDataGridViewTextBoxColumn.DataPropertyName = "IntervalEnd";
            gridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridViewCellStyle.Format = "N0";
            this.intervalEndDataGridViewTextBoxColumn.DefaultCellStyle = gridViewCellStyle;
            this.intervalEndDataGridViewTextBoxColumn.HeaderText = "Current value";
            this.intervalEndDataGridViewTextBoxColumn.Name = "intervalEndDataGridViewTextBoxColumn";
            this.intervalEndDataGridViewTextBoxColumn.ReadOnly = true;
            this.intervalEndDataGridViewTextBoxColumn.Width = 95;
            this._buttonRefreshGlobalCounters.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._buttonRefreshGlobalCounters.Location = new Point(393, 266);
            this._buttonRefreshGlobalCounters.Name = "_buttonRefreshGlobalCounters";
            this._buttonRefreshGlobalCounters.Size = new Size(75, 23);
            this._buttonRefreshGlobalCounters.TabIndex = 5;
            this._buttonRefreshGlobalCounters.Text = "Refresh";
            this._buttonRefreshGlobalCounters.UseVisualStyleBackColor = true;
            this._splitContainerScheduler.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._splitContainerScheduler.DistancePercentage = 50;
            this._splitContainerScheduler.FixedPanel = FixedPanel.Panel1;
            this._splitContainerScheduler.IsSplitterFixed = true;
            this._splitContainerScheduler.Location = new Point(0, 58);
            this._splitContainerScheduler.Name = "_splitContainerScheduler";
            this._splitContainerScheduler.Panel1.Controls.Add(this._lblCurrentConcurrencyLevel);
            this._splitContainerScheduler.Panel1.Controls.Add(this._dataGridViewExecuting);
            this._splitContainerScheduler.Panel1.Controls.Add(this.label1);
            this._splitContainerScheduler.Panel1.Controls.Add(this._btCancelConcurrency);
            this._splitContainerScheduler.Panel1.Controls.Add(this._tbConcurrency);
            this._splitContainerScheduler.Panel1.Controls.Add(this._btSaveConcurrency);
            this._splitContainerScheduler.Panel2.Controls.Add(this._dataGridViewCounters);
            this._splitContainerScheduler.Panel2.Controls.Add(this._labelGlobalCounters);
            this._splitContainerScheduler.Panel2.Controls.Add(this._buttonRefreshGlobalCounters);
            this._splitContainerScheduler.Size = new Size(938, 292);
            this._splitContainerScheduler.SplitterDistance = 471;
            this._splitContainerScheduler.TabIndex = 0;
            this._lblCurrentConcurrencyLevel.AutoSize = true;
            this._lblCurrentConcurrencyLevel.Location = new Point(1, 4);
            this._lblCurrentConcurrencyLevel.Name = "_lblCurrentConcurrencyLevel";
            this._lblCurrentConcurrencyLevel.Size = new Size(89, 13);
            this._lblCurrentConcurrencyLevel.TabIndex = 26;
            this._lblCurrentConcurrencyLevel.Text = "Currently running:";
            this._dataGridViewExecuting.AllowUserToAddRows = false;
            this._dataGridViewExecuting.AllowUserToDeleteRows = false;
            this._dataGridViewExecuting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._dataGridViewExecuting.AutoGenerateColumns = false;
            this._dataGridViewExecuting.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dataGridViewExecuting.Columns.AddRange(new DataGridViewColumn[] { this.jobIdDataGridViewTextBoxColumn, this.jobInstanceIdDataGridViewTextBoxColumn, this.priorityDataGridViewTextBoxColumn });
            this._dataGridViewExecuting.DataSource = this._bsRunning;
            this._dataGridViewExecuting.Location = new Point(3, 24);
            this._dataGridViewExecuting.Name = "_dataGridViewExecuting";
            this._dataGridViewExecuting.ReadOnly = true;
            this._dataGridViewExecuting.RowHeadersVisible = false;
            this._dataGridViewExecuting.Size = new Size(465, 236);
            this._dataGridViewExecuting.TabIndex = 6;
            this.jobIdDataGridViewTextBoxColumn.DataPropertyName = "JobId";
            this.jobIdDataGridViewTextBoxColumn.HeaderText = "JobId";
            this.jobIdDataGridViewTextBoxColumn.Name = "jobIdDataGridViewTextBoxColumn";
            this.jobIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.jobIdDataGridViewTextBoxColumn.Width = 80;
            this.jobInstanceIdDataGridViewTextBoxColumn.DataPropertyName = "JobInstanceId";
            this.jobInstanceIdDataGridViewTextBoxColumn.HeaderText = "JobInstanceId";
            this.jobInstanceIdDataGridViewTextBoxColumn.Name = "jobInstanceIdDataGridViewTextBoxColumn";
            this.jobInstanceIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.jobInstanceIdDataGridViewTextBoxColumn.Width = 80;
            this.priorityDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.priorityDataGridViewTextBoxColumn.DataPropertyName = "Priority";
            this.priorityDataGridViewTextBoxColumn.HeaderText = "Priority";
            this.priorityDataGridViewTextBoxColumn.Name = "priorityDataGridViewTextBoxColumn";
            this.priorityDataGridViewTextBoxColumn.ReadOnly = true;
            this._labelGlobalCounters.AutoSize = true;
            this._labelGlobalCounters.Location = new Point(3, 4);
            this._labelGlobalCounters.Name = "_labelGlobalCounters";
            this._labelGlobalCounters.Size = new Size(81, 13);
            this._labelGlobalCounters.TabIndex = 5;
            this._labelGlobalCounters.Text = "Global counters";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this._splitContainerScheduler);
            base.Controls.Add(this._groupBoxTrack);
            base.Name = "TrackPanel";
            base.Size = new Size(938, 350);
            ((ISupportInitialize) this._bsRunning).EndInit();
            ((ISupportInitialize) this._bsCounters).EndInit();
            this._groupBoxTrack.ResumeLayout(false);
            this._groupBoxTrack.PerformLayout();
            ((ISupportInitialize) this._dataGridViewCounters).EndInit();
            this._splitContainerScheduler.Panel1.ResumeLayout(false);
            this._splitContainerScheduler.Panel1.PerformLayout();
            this._splitContainerScheduler.Panel2.ResumeLayout(false);
            this._splitContainerScheduler.Panel2.PerformLayout();
            ((ISupportInitialize) this._splitContainerScheduler).EndInit();
            this._splitContainerScheduler.ResumeLayout(false);
            ((ISupportInitialize) this._dataGridViewExecuting).EndInit();
            base.ResumeLayout(false);
        }
    }
}
