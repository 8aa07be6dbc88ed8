/*
 * Runs an engine deployment in a modal form. On load it lists the engine's tracks as
 * ViewModelTrack rows, and the user ticks which ones to restart and set up. Clicking Deploy zips
 * the local folder, uploads it and asks the master to deploy it. It then restarts the ticked
 * tracks concurrently and, where chosen, submits a setup job through a confirmation dialog. Row
 * and label updates go through Invoke so they run on the UI thread. A single
 * CancellationTokenSource is shared by the Cancel button and all track work. After a successful
 * run the form counts down and closes.
 */
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.MasterProxy;
using SelvaVex.Director.Client.Track.Common.JobList;
using SelvaVex.Director.Client.Track.Common.Setup;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelvaVex.Director.Setup;
using SelvaVex.Utilities;

#pragma warning disable 4014

namespace SelvaVex.Director.Client.Cli.Deploy
{
    public partial class DeployDialog : MasterForm
    {
        /// <summary>
        /// Created once and never replaced, so after one cancel the token stays cancelled for the
        /// life of the form.
        /// </summary>
        private readonly CancellationTokenSource _cts;
        private readonly Guid _engineID;
        private readonly string _localFolder;

        /// <summary>
        /// Set by Load from the engine row. _SetupTrack uses it to pick the Source branch or the
        /// other branch.
        /// </summary>
        EngineCode _engineCode;
        /// <summary>
        /// The same list objects are bound to the grid and iterated by _Run. The Restart and
        /// RunSetup ticks made in the grid are therefore what _ProcessTrack reads.
        /// </summary>
        List<ViewModelTrack> _list;
        /// <summary>
        /// True only while _BtDeployClick is running. The Cancel handler reads it to choose between
        /// cancelling and closing.
        /// </summary>
        bool _running;

        public DeployDialog( Master master, Guid engineID, string localFolder ) : base(master)
        {
            // Must run first, because it creates the controls that the lines below configure.
            InitializeComponent();

            Icon = Branding.NorretraGraphics.Icon;
            _engineID = engineID;
            _localFolder = localFolder;

            // Labels
            _lblInfo.Text = String.Empty;

            // Replace the cell template with our customized image cell template
            _columnJobStateImg.CellTemplate = new DataGridViewAnimatedImageCell();

            // Ensure the colors will never change
#pragma warning disable 618
            var cellStyle = _dgvTrack.DefaultCellStyle;
            // Selection colours are made equal to the normal ones, so a selected row looks like
            // any other row.
            cellStyle.SelectionForeColor = cellStyle.ForeColor;
            cellStyle.SelectionBackColor = cellStyle.BackColor = SystemColors.Window;
#pragma warning restore 618

            // Both buttons start disabled. Load enables Cancel in every case, but enables Deploy
            // only when the engine row is found.
            _lblClosing.Visible = false;
            _btCancel.Enabled = false;
            _btDeploy.Enabled = false;

            _cts = new CancellationTokenSource();

            Load += (sender, e) => {
                try {
                    // If this call throws, the finally block still enables Cancel so the form can
                    // be closed, and Deploy stays disabled.
                    var dataSet = master.Domain.Master.Deploy_ListInstances(engineID);

                    // Get the engine row
                    var engine = dataSet.Engine.FirstOrDefault();
                    if (engine == null) {
                        string msg = $"No engine with id {engineID:D} exists. Please check the SelvaVex.manifest";

                        Console.Error.WriteLine(msg);
                        _lblInfo.ForeColor = Color.Red;
                        _lblInfo.Text = msg;
                        _btDeploy.Enabled = false;
                        return;
                    }

                    _engineCode = engine.EngineCode;

                    Text = $"{Text}: {engine.EngineName} [{engine.EngineCode} engine]";

                    // The grid handlers below are attached only when an engine exists.
                    _bs.DataSource = _list = dataSet.Track
                                                    .Select(r => new ViewModelTrack(r))
                                                    .ToList();
                    _dgvTrack.CurrentCellDirtyStateChanged += _DgvTrackOnCurrentCellDirtyStateChanged;
                    _dgvTrack.DataBindingComplete += _DgvTrackOnDataBindingComplete;

                    _btDeploy.Enabled = true;
                }
                finally {
                    _btCancel.Enabled = true;
                }
            };

            // While a run is active, a confirmed cancel only signals the token and leaves the form
            // open. Otherwise the click closes the form.
            _btCancel.Click += (sender, e) => {
                if (_running) {
                    if (Confirmation.Ask("Cancel deployment?")) {
                        _cts.Cancel();
                    }
                    return;
                }

                Close();
            };

            _btDeploy.Click += _BtDeployClick;
        }

        /// <summary>
        /// The grid is made read-only before anything runs, so the user's choices are fixed for the
        /// whole run. The countdown shows "Closing in 5" down to "Closing in 1", one second apart,
        /// and then closes. A cancel or an error skips the countdown and leaves the form open.
        /// </summary>
        async void _BtDeployClick( object sender, EventArgs e )
        {
            _dgvTrack.ReadOnly = true;
            _running = true;
            _btDeploy.Enabled = false;
            _btCancel.Text = "Cancel";

            try {
                await _Run( _cts.Token );

                //Lets wait a little before closing
                int wait = 5;
                _lblClosing.Visible = true;
                _btCancel.Visible = false;
                _btDeploy.Visible = false;
                while (0 < wait) {
                    _lblClosing.Text = $"Closing in {wait}";
                    await Task.Delay( TimeSpan.FromSeconds( 1 ) );
                    wait--;
                }

                Close();
            }
            catch (OperationCanceledException) {
                Console.WriteLine( "Deploy was cancelled" );
            }
            catch (Exception ex) {
                await Console.Error.WriteLineAsync( ex.Report() );
                _DisplayMessage( "An error occurred. Please see the output window for details", true );
            }
            finally {
                // Runs on every path. Setting CancelButton makes Escape trigger the button, and
                // with _running false a click now closes the form.
                _running = false;

                // Change cancel button behavior
                CancelButton = _btCancel;
                _btCancel.Text = "Close";
            }
        }

        async Task _Run( CancellationToken ct )
        {
            // A failed deploy returns here, so no track is touched.
            if (!await _Deploy( ct ))
                return;

            // Wait for the Tracks to be running
            Master.Domain.StartPulse();
            // Polls once a second until the domain reports any track. The delay honours the token,
            // so Cancel can end the wait.
            while (!Master.Domain.Tracks.Any())
                await Task.Delay( 1000, ct );

            // Process each track
            var tasks = _list.Select( async vm => await _ProcessTrack( vm, ct ) );
            try {
                await Task.WhenAll( tasks.ToArray() );
            }
            catch (AggregateException e) {
                // An AggregateException whose inner exceptions are all cancellations becomes one
                // OperationCanceledException, which _BtDeployClick reports as a cancel.
                if (e.InnerExceptions.All( i => i is OperationCanceledException ))
                    throw new OperationCanceledException();

                throw;
            }
        }

        async Task<bool> _Deploy( CancellationToken ct )
        {
            // The zip sits beside the folder: folder "out/build" gives "out/build.zip". This line
            // is outside the try block, so if creating the zip throws, no delete is attempted.
            string localZip = $"{_localFolder}.zip";

            // Create zip ball
            ZipFile.CreateFromDirectory( _localFolder, localZip );

            // Send it over the wire
            _DisplayMessage("Deploying");
            try {
                // The path returned by the upload is the one passed to the master's Deploy call.
                string remoteZip = await Master.Domain.GetFileTransfer().PutAsync( localZip, ct );

                var result = Master.Domain.Master.Deploy(_engineID, remoteZip);

                // A failed result shows its Payload in red and returns false.
                if (!result.Success) {
                    _DisplayMessage( $"Deploy failed: {result.Payload}", true );
                    return false;
                }

                _DisplayMessage( "Deployed successfully to remote location" );
                return true;
            }
            finally {
                // Delete zip ball
                if (File.Exists(localZip))
                    File.Delete(localZip);
            }
        }

        /// <summary>
        /// Rows without Restart are marked Completed "Skipped". Any exception marks the row and is
        /// rethrown, so Task.WhenAll in _Run sees the failure.
        /// </summary>
        async Task _ProcessTrack( ViewModelTrack vm, CancellationToken ct )
        {
            if (!vm.Restart)
            {
                _UpdateJobState( vm, JobStateCode.Completed, "Skipped" );
                return;
            }
            try
            {
                // The lookup is inside the try block, so a missing TrackID marks the row as an
                // error.
                Model.Track track = Master.Domain.Tracks[vm.TrackID];
                await _RestartTrack( track, vm, ct);
                if (vm.RunSetup)
                {
                    await _SetupTrack( track, vm, ct);
                }
                else
                {
                    _UpdateJobState(vm, JobStateCode.Executing, "Track started");
                }
            }
            catch (OperationCanceledException)
            {
                _UpdateJobState(vm, JobStateCode.Completed, "Cancelled");
                throw;
            }
            catch (Exception e)
            {
                _UpdateJobState(vm, JobStateCode.Error, e.Message);
                throw;
            }
        }

        async Task _RestartTrack( Model.Track track, ViewModelTrack vm, CancellationToken ct)
        {
            // Uses the state known from load or from the last update. A running track is stopped
            // and polled until it reports Stopped or an Error before it is started again.
            if (ProcessState.Running == vm.TrackState)
            {
                _UpdateJobState(vm, JobStateCode.Waiting, "Stopping Track");
                track.StopTrack();

                while (ProcessState.Stopped != track.ProcessState && track.Error==null)
                {
                    await Task.Delay( 1000, ct );
                }
                // Refreshes the row's state after the stop, so the start step below does not rely
                // on the stale Running state.
                _UpdateTrackState(vm, track.ProcessState);
            }

            _UpdateJobState( vm, JobStateCode.Waiting, "Starting Track" );
            track.StartTrack();
            // The wait ends when the track is Running or has an Error. On error this method
            // throws, so the caller marks the row with the error and runs no setup.
            while (ProcessState.Running != track.ProcessState && track.Error==null)
            {
                await Task.Delay( 1000, ct );
            }

            if (track.Error == null)
            {
                _UpdateTrackState(vm, track.ProcessState);
                _UpdateJobState(vm, JobStateCode.Waiting, "Track started");
            }
            else
            {
                _DisplayMessage("Track failed to start. Please see the output window for details");
                Console.Error.WriteLine(track.Error);
                // The exception message is the track's own error text, which _ProcessTrack then
                // shows on the row.
                throw new InvalidOperationException(track.Error);
            }
        }

        async Task _SetupTrack( Model.Track track, ViewModelTrack vm, CancellationToken ct)
        {
            _UpdateJobState( vm, JobStateCode.Waiting, "Initiating setup");

            // Stays null unless the confirmation dialog returns OK after the callback has
            // submitted a job. In that case the wait below is skipped.
            IJobInstance job = null;
            using (var dialog =
                _engineCode == EngineCode.Source
                ? new ConfirmationDialog( track, null, DirectorDbCode.Nothing, ExportDbCode.One, RuntrackingCode.None, SetupCode.None )
                : new ConfirmationDialog( track, null, DirectorDbCode.Nothing, ExportDbCode.Nothing, RuntrackingCode.None, SetupCode.Setup ))
            {
                dialog.Text = $"Run setup for track {vm.Label}";
                dialog.AutoOnValid = true;

                // Awaited before ShowDialog, so the dialog is initialized before it appears.
                await dialog.WaitOnInitialize();

            if (DialogResult.OK == dialog.ShowDialog( submitter =>
            {
                // Source engines submit a "Source" action that exports one database. All other
                // engines submit "Setup" with SetupCode.Setup for the "Target" engine.
                JobParameters.Setup jp = new JobParameters.Setup();
                string func;
                if (_engineCode == EngineCode.Source)
                {
                    jp.Action = "Source";
                    jp.Export.ExportDb = ExportDbCode.One;
                    func = "Source";
                }
                else
                {
                    jp.Action = "Setup";
                    var jpsp = jp.SetupPrm;
                    jpsp.SetupCode = SetupCode.Setup;
                    jpsp.Engine = "Target";
                    func = "Target";
                }

                    job = submitter.SubmitJob( jp, func );
            } ))
                {
                    _UpdateJobState( vm, JobStateCode.Waiting, "Setup running");
                }
                else
                {
                    // A cancelled setup marks the row Completed rather than Error and throws
                    // nothing, so the other tracks carry on.
                    _UpdateJobState(vm, JobStateCode.Completed, "Setup cancelled");
                }
            }

            // Wait for the setup job if required
            if (job != null)
            {
                await Task.Delay( 10, ct);
                // The blocking job.Wait runs on a separate task so the UI thread stays free. The
                // token only stops the task from starting if it is already cancelled; it does not
                // interrupt a wait in progress.
                await Task.Factory.StartNew( () => { job.Wait( false ); }, ct );
                // A failed job is recorded on the row without throwing, so it does not make the
                // whole run fail.
                if (JobStateCode.Error == job.State)
                {
                    _UpdateJobState(vm, JobStateCode.Error, "Setup failed, please check the Director job log");
                }
                else
                {
                    _UpdateJobState( vm, job.State, "Setup completed");
                }
            }
        }

        void _DisplayMessage( string msg, bool warning = false )
        {
            // Invoke runs the update on the UI thread and waits for it to finish. A warning turns
            // the label red and writes to standard error.
            this.Invoke( new Action(() => {
                if (warning)
                {
                    _lblInfo.ForeColor = Color.Red;
                    Console.Error.WriteLine(msg);
                }
                else
                {
                    Console.WriteLine( msg );
                }
                _lblInfo.Text = msg;
            } ) );
        }

        void _UpdateJobState( ViewModelTrack vm, JobStateCode state, string msg)
        {
            Console.WriteLine($"{vm.Label} {msg}");

            // The setters raise PropertyChanged only on a real change, which refreshes the bound
            // grid row.
            this.Invoke(new Action(() => {
                vm.JobState = state;
                vm.Message = msg;
            }));
        }

        void _UpdateTrackState(ViewModelTrack vm, ProcessState state)
        {
            Console.WriteLine($"{vm.Label} Track is {state}" );

            this.Invoke( new Action( () => {
                // The TrackState setter notifies TrackStateImg, which updates the state image
                // column.
                vm.TrackState = state;
            } ) );
        }

        /// <summary>
        /// Fires when a cell first becomes dirty, so a checkbox tick is committed at once instead
        /// of when the cell loses focus.
        /// </summary>
        void _DgvTrackOnCurrentCellDirtyStateChanged( object sender, EventArgs e )
        {
            // End edit so our ViewModel gets the changed values
            _dgvTrack.CommitEdit( DataGridViewDataErrorContexts.Commit );
        }

        void _DgvTrackOnDataBindingComplete( object sender, DataGridViewBindingCompleteEventArgs e )
        {
            // Passes the image column and the hidden numeric JobState column, so the job state is
            // shown as an image.
            _dgvTrack.SetExecutionStateImage(_columnJobStateImg.Index, _columnJobStateNum.Index, true);

            foreach (DataGridViewRow row in _dgvTrack.Rows)
            {
                var vm = row.DataBoundItem as ViewModelTrack;
                // Tracks in Error cannot be toggled. Each time binding completes, RunSetup is locked
                // for rows without Restart; the column itself is editable, so setup can be reached.
                row.Cells[_columnRestart.Index].ReadOnly = ProcessState.Error == vm.TrackState;
                row.Cells[_columnRunSetup.Index].ReadOnly = ProcessState.Error == vm.TrackState || !vm.Restart;
            }
        }
    }
}
