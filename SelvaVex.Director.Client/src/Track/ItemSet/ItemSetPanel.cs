/*
 * A panel that lists item sets in a read-only grid and turns the selected rows into background
 * jobs. The grid is bound through a binding source, whose data is replaced from Track whenever
 * Refresh is clicked, including once when the panel loads. Import, Export and Delete each act on
 * the current grid selection, while the SQL button creates a set from entered text without using
 * the selection. Import and Export first show an extension dialog and pass its usage ID and debug
 * flag to each job they submit.
 */
using SelvaVex.Director;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Track.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.JobParameters;

namespace SelvaVex.Director.Client.Track.ItemSet
{
  internal class ItemSetPanel : TrackPanelBase
  {
    /// <summary>
    /// default constructor
    /// </summary>
    public ItemSetPanel()
    {
      // Runs first, because every control wired up below is created here.
      InitializeComponent();

      _btRefresh.Click += _btRefresh_Click;
      _btExport.Click += _btExport_Click;
      _btImport.Click += _btImport_Click;
      _btSql.Click += _btSql_Click;
      _btDelete.Click += _btDelete_Click;

      _dgv.SelectionChanged += _dgv_SelectionChanged;

      _columnItemCount.DefaultCellStyle = new CellStyles(_dgv.DefaultCellStyle).Numeric;
      // Loading the list is deferred to the Load event rather than done in the constructor.
      Load += ItemSetPanel_Load;
    }

    private void _dgv_SelectionChanged(object sender, EventArgs e)
    {
      // Only Export and Import follow the selection; Delete and Sql stay enabled even with no rows
      // selected.
      Boolean enabled = 0 < _dgv.SelectedRows.Count;
      _btExport.Enabled = enabled;
      _btImport.Enabled = enabled;
    }

    private void _btImport_Click(object sender, EventArgs e)
    {
      // The checkbox and the selection are captured before the modal dialog opens, so the job
      // matches what was chosen at click time.
      Boolean includeDescendants = _cbIncludeDescendants.Checked;
      List<ItemSetListDataSet.ItemSetRow> selectedRows =
        _dgv.GetTypedRowsSelected<ItemSetListDataSet.ItemSetRow>().ToList();
      // create dialog
      using (ExtensionSubmitDialog dialog = new ExtensionSubmitDialog(Track.ExtensionUsageTypeList(ExtensionType.ImportEntityImport)))
      {
        dialog.Text = "Import";

        if (DialogResult.OK == dialog.ShowDialog())
        {
          // Three rows with descendants checked give one job holding all three sets. Three rows
          // unchecked give three jobs. A single row always takes the else branch and gives one
          // job.
          if (includeDescendants && 1 < selectedRows.Count)
          {
            // create single Item job
            ImportEntityImport submitted = new ImportEntityImport
            {
              Action = "ImportByItemSet",
              IncludeDescendants = includeDescendants,
              ExtensionUsageID = dialog.ExtensionUsageID,
            };
            foreach (ItemSetListDataSet.ItemSetRow row in selectedRows)
            {
              submitted.AddSet(row.SetId, row.Source);
            }
            Track.JobSubmit(submitted, "ItemSet", dialog.WaitForDebug);
          }
          else
          {
            // create job for each selected row
            foreach (ItemSetListDataSet.ItemSetRow row in selectedRows)
            {
              // Each row gets its own parameters object, so every job carries only its own set.
              ImportEntityImport submitted = new ImportEntityImport
              {
                Action = "ImportByItemSet",
                IncludeDescendants = includeDescendants,
                ExtensionUsageID = dialog.ExtensionUsageID,
              };
              submitted.AddSet(row.SetId, row.Source);
              Track.JobSubmit(submitted, "ItemSet", dialog.WaitForDebug);
            }
          }
        }
      }
    }

    private void _btExport_Click(object sender, EventArgs e)
    {
      // create dialog
      using (ExtensionSubmitDialog dialog = new ExtensionSubmitDialog(Track.ExtensionUsageTypeList(ExtensionType.ExportEntityExport)))
      {
        dialog.Text = "Export";

        if (DialogResult.OK == dialog.ShowDialog())
        {
          // Export ignores the descendants checkbox and always submits one job per row. The
          // selection is read after the dialog closes.
          foreach (ItemSetListDataSet.ItemSetRow row in _dgv.GetTypedRowsSelected<ItemSetListDataSet.ItemSetRow>())
          {
            // export single
            ExportEntityExport submitted = new ExportEntityExport
            {
              Action = "ExportItemSet",
              Source = row.Source,
              SetId = row.SetId,
              ExtensionUsageID = dialog.ExtensionUsageID,
            };
            Track.JobSubmit(submitted, "ItemSet", dialog.WaitForDebug);
          }
        }
      }
    }

    private void _btDelete_Click(object sender, EventArgs e)
    {
      // create job for each selected row
      _SubmitSelected((ItemSetListDataSet.ItemSetRow row) =>
        new JobParameters.ItemSet
        {
          Action = "Delete",
          SetId = row.SetId,
        }
        , "Delete");
    }

    private void _btRefresh_Click(object sender, EventArgs e)
    {
      _bs.DataSource = Track.ItemSetList();
    }

    private void ItemSetPanel_Load(object sender, EventArgs e)
    {
      // Reuses the refresh handler so loading and manual refresh follow the same path.
      _btRefresh.PerformClick();
    }

    /// <summary>
    /// Builds one job per selected row through onRow and titles each as header followed by "
    /// ItemSet".
    /// </summary>
    private void _SubmitSelected(Func<ItemSetListDataSet.ItemSetRow, JobParameters.JobParameters> onRow, String header)
    {
      SubmitJobDialog.Ask(Track,
        (ISubmitter submitter) =>
        {
          // create job for each selected row
          foreach (ItemSetListDataSet.ItemSetRow row in _dgv.GetTypedRowsSelected<ItemSetListDataSet.ItemSetRow>())
          {
            submitter.SubmitJob(
              onRow(row),
              $"{header} ItemSet");
          }
        }
        , null
      );
    }

    private void _btSql_Click(object sender, EventArgs e)
    {
      using (AddSqlDialog dialog = new AddSqlDialog())
      {
        if (DialogResult.OK == dialog.ShowDialog())
        {
          // Here Source carries the SQL text typed in the dialog, not a row's source as in export.
          JobParameters.ItemSet job = new JobParameters.ItemSet { Action = "CreateSql", Source = dialog.Sql };
          // Always submits without waiting for a debugger, since no extension dialog offers that
          // choice here.
          Track.JobSubmit(job, "Create from Sql", false);
          CustomControls.Message.Show("Job submitted");
        }
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; base.Dispose handles the child controls.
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
      components = new System.ComponentModel.Container();
      _dgv = new DataGridView();
      _bs = new BindingSource(components);
      _btSql = new Button();
      _btRefresh = new Button();
      _btExport = new Button();
      _btImport = new Button();
      _btDelete = new Button();
      _cbIncludeDescendants = new CheckBox();
      _columnSetId = new DataGridViewTextBoxColumn();
      _columnType = new DataGridViewTextBoxColumn();
      _columnSource = new DataGridViewTextBoxColumn();
      _columnItemCount = new DataGridViewTextBoxColumn();
      _columnOrderDate = new DataGridViewTextBoxColumn();
      _columnReady = new DataGridViewCheckBoxColumn();
      ((System.ComponentModel.ISupportInitialize)_dgv).BeginInit();
      ((System.ComponentModel.ISupportInitialize)_bs).BeginInit();
      SuspendLayout();
      // 
      // _dgv
      // 
      _dgv.AllowUserToAddRows = false;
      _dgv.AllowUserToDeleteRows = false;
      _dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _dgv.AutoGenerateColumns = false;
      _dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      _dgv.Columns.AddRange(new DataGridViewColumn[] { _columnSetId, _columnType, _columnSource, _columnItemCount, _columnOrderDate, _columnReady });
      _dgv.DataSource = _bs;
      _dgv.Location = new System.Drawing.Point(3, 3);
      _dgv.Name = "_dgv";
      _dgv.ReadOnly = true;
      _dgv.RowHeadersVisible = false;
      _dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      _dgv.Size = new System.Drawing.Size(648, 336);
      _dgv.TabIndex = 0;
      // 
      // _bs
      // 
      _bs.AllowNew = false;
      _bs.DataMember = "ItemSet";
      _bs.DataSource = new ItemSetListDataSet();
      // 
      // _btSql
      // 
      _btSql.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      _btSql.Location = new System.Drawing.Point(3, 345);
      _btSql.Name = "_btSql";
      _btSql.Size = new System.Drawing.Size(75, 23);
      _btSql.TabIndex = 1;
      _btSql.Text = "Sql Set...";
      _btSql.UseVisualStyleBackColor = true;
      // 
      // _btRefresh
      // 
      _btRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _btRefresh.Location = new System.Drawing.Point(576, 345);
      _btRefresh.Name = "_btRefresh";
      _btRefresh.Size = new System.Drawing.Size(75, 23);
      _btRefresh.TabIndex = 2;
      _btRefresh.Text = "Refresh";
      _btRefresh.UseVisualStyleBackColor = true;
      // 
      // _btExport
      // 
      _btExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      _btExport.Location = new System.Drawing.Point(165, 345);
      _btExport.Name = "_btExport";
      _btExport.Size = new System.Drawing.Size(75, 23);
      _btExport.TabIndex = 3;
      _btExport.Text = "Export...";
      _btExport.UseVisualStyleBackColor = true;
      // 
      // _btImport
      // 
      _btImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      _btImport.Location = new System.Drawing.Point(246, 345);
      _btImport.Name = "_btImport";
      _btImport.Size = new System.Drawing.Size(75, 23);
      _btImport.TabIndex = 4;
      _btImport.Text = "Import...";
      _btImport.UseVisualStyleBackColor = true;
      // 
      // _btDelete
      // 
      _btDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      _btDelete.Location = new System.Drawing.Point(84, 345);
      _btDelete.Name = "_btDelete";
      _btDelete.Size = new System.Drawing.Size(75, 23);
      _btDelete.TabIndex = 5;
      _btDelete.Text = "Delete...";
      _btDelete.UseVisualStyleBackColor = true;
      // 
      // _cbIncludeDescendants
      // 
      _cbIncludeDescendants.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      _cbIncludeDescendants.AutoSize = true;
      _cbIncludeDescendants.Checked = true;
      _cbIncludeDescendants.CheckState = CheckState.Checked;
      _cbIncludeDescendants.Location = new System.Drawing.Point(327, 349);
      _cbIncludeDescendants.Name = "_cbIncludeDescendants";
      _cbIncludeDescendants.Size = new System.Drawing.Size(125, 17);
      _cbIncludeDescendants.TabIndex = 55;
      _cbIncludeDescendants.Text = "Include descendants";
      _cbIncludeDescendants.UseVisualStyleBackColor = true;
      // 
      // _columnSetId
      // 
      _columnSetId.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      _columnSetId.DataPropertyName = "SetId";
      _columnSetId.HeaderText = "Id";
      _columnSetId.Name = "_columnSetId";
      _columnSetId.ReadOnly = true;
      _columnSetId.Width = 41;
      // 
      // _columnType
      // 
      _columnType.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      _columnType.DataPropertyName = "Type";
      _columnType.HeaderText = "Type";
      _columnType.Name = "_columnType";
      _columnType.ReadOnly = true;
      _columnType.Width = 56;
      // 
      // _columnSource
      // 
      _columnSource.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      _columnSource.DataPropertyName = "Source";
      _columnSource.HeaderText = "Source";
      _columnSource.Name = "_columnSource";
      _columnSource.ReadOnly = true;
      // 
      // _columnItemCount
      // 
      _columnItemCount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      _columnItemCount.DataPropertyName = "ItemCount";
      _columnItemCount.HeaderText = "Size";
      _columnItemCount.Name = "_columnItemCount";
      _columnItemCount.ReadOnly = true;
      _columnItemCount.Width = 52;
      // 
      // _columnOrderDate
      // 
      _columnOrderDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      _columnOrderDate.DataPropertyName = "OrderDate";
      _columnOrderDate.HeaderText = "Ordered";
      _columnOrderDate.Name = "_columnOrderDate";
      _columnOrderDate.ReadOnly = true;
      _columnOrderDate.Width = 70;
      // 
      // _columnReady
      // 
      _columnReady.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      _columnReady.DataPropertyName = "Ready";
      _columnReady.HeaderText = "Ready";
      _columnReady.Name = "_columnReady";
      _columnReady.ReadOnly = true;
      _columnReady.Width = 44;
      // 
      // ItemSetPanel
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(_cbIncludeDescendants);
      Controls.Add(_btDelete);
      Controls.Add(_btImport);
      Controls.Add(_btExport);
      Controls.Add(_btRefresh);
      Controls.Add(_btSql);
      Controls.Add(_dgv);
      Name = "ItemSetPanel";
      Size = new System.Drawing.Size(654, 371);
      ((System.ComponentModel.ISupportInitialize)_dgv).EndInit();
      ((System.ComponentModel.ISupportInitialize)_bs).EndInit();
      ResumeLayout(false);
      PerformLayout();

    }

    #endregion

    /// <summary>
    /// Owns the binding source, so disposing it in Dispose also releases _bs.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Starts bound to an empty ItemSetListDataSet on member "ItemSet" until the first refresh
    /// replaces its data source.
    /// </summary>
    private BindingSource _bs;
    private DataGridView _dgv;
    private Button _btSql;
    private Button _btRefresh;
    private Button _btExport;
    private Button _btImport;
    private Button _btDelete;
    /// <summary>
    /// Checked by default and read only by Import.
    /// </summary>
    private CheckBox _cbIncludeDescendants;
    private DataGridViewTextBoxColumn _columnSetId;
    private DataGridViewTextBoxColumn _columnType;
    private DataGridViewTextBoxColumn _columnSource;
    private DataGridViewTextBoxColumn _columnItemCount;
    private DataGridViewTextBoxColumn _columnOrderDate;
    private DataGridViewCheckBoxColumn _columnReady;
  }
}
