/*
 * Builds a modal confirmation form that shows a summary grid and up to three preview tabs, picked
 * from the setup codes given to the constructor. Each preview control it initializes disables Ok,
 * adds one to _waitCount and subscribes _SetState to its ValidChanged. _SetState then recomputes
 * Ok from the Valid flags of all three controls and lowers the count, which WaitOnInitialize
 * polls. Callers construct the dialog, may await WaitOnInitialize, then call ShowDialog(onOk). The
 * submit control's Done event sets DialogResult and so closes the form.
 */
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.Setup
{
  /// <summary>
  /// Asks the user to confirm setup jobs. Only the tabs that apply to the given codes are kept, and
  /// Ok stays disabled until every initialized preview control has reported.
  /// </summary>
  public class ConfirmationDialog : Form
  {
    #region Private members
    /// <summary>
    /// Assigned only by the code-driven constructor, so it stays null after the parameterless one.
    /// It is passed to each preview's Initialize and to the submit control's Setup.
    /// </summary>
    private readonly Model.Track _track;
    /// <summary>
    /// Counts the preview controls initialized below that have not yet raised ValidChanged.
    /// </summary>
    private int _waitCount;
    #endregion

    #region Satisfy designer need
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private TabControl _tabs;
    private TabPage _tabPageSummary;
    private DataGridView _dgvSummary;
    private System.Windows.Forms.DataGridViewTextBoxColumn item1DataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn item2DataGridViewTextBoxColumn;
    private System.Windows.Forms.BindingSource _bsSummary;
    private TabPage _tabPageRuntracking;
    private RuntrackingControl _runtrackingCtrl;
    private TabPage _tabPageExportPreview;
    private ExportPreviewControl _exportPreviewControl;
    private TabPage _tabpageDataServices;
    private DataServicesPreviewControl _dataServicesPreviewControl;
    private System.Windows.Forms.ImageList _imageList;
    private SelvaVex.Director.Client.CustomControls.SubmitControl _submitControl;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    #endregion

    public ConfirmationDialog()
    {
      InitializeComponent();

      // Runs after InitializeComponent because the designer fields are null before it.
      Icon = SelvaVex.Branding.HoppGraphics.SelvaVex.Director.Icon;

      // A null or empty result from the submit control cancels the dialog. Any other text accepts
      // it.
      _submitControl.Done += (text) => DialogResult = string.IsNullOrEmpty(text) ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;
      // Pressing Enter triggers the submit control's Ok button.
      AcceptButton = _submitControl.OkButton;

      // Clears every selection so the read-only summary never shows a highlighted row.
      _dgvSummary.SelectionChanged += (sender, e) => { foreach (DataGridViewRow row in _dgvSummary.SelectedRows) { row.Selected = false; } };

      // _tabs draws its tab icons from this list by key. The constructor assigns only "pending",
      // to the two preview tabs.
      _imageList.Images.Add("completed", Properties.Resources.Completed_low);
      _imageList.Images.Add("pending", Properties.Resources.Pending_low);
      _imageList.Images.Add("faulted", Properties.Resources.Faulted_low);

      _tabPageExportPreview.ImageKey = "pending";
      _tabpageDataServices.ImageKey = "pending";

      // Overrides the designer's ClientSize of 541x428.
      this.Size = new System.Drawing.Size(600, 500);
    }

    /// <summary>
    /// Chains to this() so every designer control exists before tabs are removed. For example,
    /// exportDbCode Populate, directorDbCode Undefined and runtrackingCode Undefined remove the
    /// Portal tab and initialize the export and data services previews, leaving _waitCount at 2
    /// with Ok disabled.
    /// </summary>
    public ConfirmationDialog(Model.Track track, IEnumerable<Tuple<string, string>> summary, SelvaVex.Director.Setup.DirectorDbCode directorDbCode, SelvaVex.Director.Setup.ExportDbCode exportDbCode, SelvaVex.Director.Setup.RuntrackingCode runtrackingCode, SelvaVex.Director.Setup.SetupCode impCode) : this()
    {
      // Setup environment
      _track = track;

      #region Summary
      // A null summary removes the tab. An empty sequence keeps the tab with no rows.
      if (null == summary)
        _tabs.TabPages.Remove(_tabPageSummary);
      else
        _bsSummary.DataSource = summary.ToList();
      #endregion

      #region Runtracking
      if (SelvaVex.Director.Setup.RuntrackingCode.Undefined == runtrackingCode)
        _tabs.TabPages.Remove(_tabPageRuntracking);
      else
      {
        _runtrackingCtrl.Initialize(_track);

        _runtrackingCtrl.ValidChanged += _SetState;

        // Stays disabled until the first ValidChanged reaches _SetState, which recomputes it.
        _submitControl.OkButton.Enabled = false;

        _waitCount++;
      }
      #endregion

      #region Export
      // Any other export code removes the Source preview tab and skips its control.
      bool exportPreview = SelvaVex.Director.Setup.ExportDbCode.CreateAndPopulate == exportDbCode || SelvaVex.Director.Setup.ExportDbCode.Populate == exportDbCode;
      // Used both in the data services condition below and as an argument to that control.
      bool isImport = SelvaVex.Director.Setup.SetupCode.Import == impCode;

      if (!exportPreview)
        _tabs.TabPages.Remove(_tabPageExportPreview);
      else
      {
        _exportPreviewControl.Initialize(_track, exportDbCode);

        _exportPreviewControl.ValidChanged += _SetState;

        _submitControl.OkButton.Enabled = false;

        _waitCount++;
      }
      #endregion

      #region DataServices
      // The data services preview is shown only when directorDbCode is Undefined and there is
      // either an export preview or an import.
      if (SelvaVex.Director.Setup.DirectorDbCode.Undefined == directorDbCode && (exportPreview || isImport))
      {
        _dataServicesPreviewControl.Initialize(_track, exportPreview, isImport);

        _dataServicesPreviewControl.ValidChanged += _SetState;

        _submitControl.OkButton.Enabled = false;

        _waitCount++;
      }
      else
        _tabs.TabPages.Remove(_tabpageDataServices);
      #endregion
    }

    /// <summary>
    /// Callers can reach these two controls, but not the data services control.
    /// </summary>
    public RuntrackingControl Runtracking { get => _runtrackingCtrl; }
    public ExportPreviewControl Export { get => _exportPreviewControl; }

    /// <summary>
    /// Read only by ShowDialog(onOk).
    /// </summary>
    public bool AutoOnValid { get; set; }

    /// <summary>
    /// Completes only after each initialized control has raised ValidChanged at least once. If one
    /// never does, this never completes.
    /// </summary>
    public async Task WaitOnInitialize()
    {
      while (0 < _waitCount) await Task.Delay(100);
    }

    /// <summary>
    /// Overload of Form.ShowDialog that first hands the track and onOk to the submit control.
    /// </summary>
    public DialogResult ShowDialog(Action<ISubmitter> onOk)
    {
      _submitControl.Setup(_track, onOk, null);

      // With AutoOnValid set and Ok already enabled, the dialog runs the submit without showing
      // itself and returns OK.
      if (AutoOnValid && _submitControl.OkButton.Enabled)
      {
        // The form is never displayed on this path.
        _submitControl.Execute();

        return DialogResult.OK;
      }

      // Blocks until Done sets DialogResult or the user closes the form.
      return this.ShowDialog();
    }

    /// <summary>
    /// Shared ValidChanged handler for every initialized preview control.
    /// </summary>
    private void _SetState()
    {
      // All three controls count here, including any whose tab was removed and never initialized.
      _submitControl.OkButton.Enabled = _runtrackingCtrl.Valid && _exportPreviewControl.Valid && _dataServicesPreviewControl.Valid;

      // A control raising ValidChanged more than once can take the count below zero.
      // WaitOnInitialize still ends in that case.
      Interlocked.Decrement(ref _waitCount);
    }

    #region Satisfy designer requirements
    /// <summary>
    /// components owns _bsSummary and _imageList, which were created with it, so disposing it
    /// releases both.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. It adds all four tab pages, and the code-driven constructor then removes
    /// those that do not apply.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panel1 = new System.Windows.Forms.Panel();
      this._tabs = new System.Windows.Forms.TabControl();
      this._tabPageSummary = new System.Windows.Forms.TabPage();
      this._dgvSummary = new System.Windows.Forms.DataGridView();
      this.item1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.item2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._bsSummary = new System.Windows.Forms.BindingSource(this.components);
      this._tabPageRuntracking = new System.Windows.Forms.TabPage();
      this._runtrackingCtrl = new SelvaVex.Director.Client.Track.Common.Setup.RuntrackingControl();
      this._tabPageExportPreview = new System.Windows.Forms.TabPage();
      this._exportPreviewControl = new SelvaVex.Director.Client.Track.Common.Setup.ExportPreviewControl();
      this._tabpageDataServices = new System.Windows.Forms.TabPage();
      this._dataServicesPreviewControl = new SelvaVex.Director.Client.Track.Common.Setup.DataServicesPreviewControl();
      this._imageList = new System.Windows.Forms.ImageList(this.components);
      this._submitControl = new SelvaVex.Director.Client.CustomControls.SubmitControl();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.panel1.SuspendLayout();
      this._tabs.SuspendLayout();
      this._tabPageSummary.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._dgvSummary)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._bsSummary)).BeginInit();
      this._tabPageRuntracking.SuspendLayout();
      this._tabPageExportPreview.SuspendLayout();
      this._tabpageDataServices.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this._tabs);
      this.panel1.Controls.Add(this._submitControl);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Margin = new System.Windows.Forms.Padding(1);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(541, 428);
      this.panel1.TabIndex = 0;
      // 
      // _tabs
      // 
      this._tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this._tabs.Controls.Add(this._tabPageSummary);
      this._tabs.Controls.Add(this._tabPageRuntracking);
      this._tabs.Controls.Add(this._tabPageExportPreview);
      this._tabs.Controls.Add(this._tabpageDataServices);
      this._tabs.ImageList = this._imageList;
      this._tabs.Location = new System.Drawing.Point(12, 12);
      this._tabs.Name = "_tabs";
      this._tabs.SelectedIndex = 0;
      this._tabs.Size = new System.Drawing.Size(517, 375);
      this._tabs.TabIndex = 5;
      // 
      // _tabPageSummary
      // 
      this._tabPageSummary.Controls.Add(this._dgvSummary);
      this._tabPageSummary.Location = new System.Drawing.Point(4, 23);
      this._tabPageSummary.Name = "_tabPageSummary";
      this._tabPageSummary.Padding = new System.Windows.Forms.Padding(3);
      this._tabPageSummary.Size = new System.Drawing.Size(509, 348);
      this._tabPageSummary.TabIndex = 1;
      this._tabPageSummary.Text = "Summary";
      this._tabPageSummary.UseVisualStyleBackColor = true;
      // 
      // _dgvSummary
      // 
      this._dgvSummary.AllowUserToAddRows = false;
      this._dgvSummary.AllowUserToDeleteRows = false;
      this._dgvSummary.AutoGenerateColumns = false;
      this._dgvSummary.BackgroundColor = System.Drawing.Color.White;
      this._dgvSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this._dgvSummary.ColumnHeadersVisible = false;
      this._dgvSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.item1DataGridViewTextBoxColumn,
            this.item2DataGridViewTextBoxColumn});
      this._dgvSummary.DataSource = this._bsSummary;
      this._dgvSummary.Dock = System.Windows.Forms.DockStyle.Fill;
      this._dgvSummary.GridColor = System.Drawing.Color.White;
      this._dgvSummary.Location = new System.Drawing.Point(3, 3);
      this._dgvSummary.MultiSelect = false;
      this._dgvSummary.Name = "_dgvSummary";
      this._dgvSummary.ReadOnly = true;
      this._dgvSummary.RowHeadersVisible = false;
      this._dgvSummary.RowHeadersWidth = 51;
      this._dgvSummary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this._dgvSummary.Size = new System.Drawing.Size(503, 342);
      this._dgvSummary.TabIndex = 0;
      // 
      // item1DataGridViewTextBoxColumn
      // 
      this.item1DataGridViewTextBoxColumn.DataPropertyName = "Item1";
      this.item1DataGridViewTextBoxColumn.HeaderText = "Item1";
      this.item1DataGridViewTextBoxColumn.MinimumWidth = 6;
      this.item1DataGridViewTextBoxColumn.Name = "item1DataGridViewTextBoxColumn";
      this.item1DataGridViewTextBoxColumn.ReadOnly = true;
      this.item1DataGridViewTextBoxColumn.Width = 130;
      // 
      // item2DataGridViewTextBoxColumn
      // 
      this.item2DataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.item2DataGridViewTextBoxColumn.DataPropertyName = "Item2";
      this.item2DataGridViewTextBoxColumn.HeaderText = "Item2";
      this.item2DataGridViewTextBoxColumn.MinimumWidth = 6;
      this.item2DataGridViewTextBoxColumn.Name = "item2DataGridViewTextBoxColumn";
      this.item2DataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // _bsSummary
      // 
      this._bsSummary.DataSource = typeof(System.Collections.Generic.IList<System.Tuple<string, string>>);
      // 
      // _tabPageRuntracking
      // 
      this._tabPageRuntracking.Controls.Add(this._runtrackingCtrl);
      this._tabPageRuntracking.Location = new System.Drawing.Point(4, 23);
      this._tabPageRuntracking.Name = "_tabPageRuntracking";
      this._tabPageRuntracking.Padding = new System.Windows.Forms.Padding(3);
      this._tabPageRuntracking.Size = new System.Drawing.Size(509, 348);
      this._tabPageRuntracking.TabIndex = 0;
      this._tabPageRuntracking.Text = "Portal";
      this._tabPageRuntracking.UseVisualStyleBackColor = true;
      // 
      // _runtrackingCtrl
      // 
      this._runtrackingCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._runtrackingCtrl.Location = new System.Drawing.Point(3, 3);
      this._runtrackingCtrl.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
      this._runtrackingCtrl.MinimumSize = new System.Drawing.Size(400, 300);
      this._runtrackingCtrl.Name = "_runtrackingCtrl";
      this._runtrackingCtrl.Size = new System.Drawing.Size(503, 342);
      this._runtrackingCtrl.TabIndex = 0;
      this._runtrackingCtrl.Valid = true;
      // 
      // _tabPageExportPreview
      // 
      this._tabPageExportPreview.Controls.Add(this._exportPreviewControl);
      this._tabPageExportPreview.Location = new System.Drawing.Point(4, 23);
      this._tabPageExportPreview.Name = "_tabPageExportPreview";
      this._tabPageExportPreview.Padding = new System.Windows.Forms.Padding(3);
      this._tabPageExportPreview.Size = new System.Drawing.Size(509, 348);
      this._tabPageExportPreview.TabIndex = 2;
      this._tabPageExportPreview.Text = "Source preview";
      this._tabPageExportPreview.UseVisualStyleBackColor = true;
      // 
      // _exportPreviewControl
      // 
      this._exportPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._exportPreviewControl.Location = new System.Drawing.Point(3, 3);
      this._exportPreviewControl.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
      this._exportPreviewControl.Name = "_exportPreviewControl";
      this._exportPreviewControl.Size = new System.Drawing.Size(503, 342);
      this._exportPreviewControl.TabIndex = 3;
      // 
      // _tabpageDataServices
      // 
      this._tabpageDataServices.Controls.Add(this._dataServicesPreviewControl);
      this._tabpageDataServices.Location = new System.Drawing.Point(4, 23);
      this._tabpageDataServices.Name = "_tabpageDataServices";
      this._tabpageDataServices.Padding = new System.Windows.Forms.Padding(3);
      this._tabpageDataServices.Size = new System.Drawing.Size(509, 348);
      this._tabpageDataServices.TabIndex = 3;
      this._tabpageDataServices.Text = "DataServices preview";
      this._tabpageDataServices.UseVisualStyleBackColor = true;
      // 
      // _dataServicesPreviewControl
      // 
      this._dataServicesPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._dataServicesPreviewControl.Location = new System.Drawing.Point(3, 3);
      this._dataServicesPreviewControl.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
      this._dataServicesPreviewControl.Name = "_dataServicesPreviewControl";
      this._dataServicesPreviewControl.Size = new System.Drawing.Size(503, 342);
      this._dataServicesPreviewControl.TabIndex = 2;
      // 
      // _imageList
      // 
      this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this._imageList.ImageSize = new System.Drawing.Size(16, 16);
      this._imageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // _submitControl
      // 
      this._submitControl.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this._submitControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this._submitControl.Location = new System.Drawing.Point(12, 393);
      this._submitControl.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
      this._submitControl.Name = "_submitControl";
      this._submitControl.Size = new System.Drawing.Size(514, 23);
      this._submitControl.TabIndex = 4;
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.DataPropertyName = "Item1";
      this.dataGridViewTextBoxColumn1.HeaderText = "Item1";
      this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      this.dataGridViewTextBoxColumn1.Width = 130;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewTextBoxColumn2.DataPropertyName = "Item2";
      this.dataGridViewTextBoxColumn2.HeaderText = "Item2";
      this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.ReadOnly = true;
      // 
      // ConfirmationDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(541, 428);
      this.Controls.Add(this.panel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(466, 406);
      this.Name = "ConfirmationDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Run setup jobs?";
      this.panel1.ResumeLayout(false);
      this._tabs.ResumeLayout(false);
      this._tabPageSummary.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._dgvSummary)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._bsSummary)).EndInit();
      this._tabPageRuntracking.ResumeLayout(false);
      this._tabPageExportPreview.ResumeLayout(false);
      this._tabpageDataServices.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
