/*
 * Shows the export source tables of a track in a grid, lets the user filter them by alias and
 * scope, and submits table jobs for the selected rows. The Refresh button runs _RefreshList, which
 * fetches the status list and sets each row's image, and hands its result to _Update. _Update
 * stores the result in _ds and calls _RefreshView, which rebinds the reformat combo column, the
 * location paths, the alias list and the grid, then repaints with _Color. _SetState recomputes the
 * buttons on every selection change and domain pulse. The nested Filter turns the alias and scope
 * settings into the BindingSource filter.
 */
namespace SelvaVex.Director.Client.Track.Export
{
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Linq;
   using System.Windows.Forms;
   
   using SelvaVex.Director.Client.CustomControls;
   using SelvaVex.Director.Client.FileServices;
   using SelvaVex.Director.Client.Model;
   using SelvaVex.Director.Client.Properties;
   using SelvaVex.Director.JobParameters;
   using Client.Core;
   using Message = SelvaVex.Director.Client.CustomControls.Message;
   using TrackProxy = SelvaVex.Director.Client.Model.TrackProxy;
   
   /// <summary>
   /// Reformat choices edited in the grid are sent to the track at once, row by row. The job
   /// buttons only build and submit job parameters for the selected rows.
   /// </summary>
   internal class TablesPanel : TrackPanelBase
   {
      /// <summary>
      /// These bitmaps are shared by all panels and assigned to rows by reference.
      /// </summary>
      private static readonly Bitmap _readyImg = Resources.Completed;
      private static readonly Bitmap _notReadyImg = Resources.Faulted;
      private static readonly Bitmap _noneImg = Resources.None;
      
      // ReSharper disable once InconsistentNaming
      private const string _Show = "Show";
      // ReSharper disable once InconsistentNaming
      private const string _Hide = "Hide";
      // ReSharper disable once InconsistentNaming
      private const string _All = "(All)";

      /// <summary>
      /// Created in the constructor on _bsSourceClassList. The alias combo and the out-of-scope
      /// checkbox write into it.
      /// </summary>
      private readonly Filter _filter;
      /// <summary>
      /// The last non-null status list returned by a refresh. _RefreshView, _BtSetReformatOnClick
      /// and the file list read it.
      /// </summary>
      private TrackProxy.ExportSourceTableStatusList _ds;

      private System.ComponentModel.IContainer components;
      private Button _btTruncAndLoad;
      private AsyncButton _btRefresh;
      private Panel _panelLaunch;
      /// <summary>
      /// The designer dataset that _bsSourceClassList is bound to in InitializeComponent. Its
      /// SourceTable is the grid's data member.
      /// </summary>
      private TrackProxy.ExportSourceTableStatusList sourceTableStatusListStatus;
      private BindingSource _bsSourceClassList;
      private BaselineGrid _dgv;
      private Button _btReformat;
      private CheckBox _checkBoxReformat;
      private Button _btBaseline;
      private Button _btClearFiles;
      private Button _btFiles;
      private Button _btTruncate;
      private Button _btDuplicates;
      private CheckBox _cbOutOfScope;
      private Button _btShowHide;
      private ComboBox _cbAlias;
      private Label label1;
      private Button _btTransfer;
      private Label label2;
      private TextBox _tbFormattedFiles;
      private TextBox _tbReceivedFiles;
      private Label label3;
      private DataGridViewImageColumn _colImg;
      private DataGridViewTextBoxColumn _colTableSchema;
      private DataGridViewTextBoxColumn _colTableName;
      private DataGridViewComboBoxColumn _colReformatExtensionID;
      private DataGridViewTextBoxColumn _colFileCount;
      private DataGridViewTextBoxColumn _colReceivedFileDate;
      private DataGridViewTextBoxColumn _colFormattedFileDate;
      private DataGridViewTextBoxColumn _colLoadedFileDate;
      private DataGridViewTextBoxColumn _colLoadedDate;
      private DataGridViewTextBoxColumn _colBaselineCount;
      private DataGridViewTextBoxColumn _colLoadedCount;
      private Button _btSetReformat;

      /// <summary>
      /// Wires the handlers after InitializeComponent, because every control is created there.
      /// </summary>
      public TablesPanel()
      {
         this.InitializeComponent();
         Load += _Load;
         // Refresh stays disabled until _SetState finds the process state responsive. _Load relies
         // on this.
         this._btRefresh.Enabled = false;
         this._btRefresh.Text = "Refresh";
         // The AsyncButton runs _RefreshList and passes its return value to Done. The methods' own
         // markers put _RefreshList on a background thread and _Update on the UI thread.
         this._btRefresh.Run += () => _RefreshList();
         this._btRefresh.Done += obj =>
         {
            _Update( obj );
         };
         
         this._btTruncAndLoad.Click += this._bTruncAndLoad_Click;
         this._btTruncate.Click += this._bTruncate_Click;
         this._btClearFiles.Click += this._btClearFiles_Click;
         this._btReformat.Click += _btReformat_Click;
         this._btBaseline.Click += _btBaseline_Click;
         this._btFiles.Click += _bFiles_Click;
         // Files waits for _SetState to see exactly one selected row.
         this._btFiles.Enabled = false;
         this._btDuplicates.Click += this._bDuplicates_Click;
         // Show/Hide stays hidden until _SetState finds out-of-scope rows that all share one
         // ForceInScope value.
         this._btShowHide.Visible = false;
         this._btShowHide.Click += _btShowHide_Click;
         this._btTransfer.Click += _BtTransferOnClick;
         // Checked by default. Truncate & Load then takes rows that have a received file rather
         // than a formatted one.
         this._checkBoxReformat.Checked = true;

         this._cbOutOfScope.CheckedChanged += _cbOutOfScope_CheckedChanged;
         // The Filter constructor applies the scope-only filter at once. It must therefore run
         // after InitializeComponent has bound the binding source.
         this._filter = new Filter( this._bsSourceClassList );

         this._dgv.SelectionChanged += _dgv_SelectionChanged;
         this._dgv.CurrentCellDirtyStateChanged += this._dgv_CurrentCellDirtyChanged;
         this._dgv.CellValueChanged += this._dgv_CellValueChanged;
         this._dgv.DataError += _DgvOnDataError;
         // The grid is told which columns hold the baseline count, the loaded count and the loaded
         // date.
         this._dgv.BaselineColumn = this._colBaselineCount;
         this._dgv.RowsColumn = this._colLoadedCount;
         this._dgv.LoadedColumn = this._colLoadedDate;
         // The reformat combo looks like plain text until the cell is edited.
         this._colReformatExtensionID.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
         this._colReformatExtensionID.CellTemplate = new DataGridViewLookupComboBoxCell();

         // Dates are shown to the minute. Two files received in the same minute look equal here,
         // but _Color compares the full DateTime values.
         const string dateFormat = "yyyy-MM-dd HH:mm";
         this._colReceivedFileDate.DefaultCellStyle.Format = dateFormat;
         this._colFormattedFileDate.DefaultCellStyle.Format = dateFormat;
         this._colLoadedFileDate.DefaultCellStyle.Format = dateFormat;
         this._colLoadedDate.DefaultCellStyle.Format = dateFormat;
         // Rows whose Image is null show the neutral image.
         this._colImg.DefaultCellStyle.NullValue = _noneImg;

         // The alias combo starts disabled. _SetState enables it once a refresh has bound a list
         // and a value is selected.
         this._cbAlias.Enabled = false;
         this._cbAlias.ValueMember = "value";
         this._cbAlias.DisplayMember = "Display";
         this._cbAlias.SelectedValueChanged += _CbAliasOnSelectedValueChanged;

         this._btSetReformat.Click += _BtSetReformatOnClick;
      }

      /// <summary>
      /// The launch panel's visibility is read again in _bFiles_Click, so the same permission also
      /// governs the file list.
      /// </summary>
      protected override void DomainAccessChanged( Domain domain )
      {
         // The job buttons are all inside _panelLaunch, so this one check shows or hides every job
         // action.
         this._panelLaunch.Visible = domain.CheckAccess( DirectorPermission.TrackView );
      }

      /// <summary>
      /// Each pulse re-evaluates the buttons. A change in the track's process state therefore
      /// enables or disables Refresh, Baseline and Transfer without any change in the selection.
      /// </summary>
      protected override void DomainPulse( Domain domain )
      {
         this._SetState();
      }

      private void _BtTransferOnClick( object sender, EventArgs e )
      {
         // The upload goes under ExportSourceRoot for the selected alias. SelectedValue is passed
         // as a string, and that string is null when nothing is selected.
         using( var dlg = new FileUploadDialog( this.Track, MigTrackFolder.ExportSourceRoot, this._cbAlias.SelectedValue as string ) )
         {
            dlg.Text = $"Source Files for alias {this._cbAlias.SelectedValue}";
            dlg.ShowDialog();
         }
      }

      private void _btShowHide_Click( object sender, EventArgs e )
      {
         // "Show" forces the selected rows into scope, and "Hide" clears the force.
         var show = string.Equals( _Show, this._btShowHide.Text );

         // One server call is made per selected row. The refresh afterwards reloads the flags, so
         // the colors and the Show/Hide text follow the new state.
         foreach( var r in this._dgv.GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>() )
         {
            this.Track.ExportSourceTableSetForceInScope( r.FullName, show );
         }
         this._btRefresh.PerformClick();
      }

      private void _cbOutOfScope_CheckedChanged( object sender, EventArgs e )
      {
         // Filter refilters only when the flag really changes. The recoloring follows because the
         // rows shown after filtering need their styles applied again.
         this._filter.IncludeOutOfScope = this._cbOutOfScope.Checked;
         this._Color();
      }

      private void _dgv_SelectionChanged( object sender, EventArgs e )
      {
         this._SetState();
      }

      private void _bFiles_Click( object sender, EventArgs e )
      {
         // Guards the case where nothing is selected when the button is clicked.
         if( this._dgv.SelectedRows.Count == 0 )
         {
            return;
         }
         // Files is enabled only for a single selection, so the first selected row is the one
         // meant.
         var row = this._dgv.SelectedRows[ 0 ].GetTypedRow<TrackProxy.ExportSourceTableStatusList.SourceTableRow>();

         // The launch panel's visibility carries the TrackView permission into the file list.
         using( var fileList = new FileList( this.Track, this._panelLaunch.Visible, this._ds ) )
         {
            // The dialog opens for the row's FullName. It is disposed when Display returns.
            fileList.Display( row.FullName );
         }
      }

      private void _BtSetReformatOnClick( object sender, EventArgs e )
      {
         // The reformatters of the last refresh are projected into ExtensionUsage items. Select is
         // deferred, so this projection runs only when the dialog enumerates it.
         var formatters = this._ds.Reformatter
                                  .Select( r => new TrackProxy.ExtensionUsage
                                  {
                                     ID = r.ID,
                                     Name = r.Name,
                                     IsDefault = r.IsDefault
                                  }
         );
         using( var dialog = new BulkFormatDialog( formatters ) )
         {
            // Guid.Empty from the dialog means no reformatter was picked, and nothing is changed.
            if( DialogResult.OK == dialog.ShowDialog() && Guid.Empty != dialog.ExtensionUsageID )
            {
               foreach( var r in this._dgv.GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>() )
               {
                  // Every selected row receives the same reformatter ID, one call per row.
                  this.Track.ExportSourceTableSetReformat( r.FullName, dialog.ExtensionUsageID );
               }
               // The grid refreshes only while the process state is responsive, as _SetState also
               // requires for the Refresh button.
               if( this.Track.ProcessState.IsResponsive() )
               {
                  this._btRefresh.PerformClick();
               }
            }
         }
      }

      /// <summary>
      /// Buttons that depend on the process state, on a single selection or on any selection are
      /// set here. Show/Hide is both shown and labelled.
      /// </summary>
      private void _SetState()
      {
         var rows = this._dgv.GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>().ToList();
         var single = 1 == rows.Count;

         // The process state is read once, so all the buttons are set from the same value.
         var responsive = this.Track.ProcessState.IsResponsive();

         // Only out-of-scope rows count. The button is shown when they all share one ForceInScope
         // value; with a mix, or with none out of scope, the list is not length 1 and the button
         // is hidden.
         var forceStates = rows.Where( r => !r.InScope ).Select( r => r.ForceInScope ).Distinct().ToList();
         // For example, two out-of-scope rows that are both forced give [true]. The button is then
         // shown as "Hide".
         if( 1 == forceStates.Count )
         {
            this._btShowHide.Visible = true;
            // Forced rows offer "Hide" and unforced rows offer "Show". _btShowHide_Click reads
            // this text back to decide the new flag.
            this._btShowHide.Text = forceStates[ 0 ] ? _Hide : _Show;
         }
         else
         {
            this._btShowHide.Visible = false;
         }
         var canTrack = true;

         this._btRefresh.Enabled = responsive;
         this._btBaseline.Enabled = responsive;
         // An upload needs one concrete alias as its target, so "(All)" disables Transfer.
         this._btTransfer.Enabled = responsive && !string.Equals( _All, this._cbAlias.SelectedValue as string, StringComparison.Ordinal );
         // The alias combo stays disabled until a refresh has bound it and a value is selected.
         this._cbAlias.Enabled = this._cbAlias.SelectedValue != null;
         this._btFiles.Enabled = single;
         this._btDuplicates.Enabled = canTrack;
         this._btClearFiles.Enabled = canTrack;
         this._btTruncate.Enabled = canTrack;
         this._btTruncAndLoad.Enabled = canTrack;
         this._btReformat.Enabled = canTrack;
         // Set Reformat needs at least one selected row. It doesn't check for files.
         this._btSetReformat.Enabled = 0 < rows.Count;
      }

      /// <summary>
      /// A reformat value that is missing from the combo list raises DataError. The row is reset to
      /// Guid.Empty and that is stored on the server, so the grid shows "Not set" instead of
      /// failing again.
      /// </summary>
      private void _DgvOnDataError( object sender, DataGridViewDataErrorEventArgs e )
      {
         // Only the reformat column is handled. With a DataError handler attached, the grid shows
         // no default error dialog, so errors in other columns pass without notice.
         if( e.ColumnIndex == this._colReformatExtensionID.Index )
         {
            var row = this._dgv.Rows[ e.RowIndex ].GetTypedRow<TrackProxy.ExportSourceTableStatusList.SourceTableRow>();
            // The row is reset locally first, and then the same Guid.Empty value is sent to the
            // track for that table.
            row.ReformatExtensionID = Guid.Empty;
            this.Track.ExportSourceTableSetReformat( row.FullName, row.ReformatExtensionID );
         }
      }

      private void _dgv_CurrentCellDirtyChanged( object sender, EventArgs e )
      {
         // The edit is committed as soon as the combo changes, so a choice is saved without the
         // user having to leave the cell.
         if( this._dgv.IsCurrentCellDirty && (this._dgv.CurrentCell.ColumnIndex == this._colReformatExtensionID.Index) )
         {
            // CommitEdit makes the grid raise CellValueChanged, and _dgv_CellValueChanged then
            // sends the choice to the track.
            this._dgv.CommitEdit( DataGridViewDataErrorContexts.Commit );
         }
      }

      /// <summary>
      /// Saves a committed reformat choice. Mono raises no CurrentCellDirtyStateChanged; it commits
      /// the choice when the list closes.
      /// </summary>
      private void _dgv_CellValueChanged( object sender, DataGridViewCellEventArgs e )
      {
         // A negative RowIndex belongs to the header row. Other columns are read-only and aren't
         // saved here.
         if( e.ColumnIndex == this._colReformatExtensionID.Index && 0 <= e.RowIndex )
         {
            var row = this._dgv.Rows[ e.RowIndex ].GetTypedRow<TrackProxy.ExportSourceTableStatusList.SourceTableRow>();
            this.Track.ExportSourceTableSetReformat( row.FullName, row.ReformatExtensionID );
         }
      }

      private void _btBaseline_Click( object sender, EventArgs e )
      {
         if( Confirmation.Ask( "Save baseline for Source Tables?" ) )
         {
            // The baseline is saved for all of the track's source tables, not only for the
            // selected ones. The grid is then reloaded to show the new baseline counts.
            this.Track.ExportSourceTableSaveBaseline();
            this._btRefresh.PerformClick();
         }
      }

      private void _btReformat_Click( object sender, EventArgs e )
      {
         // Rows without a received file are dropped silently. The message appears only when none
         // of the selection is left.
         var rows = this._dgv
                        .GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>()
                        .Where( r => !r.IsFileDateNull() )
                        .ToList();
         if( 0 == rows.Count )
         {
            Message.Show( "None of the selected rows qualify for Reformat" );
            return;
         }

         // The qualifying rows are captured before the dialog opens, so the jobs use the selection
         // as it was at the click. _bTruncate_Click, by contrast, reads the selection inside the
         // callback.
         SubmitJobDialog.Ask( this.Track, submitter =>
         {
            foreach( var r in rows )
            {
               // Each job names one table by FullName and ItemID. The second SubmitJob argument is
               // the job's label.
               var job = new SelvaVex.Director.JobParameters.ExportSourceTable
               {
                  Action = "Reformat all files",
                  Table = r.FullName,
                  ItemID = r.ItemID
               };
               submitter.SubmitJob( job, r.FullName + ", Reformat" );
            }
         }, "Reformat all files?" );
      }

      private void _btClearFiles_Click( object sender, EventArgs e )
      {
         var rows = this._dgv
                        .GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>()
                        .Where( r => !r.IsFileDateNull() )
                        .ToList();
         if( 0 == rows.Count )
         {
            Message.Show( "None of the selected rows qualify for Clear Files" );
            return;
         }

         // Clearing submits one job that covers all qualifying tables, whereas reformat and load
         // submit one job per table.
         SubmitJobDialog.Ask( this.Track, submitter =>
         {
            // The job carries no single Table. Each qualifying table is added through AddTable, by
            // ItemID and FullName.
            var job = new SelvaVex.Director.JobParameters.ExportSourceTable
            {
               Action = "Clear all files"
            };
            foreach( var r in rows )
            {
               job.AddTable( r.ItemID, r.FullName );
            }
            submitter.SubmitJob( job, "Clear Files" );
         }, "Clear files?" );
      }

      private void _bTruncAndLoad_Click( object sender, EventArgs e )
      {
         // With reformat included, a row needs a received file. Without it, a row needs an already
         // formatted file.
         var includeReformat = this._checkBoxReformat.Checked;
         // For example, a row with a received date but no formatted date qualifies only while
         // Include Reformat is checked.
         var rows = includeReformat ? this._dgv
                                          .GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>()
                                          .Where( r => !r.IsFileDateNull() )
                                          .ToList() :
                                      this._dgv
                                          .GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>()
                                          .Where( r => !r.IsFormattedFileDateNull() )
                                          .ToList();
         if( 0 == rows.Count )
         {
            // The message names "Reformat" or "Load" to match the checkbox state that filtered the
            // rows.
            Message.Show( $"None of the selected rows qualify for {(includeReformat ? "Reformat" : "Load")}" );
            return;
         }
         SubmitJobDialog.Ask( this.Track, submitter =>
         {
            foreach( var r in rows )
            {
               // The checkbox value captured at the click is the one carried in every job.
               var job = new SelvaVex.Director.JobParameters.ExportSourceTable
               {
                  Action = "Truncate and Load all files",
                  Table = r.FullName,
                  ItemID = r.ItemID,
                  IncludeReformat = includeReformat
               };
               submitter.SubmitJob( job, r.FullName + ", T & L all files" );
            }
         }, "Selected tables: Truncate and load all files?" );
      }

      private void _bDuplicates_Click( object sender, EventArgs e )
      {
         var rows = this._dgv
                        .GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>()
                        .Where( r => !r.IsFileDateNull() )
                        .ToList();
         if( 0 == rows.Count )
         {
            Message.Show( "None of the selected rows qualify for Analyze duplicates" );
            return;
         }
         SubmitJobDialog.Ask( this.Track, submitter =>
         {
            foreach( var r in rows )
            {
               // This job carries only the table name, without an ItemID.
               var job = new SelvaVex.Director.JobParameters.ExportSourceTable
               {
                  Action = "Clean Duplicates",
                  Table = r.FullName
               };
         
               submitter.SubmitJob( job, r.FullName + ", Duplicates" );
            }
         }, "Check for duplicates" );
      }

      private void _bTruncate_Click( object sender, EventArgs e )
      {
         SubmitJobDialog.Ask( this.Track, submitter =>
         {
            // The selection is read when the dialog invokes this callback, with no date check, so
            // every selected table is included.
            var rows = this._dgv.GetTypedRowsSelected<TrackProxy.ExportSourceTableStatusList.SourceTableRow>().ToList();
            // Like Clear Files, truncation is a single job that lists every table.
            var truncate = new SelvaVex.Director.JobParameters.ExportSourceTable
            {
               Action = "Truncate table"
            };
            foreach( var r in rows )
            {
               truncate.AddTable( r.ItemID, r.FullName );
            }
            
            submitter.SubmitJob( truncate, "Truncate tables" );
         }, "Truncate tables?" );
      }

      /// <summary>
      /// Load fires once. Later refreshes come from the button itself or from the handlers that
      /// click it.
      /// </summary>
      private void _Load( object sender, EventArgs e )
      {
         // The constructor starts Refresh disabled, so the first load refreshes only if _SetState
         // has already enabled it.
         if( !DesignMode && null != this.Track && this._btRefresh.Enabled )
         {
            this._btRefresh.PerformClick();
         }
      }

      // background thread
      private object _RefreshList()
      {
         // This runs off the UI thread. Only the returned data rows are touched here, never a
         // control.
         var result = this.Track.ExportSourceTableStatusList();
         // A null result is passed through as is. _Update ignores it and keeps the previous data.
         if( null != result )
         {
            foreach( TrackProxy.ExportSourceTableStatusList.SourceTableRow row in result.SourceTable )
            {
               // A row with no Ready value gets the neutral image.
               if( row.IsReadyNull() )
               {
                  row.Image = _noneImg;
               }
               else
               {
                  // Ready true shows the completed image, and false shows the faulted one.
                  row.Image = row.Ready ? _readyImg : _notReadyImg;
               }
            }
         }
         return result;
      }

      // on UI thread
      private void _Update( object result )
      {
         // Anything other than a status list, including null, leaves _ds and the view unchanged.
         var ds = result as TrackProxy.ExportSourceTableStatusList;
         if( null != ds )
         {
            // _ds must be replaced before _RefreshView, because that method reads only _ds.
            this._ds = ds;
            this._RefreshView();
         }
      }

      /// <summary>
      /// "(All)" becomes a null alias, which removes the alias clause from the filter. Transfer is
      /// set here from the alias alone; the next _SetState also applies the responsive check.
      /// </summary>
      private void _CbAliasOnSelectedValueChanged( object sender, EventArgs e )
      {
         var alias = this._cbAlias.SelectedValue as string;
         var all = string.Equals( _All, alias, StringComparison.Ordinal );
         this._filter.Alias = all ? null : alias;
         this._Color();
         this._btTransfer.Enabled = !all;
      }

      private void _RefreshView()
      {
         // The combo column is rebuilt from the current reformatters. Its ID values must cover
         // every row's ReformatExtensionID, or else _DgvOnDataError resets that row.
         this._colReformatExtensionID.ValueMember = "ID";
         this._colReformatExtensionID.DisplayMember = "Name";
         // The "Not set" entry with Guid.Empty comes first so that rows without a reformatter
         // still have a matching combo value. The list is rebuilt from the reformatters on every
         // refresh.
         this._colReformatExtensionID.DataSource = Enumerable.Range( 0, 1 ).Select( i => new ListItem<Guid, string>( Guid.Empty, "Not set" ) )
                                                             .Concat( from r in this._ds.Reformatter select new ListItem<Guid, string>( r.ID, r.Name ) )
                                                             .ToList();

         // The first location row is the received-files path and the second is the formatted-files
         // path. A missing row shows empty.
         this._tbReceivedFiles.Text = this._ds.Location.FirstOrDefault()?.Path ?? string.Empty;
         this._tbFormattedFiles.Text = this._ds.Location.Skip( 1 ).FirstOrDefault()?.Path ?? string.Empty;

         // The current alias is saved before the rebind, so that it can be restored after
         // DataSource is replaced.
         var selectedAlias = this._cbAlias.SelectedValue as string;
         // The handler is detached while the alias list is rebound, so that assigning DataSource
         // and restoring the selection don't refilter repeatedly. It is called once at the end if
         // the value changed.
         this._cbAlias.SelectedValueChanged -= this._CbAliasOnSelectedValueChanged;
         // Built from every row's TableSchema, de-duplicated with Distinct and sorted by display
         // text. Value and display are the same string.
         var aliases = this._ds.SourceTable.Select( r => new ValueDisplayPair<string, string>( r.TableSchema, r.TableSchema ) ).Distinct().OrderBy( s => s.Display )
                           .ToList();
         // "(All)" is always entry 0. The fallback index above relies on this.
         var aliasItems = Enumerable.Range( 0, 1 ).Select( i => new ValueDisplayPair<string, string>( _All, _All ) ).Concat( aliases ).ToList();
         this._cbAlias.DataSource = aliasItems;
         // The match is case-insensitive. If the previous alias is gone, this falls back to the
         // first real alias (index 1), or to "(All)" when the list has no aliases.
         if( !aliasItems.Any( a => string.Equals( a.Value, selectedAlias, StringComparison.OrdinalIgnoreCase ) ) )
         {
            // For example, if the previous alias "C" is gone and the list is (All), A, B, index 1
            // selects "A". With only (All) present, index 0 is used.
            this._cbAlias.SelectedIndex = 0 == aliases.Count ? 0 : 1;
         }
         else
         {
            this._cbAlias.SelectedValue = selectedAlias;
         }
         this._cbAlias.SelectedValueChanged += this._CbAliasOnSelectedValueChanged;
         // The handler is called directly only when the selection differs from before, so the
         // filter and Transfer follow the new alias. When nothing changed, the filter already
         // matches.
         if( !Equals( selectedAlias, this._cbAlias.SelectedValue ) )
         {
            this._CbAliasOnSelectedValueChanged( null, null );
         }

         // The grid is refreshed after the alias filter is set, so it shows the filtered rows. The
         // colors are applied last.
         DatagridHelper.RefreshList( this._dgv, this._ds );
         
         this._Color();
      }

      private void _Color()
      {
         // Only the rows that pass the current filter are in the grid, so only those are colored.
         foreach( DataGridViewRow row in this._dgv.Rows )
         {
            var r = row.GetTypedRow<TrackProxy.ExportSourceTableStatusList.SourceTableRow>();
            
            // The received cell's style is needed on both paths below: the red case without a file
            // and the orange case.
            var cellReceived = row.Cells[ this._colReceivedFileDate.Index ].Style;

            // Out-of-scope rows are greyed. The yellow background marks only those not forced into
            // scope, so forced rows stay distinguishable.
            if( !r.InScope )
            {
               foreach( var style in row.Cells.Cast<DataGridViewCell>().Where( c => c.Visible ).Select( c => c.Style ) )
               {
                  style.ForeColor = Color.Gray;
                  style.SelectionForeColor = Color.Gray;
                  if( !r.ForceInScope )
                  {
                     style.BackColor = Color.LightYellow;
                  }
               }
            }

            // With no received file there is nothing to compare. The received cell goes red and
            // the date checks are skipped for this row.
            if( r.IsFileDateNull() )
            {
               cellReceived.BackColor = Color.Red;
               cellReceived.SelectionBackColor = Color.Red;
               continue;
            }
            var recv = r.FileDate;
            // For example, received 10:05 with no formatted date becomes 10:05 > MinValue, and the
            // received cell turns orange.
            var format = r.IsFormattedFileDateNull() ? DateTime.MinValue : r.FormattedFileDate;
            var load = r.IsLoadedFileDateNull() ? DateTime.MinValue : r.LoadedFileDate;

            var cellFormat = row.Cells[ this._colFormattedFileDate.Index ].Style;
            var cellLoad = row.Cells[ this._colLoadedFileDate.Index ].Style;
            var red = false;
            // A missing formatted or loaded date is read as DateTime.MinValue, so any received
            // date counts as newer and the row is flagged. For example, received 10:05 and
            // formatted 09:40 marks the received cell orange.
            if( recv > format )
            {
               cellReceived.BackColor = Color.Orange;
               cellReceived.SelectionBackColor = cellReceived.BackColor;
               red = true;
            }
            else if( format != load )
            {
               cellFormat.BackColor = Color.Orange;
               cellFormat.SelectionBackColor = cellFormat.BackColor;
               red = true;

               // The loaded cell is also marked when the loaded file is newer than the formatted
               // one, meaning it no longer matches what was formatted.
               if( format < load )
               {
                  cellLoad.BackColor = Color.Orange;
                  cellLoad.SelectionBackColor = cellFormat.BackColor;
               }
            }
            // Any staleness in the file dates also marks the loaded row count red, because that
            // count reflects an outdated load.
            if( red )
            {
               var cellCount = row.Cells[ this._colLoadedCount.Index ].Style;
               cellCount.BackColor = Color.Red;
               cellCount.SelectionBackColor = cellCount.BackColor;
            }
         }
      }

      /// <summary>
      /// The components container holds the designer's BindingSource. It is disposed only on an
      /// explicit dispose.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && null != this.components )
         {
            this.components.Dispose();
         }
         // Mono clears the grid's selection as it disposes it, when the panel has left its form
         // and _SetState has no Track to read.
         this._dgv.SelectionChanged -= _dgv_SelectionChanged;
         base.Dispose( disposing );
      }

      /// <summary>
      /// Designer layout. Each column's DataPropertyName must name a SourceTable column, because
      /// the handlers read the same data through the typed row properties. The grid binds through
      /// _bsSourceClassList to SourceTable of the designer dataset.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         var alternatingStyle = new DataGridViewCellStyle();
         var defaultStyle = new DataGridViewCellStyle();
         var fileCountStyle = new DataGridViewCellStyle();
         var baselineCountStyle = new DataGridViewCellStyle();
         var loadedCountStyle = new DataGridViewCellStyle();
         this._btTruncAndLoad = new Button();
         this._btRefresh = new AsyncButton();
         this._panelLaunch = new Panel();
         this._btShowHide = new Button();
         this._btDuplicates = new Button();
         this._btTruncate = new Button();
         this._btClearFiles = new Button();
         this._btBaseline = new Button();
         this._checkBoxReformat = new CheckBox();
         this._btReformat = new Button();
         this._dgv = new BaselineGrid();
         this._colImg = new DataGridViewImageColumn();
         this._colTableSchema = new DataGridViewTextBoxColumn();
         this._colTableName = new DataGridViewTextBoxColumn();
         this._colReformatExtensionID = new DataGridViewComboBoxColumn();
         this._colFileCount = new DataGridViewTextBoxColumn();
         this._colReceivedFileDate = new DataGridViewTextBoxColumn();
         this._colFormattedFileDate = new DataGridViewTextBoxColumn();
         this._colLoadedFileDate = new DataGridViewTextBoxColumn();
         this._colLoadedDate = new DataGridViewTextBoxColumn();
         this._colBaselineCount = new DataGridViewTextBoxColumn();
         this._colLoadedCount = new DataGridViewTextBoxColumn();
         this._bsSourceClassList = new BindingSource( this.components );
         this.sourceTableStatusListStatus = new TrackProxy.ExportSourceTableStatusList();
         this._btFiles = new Button();
         this._cbOutOfScope = new CheckBox();
         this._cbAlias = new ComboBox();
         this.label1 = new Label();
         this._btTransfer = new Button();
         this.label2 = new Label();
         this._tbFormattedFiles = new TextBox();
         this._tbReceivedFiles = new TextBox();
         this.label3 = new Label();
         this._btSetReformat = new Button();
         this._panelLaunch.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)this._dgv).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this._bsSourceClassList).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.sourceTableStatusListStatus).BeginInit();
         this.SuspendLayout();
         // 
         // _btTruncAndLoad
         // 
         this._btTruncAndLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this._btTruncAndLoad.Location = new Point( 81, 3 );
         this._btTruncAndLoad.Name = "_btTruncAndLoad";
         this._btTruncAndLoad.Size = new Size( 108, 23 );
         this._btTruncAndLoad.TabIndex = 5;
         this._btTruncAndLoad.Text = "Truncate && Load...";
         this._btTruncAndLoad.UseVisualStyleBackColor = true;
         // 
         // _btRefresh
         // 
         this._btRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this._btRefresh.BusyText = "Refreshing";
         this._btRefresh.Location = new Point( 1044, 498 );
         this._btRefresh.Margin = new Padding( 8, 7, 8, 7 );
         this._btRefresh.Name = "_btRefresh";
         this._btRefresh.Size = new Size( 75, 23 );
         this._btRefresh.TabIndex = 7;
         // 
         // _panelLaunch
         // 
         this._panelLaunch.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this._panelLaunch.BackColor = Color.Transparent;
         this._panelLaunch.Controls.Add( this._btSetReformat );
         this._panelLaunch.Controls.Add( this._btShowHide );
         this._panelLaunch.Controls.Add( this._btDuplicates );
         this._panelLaunch.Controls.Add( this._btTruncate );
         this._panelLaunch.Controls.Add( this._btClearFiles );
         this._panelLaunch.Controls.Add( this._btBaseline );
         this._panelLaunch.Controls.Add( this._checkBoxReformat );
         this._panelLaunch.Controls.Add( this._btReformat );
         this._panelLaunch.Controls.Add( this._btTruncAndLoad );
         this._panelLaunch.Location = new Point( 3, 495 );
         this._panelLaunch.Name = "_panelLaunch";
         this._panelLaunch.Size = new Size( 918, 28 );
         this._panelLaunch.TabIndex = 9;
         // 
         // _btShowHide
         // 
         this._btShowHide.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this._btShowHide.Location = new Point( 697, 3 );
         this._btShowHide.Name = "_btShowHide";
         this._btShowHide.Size = new Size( 75, 23 );
         this._btShowHide.TabIndex = 14;
         this._btShowHide.Text = "Show";
         this._btShowHide.UseVisualStyleBackColor = true;
         // 
         // _btDuplicates
         // 
         this._btDuplicates.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this._btDuplicates.Location = new Point( 454, 3 );
         this._btDuplicates.Name = "_btDuplicates";
         this._btDuplicates.Size = new Size( 75, 23 );
         this._btDuplicates.TabIndex = 13;
         this._btDuplicates.Text = "Duplicates...";
         this._btDuplicates.UseVisualStyleBackColor = true;
         // 
         // _btTruncate
         // 
         this._btTruncate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this._btTruncate.Location = new Point( 616, 3 );
         this._btTruncate.Name = "_btTruncate";
         this._btTruncate.Size = new Size( 75, 23 );
         this._btTruncate.TabIndex = 12;
         this._btTruncate.Text = "Truncate...";
         this._btTruncate.UseVisualStyleBackColor = true;
         // 
         // _btClearFiles
         // 
         this._btClearFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this._btClearFiles.Location = new Point( 535, 3 );
         this._btClearFiles.Name = "_btClearFiles";
         this._btClearFiles.Size = new Size( 75, 23 );
         this._btClearFiles.TabIndex = 11;
         this._btClearFiles.Text = "Clear Files...";
         this._btClearFiles.UseVisualStyleBackColor = true;
         // 
         // _btBaseline
         // 
         this._btBaseline.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this._btBaseline.Location = new Point( 810, 3 );
         this._btBaseline.Name = "_btBaseline";
         this._btBaseline.Size = new Size( 105, 23 );
         this._btBaseline.TabIndex = 10;
         this._btBaseline.Text = "Save Baseline...";
         this._btBaseline.UseVisualStyleBackColor = true;
         // 
         // _checkBoxReformat
         // 
         this._checkBoxReformat.AutoSize = true;
         this._checkBoxReformat.Location = new Point( 195, 5 );
         this._checkBoxReformat.Name = "_checkBoxReformat";
         this._checkBoxReformat.Size = new Size( 123, 19 );
         this._checkBoxReformat.TabIndex = 8;
         this._checkBoxReformat.Text = "Include Reformat";
         this._checkBoxReformat.UseVisualStyleBackColor = true;
         // 
         // _btReformat
         // 
         this._btReformat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this._btReformat.Location = new Point( 0, 3 );
         this._btReformat.Name = "_btReformat";
         this._btReformat.Size = new Size( 75, 23 );
         this._btReformat.TabIndex = 7;
         this._btReformat.Text = "Reformat...";
         this._btReformat.UseVisualStyleBackColor = true;
         // 
         // _dgv
         // 
         this._dgv.AllowUserToAddRows = false;
         this._dgv.AllowUserToDeleteRows = false;
         alternatingStyle.BackColor = Color.Silver;
         this._dgv.AlternatingRowsDefaultCellStyle = alternatingStyle;
         this._dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this._dgv.AutoGenerateColumns = false;
         this._dgv.ColumnHeadersHeight = 29;
         this._dgv.Columns.AddRange( new DataGridViewColumn[]
         {
            this._colImg,
            this._colTableSchema,
            this._colTableName,
            this._colReformatExtensionID,
            this._colFileCount,
            this._colReceivedFileDate,
            this._colFormattedFileDate,
            this._colLoadedFileDate,
            this._colLoadedDate,
            this._colBaselineCount,
            this._colLoadedCount
         } );
         this._dgv.DataSource = this._bsSourceClassList;
         defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         defaultStyle.BackColor = SystemColors.Window;
         defaultStyle.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0 );
         defaultStyle.ForeColor = SystemColors.ControlText;
         defaultStyle.SelectionBackColor = SystemColors.Highlight;
         defaultStyle.SelectionForeColor = SystemColors.HighlightText;
         defaultStyle.WrapMode = DataGridViewTriState.False;
         this._dgv.DefaultCellStyle = defaultStyle;
         this._dgv.EditMode = DataGridViewEditMode.EditOnEnter;
         this._dgv.GridColor = SystemColors.Control;
         this._dgv.Location = new Point( 3, 30 );
         this._dgv.Name = "_dgv";
         this._dgv.RowHeadersVisible = false;
         this._dgv.RowHeadersWidth = 51;
         this._dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         this._dgv.Size = new Size( 1116, 423 );
         this._dgv.TabIndex = 10;
         // 
         // _colImg
         // 
         this._colImg.DataPropertyName = "Image";
         this._colImg.HeaderText = "";
         this._colImg.MinimumWidth = 6;
         this._colImg.Name = "_colImg";
         this._colImg.ReadOnly = true;
         this._colImg.Resizable = DataGridViewTriState.True;
         this._colImg.SortMode = DataGridViewColumnSortMode.Automatic;
         this._colImg.Width = 25;
         // 
         // _colTableSchema
         // 
         this._colTableSchema.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
         this._colTableSchema.DataPropertyName = "TableSchema";
         this._colTableSchema.HeaderText = "Alias";
         this._colTableSchema.MinimumWidth = 6;
         this._colTableSchema.Name = "_colTableSchema";
         this._colTableSchema.ReadOnly = true;
         this._colTableSchema.Width = 62;
         // 
         // _colTableName
         // 
         this._colTableName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         this._colTableName.DataPropertyName = "TableName";
         this._colTableName.HeaderText = "Name";
         this._colTableName.MinimumWidth = 6;
         this._colTableName.Name = "_colTableName";
         this._colTableName.ReadOnly = true;
         // 
         // _colReformatExtensionID
         // 
         this._colReformatExtensionID.DataPropertyName = "ReformatExtensionID";
         this._colReformatExtensionID.HeaderText = "Reformat";
         this._colReformatExtensionID.MinimumWidth = 6;
         this._colReformatExtensionID.Name = "_colReformatExtensionID";
         this._colReformatExtensionID.Width = 125;
         // 
         // _colFileCount
         // 
         this._colFileCount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
         this._colFileCount.DataPropertyName = "FileCount";
         fileCountStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         fileCountStyle.Format = "N0";
         this._colFileCount.DefaultCellStyle = fileCountStyle;
         this._colFileCount.HeaderText = "Files";
         this._colFileCount.MinimumWidth = 6;
         this._colFileCount.Name = "_colFileCount";
         this._colFileCount.ReadOnly = true;
         this._colFileCount.Width = 62;
         // 
         // _colReceivedFileDate
         // 
         this._colReceivedFileDate.DataPropertyName = "FileDate";
         this._colReceivedFileDate.HeaderText = "Received File Date";
         this._colReceivedFileDate.MinimumWidth = 6;
         this._colReceivedFileDate.Name = "_colReceivedFileDate";
         this._colReceivedFileDate.ReadOnly = true;
         this._colReceivedFileDate.Width = 110;
         // 
         // _colFormattedFileDate
         // 
         this._colFormattedFileDate.DataPropertyName = "FormattedFileDate";
         this._colFormattedFileDate.HeaderText = "Formatted File Date";
         this._colFormattedFileDate.MinimumWidth = 6;
         this._colFormattedFileDate.Name = "_colFormattedFileDate";
         this._colFormattedFileDate.ReadOnly = true;
         this._colFormattedFileDate.Width = 110;
         // 
         // _colLoadedFileDate
         // 
         this._colLoadedFileDate.DataPropertyName = "LoadedFileDate";
         this._colLoadedFileDate.HeaderText = "Date of Loaded File";
         this._colLoadedFileDate.MinimumWidth = 6;
         this._colLoadedFileDate.Name = "_colLoadedFileDate";
         this._colLoadedFileDate.ReadOnly = true;
         this._colLoadedFileDate.Width = 110;
         // 
         // _colLoadedDate
         // 
         this._colLoadedDate.DataPropertyName = "LoadedDate";
         this._colLoadedDate.HeaderText = "Loaded Date";
         this._colLoadedDate.MinimumWidth = 6;
         this._colLoadedDate.Name = "_colLoadedDate";
         this._colLoadedDate.ReadOnly = true;
         this._colLoadedDate.Width = 110;
         // 
         // _colBaselineCount
         // 
         this._colBaselineCount.DataPropertyName = "BaselineCount";
         baselineCountStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         baselineCountStyle.Format = "N0";
         this._colBaselineCount.DefaultCellStyle = baselineCountStyle;
         this._colBaselineCount.HeaderText = "Baseline";
         this._colBaselineCount.MinimumWidth = 6;
         this._colBaselineCount.Name = "_colBaselineCount";
         this._colBaselineCount.ReadOnly = true;
         this._colBaselineCount.Width = 80;
         // 
         // _colLoadedCount
         // 
         this._colLoadedCount.DataPropertyName = "LoadedCount";
         loadedCountStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         loadedCountStyle.Format = "N0";
         this._colLoadedCount.DefaultCellStyle = loadedCountStyle;
         this._colLoadedCount.HeaderText = "Loaded";
         this._colLoadedCount.MinimumWidth = 6;
         this._colLoadedCount.Name = "_colLoadedCount";
         this._colLoadedCount.ReadOnly = true;
         this._colLoadedCount.Width = 80;
         // 
         // _bsSourceClassList
         // 
         this._bsSourceClassList.DataMember = "SourceTable";
         this._bsSourceClassList.DataSource = this.sourceTableStatusListStatus;
         // 
         // sourceTableStatusListStatus
         // 
         this.sourceTableStatusListStatus.DataSetName = "SourceClassListDataSet";
         this.sourceTableStatusListStatus.EnforceConstraints = false;
         this.sourceTableStatusListStatus.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
         // 
         // _btFiles
         // 
         this._btFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this._btFiles.Location = new Point( 1044, 469 );
         this._btFiles.Name = "_btFiles";
         this._btFiles.Size = new Size( 75, 23 );
         this._btFiles.TabIndex = 12;
         this._btFiles.Text = "Files...";
         this._btFiles.UseVisualStyleBackColor = true;
         // 
         // _cbOutOfScope
         // 
         this._cbOutOfScope.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this._cbOutOfScope.AutoSize = true;
         this._cbOutOfScope.Location = new Point( 914, 500 );
         this._cbOutOfScope.Name = "_cbOutOfScope";
         this._cbOutOfScope.Size = new Size( 124, 19 );
         this._cbOutOfScope.TabIndex = 13;
         this._cbOutOfScope.Text = "View out of scope";
         this._cbOutOfScope.UseVisualStyleBackColor = true;
         // 
         // _cbAlias
         // 
         this._cbAlias.DropDownStyle = ComboBoxStyle.DropDownList;
         this._cbAlias.FormattingEnabled = true;
         this._cbAlias.Location = new Point( 38, 3 );
         this._cbAlias.Name = "_cbAlias";
         this._cbAlias.Size = new Size( 115, 21 );
         this._cbAlias.TabIndex = 14;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new Point( 3, 6 );
         this.label1.Name = "label1";
         this.label1.Size = new Size( 33, 15 );
         this.label1.TabIndex = 15;
         this.label1.Text = "Alias";
         // 
         // _btTransfer
         // 
         this._btTransfer.Location = new Point( 159, 2 );
         this._btTransfer.Name = "_btTransfer";
         this._btTransfer.Size = new Size( 75, 23 );
         this._btTransfer.TabIndex = 16;
         this._btTransfer.Text = "Transfer...";
         this._btTransfer.UseVisualStyleBackColor = true;
         // 
         // label2
         // 
         this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.label2.AutoSize = true;
         this.label2.Location = new Point( 3, 459 );
         this.label2.Margin = new Padding( 2, 0, 2, 0 );
         this.label2.Name = "label2";
         this.label2.Size = new Size( 86, 15 );
         this.label2.TabIndex = 17;
         this.label2.Text = "Received files:";
         // 
         // _tbFormattedFiles
         // 
         this._tbFormattedFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this._tbFormattedFiles.BorderStyle = BorderStyle.None;
         this._tbFormattedFiles.Location = new Point( 81, 477 );
         this._tbFormattedFiles.Margin = new Padding( 2, 2, 2, 2 );
         this._tbFormattedFiles.Name = "_tbFormattedFiles";
         this._tbFormattedFiles.ReadOnly = true;
         this._tbFormattedFiles.Size = new Size( 837, 13 );
         this._tbFormattedFiles.TabIndex = 18;
         // 
         // _tbReceivedFiles
         // 
         this._tbReceivedFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this._tbReceivedFiles.BorderStyle = BorderStyle.None;
         this._tbReceivedFiles.Location = new Point( 81, 459 );
         this._tbReceivedFiles.Margin = new Padding( 2, 2, 2, 2 );
         this._tbReceivedFiles.Name = "_tbReceivedFiles";
         this._tbReceivedFiles.ReadOnly = true;
         this._tbReceivedFiles.Size = new Size( 837, 13 );
         this._tbReceivedFiles.TabIndex = 19;
         // 
         // label3
         // 
         this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.label3.AutoSize = true;
         this.label3.Location = new Point( 3, 477 );
         this.label3.Margin = new Padding( 2, 0, 2, 0 );
         this.label3.Name = "label3";
         this.label3.Size = new Size( 91, 15 );
         this.label3.TabIndex = 20;
         this.label3.Text = "Formatted files:";
         // 
         // _btSetReformat
         // 
         this._btSetReformat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this._btSetReformat.Location = new Point( 351, 3 );
         this._btSetReformat.Name = "_btSetReformat";
         this._btSetReformat.Size = new Size( 97, 23 );
         this._btSetReformat.TabIndex = 15;
         this._btSetReformat.Text = "Set Reformat...";
         this._btSetReformat.UseVisualStyleBackColor = true;
         // 
         // TablesPanel
         // 
         this.AutoScaleDimensions = new SizeF( 6F, 13F );
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add( this.label3 );
         this.Controls.Add( this._tbReceivedFiles );
         this.Controls.Add( this._tbFormattedFiles );
         this.Controls.Add( this.label2 );
         this.Controls.Add( this._btTransfer );
         this.Controls.Add( this.label1 );
         this.Controls.Add( this._cbAlias );
         this.Controls.Add( this._cbOutOfScope );
         this.Controls.Add( this._btFiles );
         this.Controls.Add( this._dgv );
         this.Controls.Add( this._panelLaunch );
         this.Controls.Add( this._btRefresh );
         this.Name = "TablesPanel";
         this.Size = new Size( 1122, 525 );
         this._panelLaunch.ResumeLayout( false );
         this._panelLaunch.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)this._dgv).EndInit();
         ((System.ComponentModel.ISupportInitialize)this._bsSourceClassList).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.sourceTableStatusListStatus).EndInit();
         this.ResumeLayout( false );
         this.PerformLayout();
      }

      /// <summary>
      /// Builds the BindingSource filter expression from the alias and scope settings. A null alias
      /// means all aliases.
      /// </summary>
      private class Filter
      {
         /// <summary>
         /// Rows forced into scope pass the scope clause even when InScope is false.
         /// </summary>
         private const string _ScopeFilter = "InScope = true OR ForceInScope = true";
         /// <summary>
         /// The alias is compared as an exact TableSchema value.
         /// </summary>
         private const string _AliasFilterFmt = "TableSchema = '{0}'";
         private readonly BindingSource _bs;
         private bool _includeOutOfScope;
         private string _alias;

         public Filter( BindingSource bs )
         {
            // The binding source is kept for later filter changes. Filter never replaces it.
            _bs = bs;
            // Starts with a null alias and out-of-scope rows excluded, so only the scope filter
            // applies.
            this._SetFilter();
         }

         public bool IncludeOutOfScope
         {
            get => this._includeOutOfScope;
            set
            {
               // The filter is reapplied only on a real change, since each assignment refilters
               // the bound rows.
               if( this._includeOutOfScope != value )
               {
                  this._includeOutOfScope = value;
                  this._SetFilter();
               }
            }
         }

         public string Alias
         {
            get => this._alias;
            set
            {
               // string.Equals accepts null on both sides and compares ordinally. "(All)" arrives
               // here as null, so two consecutive "(All)" choices don't refilter.
               if( !string.Equals( this._alias, value ) )
               {
                  this._alias = value;
                  this._SetFilter();
               }
            }
         }

         /// <summary>
         /// Covers all four combinations of alias set or null and out-of-scope included or not.
         /// RemoveFilter is used only when neither restriction applies.
         /// </summary>
         private void _SetFilter()
         {
            // With every alias shown and out-of-scope rows included, there is nothing to filter.
            if( null == _alias && _includeOutOfScope )
            {
               this._bs.RemoveFilter();
               return;
            }

            if( null == _alias )
            {
               this._bs.Filter = _ScopeFilter;
               return;
            }
            if( _includeOutOfScope )
            {
               // Single quotes are doubled for the filter expression literal. For example, alias
               // a'b becomes 'a''b'.
               this._bs.Filter = string.Format( _AliasFilterFmt, _alias.Replace( "'", "''" ) );
               return;
            }
            // For example, alias X with out-of-scope rows hidden gives "(TableSchema = 'X') AND
            // (InScope = true OR ForceInScope = true)".
            this._bs.Filter = "(" + string.Format( _AliasFilterFmt, _alias.Replace( "'", "''" ) ) + ") AND (" + _ScopeFilter + ")";
         }
      }
   }
}
