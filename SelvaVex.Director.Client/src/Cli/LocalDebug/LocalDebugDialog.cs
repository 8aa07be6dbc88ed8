/*
 * Runs an engine job locally from a Windows Forms dialog. On load the dialog starts the domain
 * pulse, waits until tracks are known and reads the engine's deploy data. The user then picks a
 * track, then either a business object (with Any, a key or an event) or an item set. Start runs
 * three steps in order: it builds a temporary runtime folder from the build output and a cached
 * runtime archive fetched from the master, creates a debug job on the chosen track, and launches
 * the renamed track executable with its output piped to the console. Combo boxes are filled lazily
 * on background tasks, with their change handlers detached while data sources change, and
 * _AnyChange decides whether Start is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using SelvaVex.Branding;
using SelvaVex.Director;
using SelvaVex.Director.Client.Cli.Deploy;
using SelvaVex.Director.Client.Core;
using DeployDataSet = SelvaVex.Director.Client.Model.MasterProxy.DeployDataSet;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Utilities;

namespace SelvaVex.Director.Client.Cli.LocalDebug
{
    /// <summary>
    /// Fields carry state across the start sequence: _ds from loading, _track from track selection,
    /// then _runTimeFolder, _exeFile and _jobInstanceId set by the runtime, job and launch steps in
    /// that order.
    /// </summary>
    public class LocalDebugDialog : MasterForm
    {
        /// <summary>
        /// Created once per dialog. After Cancel the token stays cancelled, so a later Start on the
        /// same dialog ends at its first awaited delay with OperationCanceledException.
        /// </summary>
        private readonly CancellationTokenSource _cts;
        private readonly string _buildOutputFolder;
        private DeployDataSet _ds;
        /// <summary>
        /// True only while _BtStartClick awaits _Run. The Cancel button uses it to choose between
        /// cancelling the sequence and closing the dialog.
        /// </summary>
        private bool _running;
        private Model.Track _track;
        /// <summary>
        /// Null until a run begins, so Cleanup before any Start only prints the termination line.
        /// </summary>
        private string _runTimeFolder;
        private string _exeFile;
        /// <summary>
        /// Instance id returned by the track when the debug job is created; it is passed on the
        /// launched process's command line.
        /// </summary>
        private int _jobInstanceId;
        /// <summary>
        /// Polls a track that is not yet running; _ChangeTrack stops and disposes any previous
        /// timer before creating a new one.
        /// </summary>
        private System.Windows.Forms.Timer _timer;

        private IContainer components;
        private Button _btStart;
        private Button _btCancel;
        private BindingSource _bs;
        private ComboBox _cbTrack;
        private Label _lblTrack;
        private Panel _pnlMain;
        private Label _lblLimit;
        private Label _lblInfo;
        private NumericTextBox _tbLimit;
        private Panel _pnlTrack;
        private ComboBox _cbItemSet;
        private Panel _pnlBO;
        private RadioButton _rbAny;
        private TextBox _tbKey;
        private ComboBox _cbEvent;
        private ComboBox _cbBO;
        private RadioButton _rbEvent;
        private RadioButton _rbKey;
        private RadioButton _rbItemSet;
        private RadioButton _rbBO;

        /// <summary>
        /// Holds the launched job process, assigned only after Start and both asynchronous reads
        /// have begun without throwing.
        /// </summary>
        internal Process Process { get; set; }

        /// <summary>
        /// engineID selects the engine whose instances the master lists. buildOutputFolder is
        /// copied into the runtime folder before the runtime files are copied over it.
        /// </summary>
        public LocalDebugDialog(Master master, Guid engineID, string buildOutputFolder)
            : base(master)
        {
            InitializeComponent();

            Icon = NorretraGraphics.Icon;
            _buildOutputFolder = buildOutputFolder;

            _lblInfo.Text = $"Contacting master server on {Master.Domain.MasterServerName}";
            _tbLimit.Text = "1";

            // Every selection control starts disabled and is enabled step by step, first after a
            // track is chosen and then after a business object is chosen.
            _rbBO.Enabled = false;
            _rbBO.CheckedChanged += _RbBOOnCheckedChanged;
            _rbAny.Enabled = false;
            // Any starts checked, so a business-object job sends the wildcard key unless Key or
            // Event is picked.
            _rbAny.Checked = true;
            _rbItemSet.Enabled = false;
            _rbItemSet.CheckedChanged += _RbItemSetOnCheckedChanged;
            _rbEvent.Enabled = false;
            _rbEvent.CheckedChanged += _RbEventOnCheckedChanged;
            _rbKey.Enabled = false;
            _cbBO.Enabled = false;
            _cbItemSet.Enabled = false;
            _cbEvent.Enabled = false;
            _tbKey.Enabled = false;

            // Every input that can change whether Start is allowed is routed to _AnyChange. Each
            // combo box also gets a second handler that calls ClearFiller.
            _tbKey.TextChanged += _AnyChange;
            _tbLimit.TextChanged += _AnyChange;
            _cbEvent.SelectedValueChanged += _AnyChange;
            _cbEvent.SelectedValueChanged += _CbEventOnSelectedValueChanged;
            _cbItemSet.SelectedValueChanged += _AnyChange;
            _cbItemSet.SelectedValueChanged += _CbItemSetOnSelectedValueChanged;
            _cbBO.SelectedValueChanged += _AnyChange;
            _cbBO.SelectedValueChanged += _CbBOOnSelectedValueChanged;

            _rbBO.CheckedChanged += _AnyChange;
            // Business object and item set share _pnlTrack and are therefore exclusive; this keeps
            // the BO panel and the item set combo in step with whichever one is checked.
            _rbBO.CheckedChanged += delegate(object sender, EventArgs e)
            {
                _pnlBO.Enabled = _rbBO.Checked;
                _cbItemSet.Enabled = _rbItemSet.Checked;
            }; 
            _rbAny.CheckedChanged += _AnyChange;
            _rbKey.CheckedChanged += _AnyChange;
            _rbKey.CheckedChanged += delegate (object sender, EventArgs e) { _tbKey.Enabled = _rbKey.Checked; };
            _rbEvent.CheckedChanged += _AnyChange;
            _rbEvent.CheckedChanged += delegate (object sender, EventArgs e) { _cbEvent.Enabled = _rbEvent.Checked; };

            _btStart.Enabled = false;

            _cts = new CancellationTokenSource();
            // Both panels stay disabled while loading. The finally block re-enables only the main
            // panel; the track panel waits for a running track.
            _pnlMain.Enabled = false;
            _pnlTrack.Enabled = false;
            // Async Load handler. It polls once a second until the domain reports at least one
            // track, then lists the instances for engineID from the master.
            Load += async (sender, e) =>
            {
                try
                {
                    Master.Domain.StartPulse();
                    while (!Master.Domain.Tracks.Any())
                    {
                        await Task.Delay(1000);
                    }

                    _ds = master.Domain.Master.Deploy_ListInstances(engineID);
                    var engineRow = _ds.Engine.FirstOrDefault();
                    // A missing engine row, or an engine with no tracks, ends loading with a
                    // warning and leaves the track combo without a data source.
                    if (engineRow == null || _ds.Track.Count == 0)
                    {
                        _DisplayMessage($"No engine with id {engineID:D} exists. Please check the SelvaVex.manifest", true);
                        _btStart.Enabled = false;
                        return;
                    }
                    _btStart.Enabled = false;
                    _lblInfo.Text = string.Empty;
                    // A placeholder keyed by Guid.Empty heads the list so that no real track
                    // starts selected; with two tracks the combo holds three entries.
                    var emptyRowKeyPair = Enumerable.Range(0, 1)
                        .Select(i => new KeyValuePair<Guid, string>(Guid.Empty, "Select..."));
                    _cbTrack.ValueMember = "Key";
                    _cbTrack.DisplayMember = "Value";
                    _cbTrack.DataSource = emptyRowKeyPair.Concat(_ds.Track.Select(r =>
                        new KeyValuePair<Guid, string>(r.TrackID, r.TrackLabel))).ToList();
                    _cbTrack.SelectedValue = Guid.Empty;
                    // The handler is attached only after the placeholder is selected, so that
                    // initial selection does not run _ChangeTrack.
                    _cbTrack.SelectedValueChanged += _CbTrackOnSelectedValueChanged;
                }
                catch (Exception error)
                {
                    Console.Error.WriteLine(error.Report(false));
                    _DisplayMessage($"An error occurred. Please see the output window for details", true);
                }
                finally
                {
                    _pnlMain.Enabled = true;
                }
            };
            // While running, Cancel only signals _cts, and only after confirmation. Otherwise it
            // closes the dialog. Cancellation takes effect at the next awaited delay or transfer
            // that observes the token.
            _btCancel.Click += (sender, e) =>
            {
                if (_running)
                {
                    if (Confirmation.Ask("Cancel local debug?"))
                    {
                        _cts.Cancel();
                    }
                }
                else
                {
                    Close();
                }
            };
            _btStart.Click += _BtStartClick;
        }

        /// <summary>
        /// Waits five seconds before recursively deleting the temporary runtime folder. If no run
        /// created the folder, only the termination line is printed.
        /// </summary>
        internal void Cleanup()
        {
            if (Directory.Exists(_runTimeFolder))
            {
                Console.WriteLine("Debug completed, cleaning up");
                Thread.Sleep(5000);
                Directory.Delete(_runTimeFolder, true);
            }
            Console.WriteLine("Debug session terminated");
        }
        /// <summary>
        /// Runs the three steps in order and stops at the first that returns false. Later steps
        /// rely on fields set by earlier ones. Cancellation surfaces as OperationCanceledException,
        /// not as false.
        /// </summary>
        private async Task<bool> _Run(CancellationToken ct)
        {
            if (!await _RetrieveRuntime(ct)) return false;
            if (!await _CreateJob(ct)) return false;
            return await _LaunchJob(ct);
        }

        private async Task<bool> _RetrieveRuntime(CancellationToken ct)
        {
            // Each run gets its own folder under the temp path, named by local time to the second;
            // two starts in the same second share a folder.
            _runTimeFolder = Path.Combine(Path.GetTempPath(), "SelvaVex", "Debug",
                DateTime.Now.ToString("yyyyMMdd HHmmss"));
            Directory.CreateDirectory(_runTimeFolder);

            _DisplayMessage("Querying Director Runtime");
            // These short delays follow each status message. Awaiting them lets the UI thread
            // repaint the label, and they act as cancellation points for the token.
            await Task.Delay(TimeSpan.FromMilliseconds(5), ct);

            // Stays null when no cached job library exists, and the master is then asked with
            // null.
            string runtimeVersion = null;
            var runtimeCacheFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "SelvaVex", "RuntimeCache");

            if (Directory.Exists(runtimeCacheFolder))
            {
                var dll = Path.Combine(runtimeCacheFolder, "SelvaVex.Director.JobLibrary.dll");
                if (File.Exists(dll))
                {
                    runtimeVersion = FileVersionInfo.GetVersionInfo(dll).FileVersion;
                }
            }

            // On failure the payload is the error text; on success it carries the data parsed
            // below.
            var r = Master.Domain.Master.RetrieveRuntime(runtimeVersion);
            if (!r.Success)
            {
                _DisplayMessage("Error retrieving Director Runtime libraries: " + r.Payload, true);
                return false;
            }

            // The payload is split on the separator. The first part is the master connection
            // string and the optional second part is a remote archive path. For "cs#|#path"
            // remoteZip is "path"; for "cs" or "cs#|#" it is null, because empty parts are
            // dropped.
            var payload = r.Payload.Split(new[] { "#|#" }, StringSplitOptions.RemoveEmptyEntries);
            var masterCs = payload.First();
            var remoteZip = payload.Skip(1).FirstOrDefault();
            if (string.IsNullOrEmpty(remoteZip))
            {
                _DisplayMessage($"Cached Director Runtime matches Master version {runtimeVersion}, skipping transfer");
                await Task.Delay(TimeSpan.FromMilliseconds(5), ct);
            }
            else
            {
                // The archive is downloaded into the run folder, and the finally block deletes it
                // whether or not download or extraction succeeds.
                var localZip = Path.Combine(_runTimeFolder, Path.GetFileName(remoteZip));
                try
                {
                    _DisplayMessage(runtimeVersion == null
                        ? "No cached Director Runtime found, retrieving from Master Server"
                        : $"Cached Director Runtime version {runtimeVersion} is obsolete, retrieving updated Director Runtime from Master Server");
                    await Task.Delay(TimeSpan.FromMilliseconds(5), ct);
                    await Master.Domain.GetFileTransfer().GetAsync(localZip, remoteZip, true, ct);

                    _DisplayMessage("Unzipping archive");
                    await Task.Delay(TimeSpan.FromMilliseconds(5), ct);
                    // The old cache is deleted entirely first, because ExtractToDirectory throws
                    // when a target file already exists.
                    if (Directory.Exists(runtimeCacheFolder)) Directory.Delete(runtimeCacheFolder, true);
                    ZipFile.ExtractToDirectory(localZip, runtimeCacheFolder);
                }
                finally 
                {
                    if (File.Exists(localZip))
                    { 
                        File.Delete(localZip);
                    }
                }
            }

            _DisplayMessage("Copying Engine build output to temporary debug folder");
            await Task.Delay(TimeSpan.FromMilliseconds(5), ct);
            // Build output is copied first and the runtime second. File.Copy overwrites, so when
            // both contain a file of the same name, the runtime copy wins.
            CopyFolder(_buildOutputFolder, _runTimeFolder);

            _DisplayMessage("Copying Director Runtime to temporary debug folder");
            await Task.Delay(TimeSpan.FromMilliseconds(5), ct);
            CopyFolder(runtimeCacheFolder, _runTimeFolder);

            _DisplayMessage("Configuring local debug session");
            await Task.Delay(TimeSpan.FromMilliseconds(5), ct);
            _exeFile = Path.Combine(_runTimeFolder, "SelvaVex.Debug.exe");
            // File.Move throws if SelvaVex.Track.exe is missing from the merged folder or the
            // target name already exists.
            File.Move(Path.Combine(_runTimeFolder, "SelvaVex.Track.exe"), _exeFile);

            // Set configuration files
            var cfgFile = Path.Combine(_runTimeFolder, "SelvaVex.Track.dll.config");
            // The merged config is edited in place: the MigMaster connection string entry is
            // created if absent and set to the master connection string, and appSettings is
            // rebuilt from scratch.
            var cfgDoc = XDocument.Load(cfgFile);
            var root = cfgDoc.Root;
            var css = root.Element("connectionStrings");
            // Matches the name attribute case-sensitively; the null-conditional skips elements
            // that have no name attribute.
            var cs = css.Elements()
                .FirstOrDefault(e => string.Equals(e.Attribute("name")?.Value, "MigMaster"));
            if (cs == null)
            {
                cs = new XElement("add", new XAttribute("name", "MigMaster"));
                css.Add(cs);
            }
            cs.SetAttributeValue("connectionString", masterCs);

            // Only the logged copy has its password replaced; the config file keeps the full
            // connection string.
            var csb = new SqlConnectionStringBuilder(masterCs);
            if (!string.IsNullOrEmpty(csb.Password))
            {
                csb.Password = "(masked)";
            }
            Console.WriteLine($"Using Master connection: {csb.ConnectionString}");

            var apps = root.Element("appSettings");
            // RemoveAll also strips attributes of appSettings, so every existing setting is
            // discarded before the loader key and engine settings are added.
            apps.RemoveAll();
            var record = _ds.Engine[0];
            // Export engines use the source project key, and every other engine code uses the
            // target factory key. Both take the engine row's LoadLibrary value.
            var loaderSetting = record.EngineCode == EngineCode.Export ? "Engine.Source.ProjectDLL" : "Engine.Target.FactoryDll";
            apps.Add(new XElement("add", new XAttribute("key", loaderSetting), new XAttribute("value", record.LoadLibrary)));
            // Only settings of Type Setting are written, one add element each; two settings with
            // the same name produce two entries with the same key.
            foreach (var s in _ds.Setting.Where(s => SettingType.Setting == s.Type))
            {
                apps.Add(new XElement("add", new XAttribute("key", s.Name), new XAttribute("value", s.Value)));
            }
            cfgDoc.Save(cfgFile);
            return true;
        }

        /// <summary>
        /// Chooses the export or import builder from the first engine row's code. Both builders set
        /// _jobInstanceId and return true unless they throw.
        /// </summary>
        private async Task<bool> _CreateJob(CancellationToken ct)
        {
            _DisplayMessage("Creating job");
            await Task.Delay(TimeSpan.FromMilliseconds(5), ct);

            var engineCode = _ds.Engine[0].EngineCode;
            return engineCode == EngineCode.Export ? 
                await _CreateExportJob(ct) :
                await _CreateImportJob(ct);
        }

        /// <summary>
        /// Builds export parameters from one of three choices: a business object with Any or Key, a
        /// business object with an event, or an item set. It then registers a debug job on _track.
        /// </summary>
        private async Task<bool> _CreateExportJob(CancellationToken ct)
        {
            JobParameters.JobParameters parms;
            string label;
            // Any and Key share one branch. Any or an empty key is sent as "%", and an empty or
            // invalid limit falls back to 1.
            if (_rbBO.Checked)
            {
                // The cast expects an export entity in the combo; for export engines
                // _RbBOOnCheckedChanged fills it from GetExportEntityList.
                var exportEntity = (MigExportEntityBase)_cbBO.SelectedValue;
                var entityLabel = exportEntity.GetLabel();
                label = entityLabel + " [debug]";
                if (_rbAny.Checked || _rbKey.Checked)
                {
                    parms = new JobParameters.ExportEntityExport
                    {
                        Action = "ExportByEntityID",
                        EntityID = exportEntity.EntityID,
                        EntityName = entityLabel,
                        Key = _rbAny.Checked || string.IsNullOrEmpty(_tbKey.Text) ? "%" : _tbKey.Text,
                        Limit = _tbLimit.GetValueOrDefault(1),
                        Mode = ExportImportMode.ScanDiff,
                        ProfilingLevel = ProfilingLevel.None,
                        FastTrack = false
                    };
                }
                else
                {
                    // Event mode sends no key or mode; the chosen event row becomes an entity
                    // event under the selected entity.
                    var p = new JobParameters.ExportEntityExport
                    {
                        Action = "ExportByEvent",
                        Limit = _tbLimit.GetValueOrDefault(1),
                    };
                    var entityEvents = p.AddEntityEvents(exportEntity.EntityID, entityLabel);
                    var item = _cbEvent.SelectedValue as EventListDataSet.EventRow;
                    // An event row whose EventID is Guid.Empty is added as a system event by
                    // engine label and message; any other id is added as a user event carrying
                    // that id.
                    if (Guid.Empty == item.EventID)
                    {
                        entityEvents.AddSystemEvent(item.EngineLabel, item.Message);
                    }
                    else
                    {
                        entityEvents.AddUserEvent(item.EngineLabel, item.EventID, item.Message);
                    }
                    parms = p;
                }
            }
            else
            {
                // Item set mode uses a fixed label and carries the row's source and set id; this
                // path sets no limit.
                label = "ItemSet";
                var row = _cbItemSet.SelectedValue as ItemSetListDataSet.ItemSetRow;
                parms = new JobParameters.ExportEntityExport
                {
                    Action = "ExportItemSet",
                    Source = row.Source,
                    SetId = row.SetId
                };
            }

            // JobCreateDebug returns the instance id used later on the launch command line;
            // awaiting a completed task keeps the async signature.
            _jobInstanceId = _track.JobCreateDebug(parms, label);
            await Task.CompletedTask;
            return true;
        }

        /// <summary>
        /// Follows the same three choices as the export builder, but with import parameters. It
        /// uses the entity name instead of the label, always excludes descendants, and attaches
        /// entities, events and sets through helper calls.
        /// </summary>
        private async Task<bool> _CreateImportJob(CancellationToken ct)
        {
            JobParameters.JobParameters parms;
            string label;
            if (_rbBO.Checked)
            {
                // For import engines the combo holds the export entities nested in each business
                // entity, so the same cast applies.
                var exportEntity = (MigExportEntityBase)_cbBO.SelectedValue;
                var entityLabel = exportEntity.Name;
                label = entityLabel + " [debug]";
                if (_rbAny.Checked || _rbKey.Checked)
                {
                    var p = new JobParameters.ImportEntityImport
                    {
                        Action = "ImportByEntityID",
                        Key = _rbAny.Checked || string.IsNullOrEmpty(_tbKey.Text) ? "%" : _tbKey.Text,
                        Limit = _tbLimit.GetValueOrDefault(1),
                        IncludeDescendants = false,
                        Mode = ExportImportMode.ScanDiff,
                        ProfilingLevel = ProfilingLevel.None
                    };
                    // The entity is attached through AddEntity instead of an EntityID property.
                    p.AddEntity(exportEntity.EntityID, entityLabel);
                    parms = p;
                }
                else
                {
                    var p = new JobParameters.ImportEntityImport
                    {
                        Action = "ImportByEvent",
                        Limit = _tbLimit.GetValueOrDefault(1),
                        IncludeDescendants = false
                    };

                    var entityEvents = p.AddEntityEvents(exportEntity.EntityID, entityLabel);
                    var item = _cbEvent.SelectedValue as EventListDataSet.EventRow;
                    if (Guid.Empty == item.EventID)
                    {
                        entityEvents.AddSystemEvent(item.EngineLabel, item.Message);
                    }
                    else
                    {
                        entityEvents.AddUserEvent(item.EngineLabel, item.EventID, item.Message);
                    }
                    parms = p;
                }
            }
            else
            {
                label = "ItemSet";
                var row = _cbItemSet.SelectedValue as ItemSetListDataSet.ItemSetRow;

                var p = new JobParameters.ImportEntityImport
                {
                    Action = "ImportByItemSet",
                    IncludeDescendants = false
                };
                // The set is attached by id and source through AddSet; no limit is set on this
                // path either.
                p.AddSet(row.SetId, row.Source);
                parms = p;
            }

            _jobInstanceId = _track.JobCreateDebug(parms, label);
            await Task.CompletedTask;
            return true;
        }

        /// <summary>
        /// Starts the renamed executable in the runtime folder with the runjob verb, the selected
        /// track id, the job instance id and True. Output and error lines are echoed to this
        /// process's standard output and error.
        /// </summary>
        private async Task<bool> _LaunchJob(CancellationToken ct)
        {
            _DisplayMessage("Launching debug job process");
            await Task.Delay(TimeSpan.FromMilliseconds(5), ct);
            // Redirection requires UseShellExecute false. The track id uses format D, the
            // hyphenated 8-4-4-4-12 hex form.
            var startInfo = new ProcessStartInfo
            {
                Arguments = $"runjob {(Guid)_cbTrack.SelectedValue:D} {_jobInstanceId} {bool.TrueString}",
                CreateNoWindow = true,
                UseShellExecute = false,
                WorkingDirectory = _runTimeFolder,
                FileName = _exeFile,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };
            Console.WriteLine($"Command line: {_exeFile} {startInfo.Arguments}");
            var process = new Process
            {
                StartInfo = startInfo,
                EnableRaisingEvents = true,
            };
            // Null Data marks the end of a stream, so it is not echoed.
            process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null) Console.WriteLine(e.Data);
            };
            process.ErrorDataReceived += (sender, e) =>
            {
                if (e.Data != null) Console.Error.WriteLine(e.Data);
            };
            try
            {
                process.Start();
                // Reading must begin after Start. If the redirected pipes were never read, the
                // child could block once a pipe buffer fills.
                process.BeginErrorReadLine();
                process.BeginOutputReadLine();
                _DisplayMessage($"Job process launched, id {process.Id}");
                // Published only after a successful start, so callers never see a process that
                // failed to launch.
                Process = process;
                // A one-second cancellable pause follows; a cancel here raises
                // OperationCanceledException even though the process is already running.
                await Task.Delay(TimeSpan.FromMilliseconds(1000), ct);
                return true;
            }
            catch (Exception e)
            {
                // Start failures are logged with file name, arguments and working directory, and
                // the step returns false instead of throwing.
                _DisplayMessage($"An error occurred. Please see the output window for details", true);
                var sb = new StringBuilder();
                sb.AppendLine("Error starting job process");
                sb.AppendLine("- FileName: " + startInfo.FileName);
                sb.AppendLine("- Arguments: " + startInfo.Arguments);
                sb.AppendLine("- Working Directory: " + startInfo.WorkingDirectory);
                sb.AppendLine();
                sb.AppendLine(e.Report(false));
                await Console.Error.WriteLineAsync(sb.ToString());
                
                return false;
            }
        }

        /// <summary>
        /// Recomputes Start's state from scratch. With business object checked, Any needs a
        /// business object, Key also needs non-empty key text, and Event needs an event. Otherwise
        /// an item set must be chosen. Its arguments are unused, so it can be called with nulls.
        /// </summary>
        private void _AnyChange(object sender, EventArgs e)
        {
            if (_rbBO.Checked)
            {
                if (_rbAny.Checked)
                {
                    _btStart.Enabled = _cbBO.SelectedValue != null;
                }
                else if (_rbKey.Checked)
                {
                    _btStart.Enabled = _cbBO.SelectedValue != null && 0 < _tbKey.Text.Length;
                }
                else
                {
                    _btStart.Enabled = _cbEvent.SelectedValue != null;
                }
            }
            else
            {
                _btStart.Enabled = _cbItemSet.SelectedValue != null;
            }
            // Non-empty limit text is required in every case. Example: business object selected,
            // Any checked and limit empty gives true and then false.
            _btStart.Enabled &= 0 < _tbLimit.Text.Length;
        }

        /// <summary>
        /// Async handler. The first time business object is checked, the combo is loaded on a
        /// thread-pool task; later checks reuse the existing data source and just enable the combo.
        /// </summary>
        private async void _RbBOOnCheckedChanged(object sender, EventArgs e)
        {
            if (_rbBO.Checked)
            {
                if (_cbBO.DataSource == null)
                {
                    // Handlers are detached so filling does not run _AnyChange or _ChangeBO. They
                    // are reattached only after Fill succeeds, so a failed load leaves the combo
                    // without them.
                    _cbBO.SelectedValueChanged -= _AnyChange;
                    _cbBO.SelectedValueChanged -= _CbBOOnSelectedValueChanged;
                    _cbBO.ValueMember = "Key";
                    _cbBO.DisplayMember = "Value";
                    _cbBO.SetRefreshing<object>();
                    var t = Task.Factory.StartNew(() =>
                    {
                        // Import engines list the export entities of every business entity; export
                        // engines list export entities directly. Each entry's value is the entity
                        // object and its text is the entity label.
                        if (EngineCode.Import == _ds.Engine[0].EngineCode)
                        {
                            return _track.GetBusinessEntityList()
                                .SelectMany(b => b.ExportEntities.Select(x => new KeyValuePair<object, string>(x, x.GetLabel())));
                        }

                        return _track.GetExportEntityList()
                            .Select(b => new KeyValuePair<object, string>(b, b.GetLabel()));
                    });
                    try
                    {
                        await t;
                        _cbBO.Fill(t.Result);
                        _cbBO.SelectedValueChanged += _AnyChange;
                        _cbBO.SelectedValueChanged += _CbBOOnSelectedValueChanged;
                    }
                    catch (Exception error)
                    {
                        _DisplayMessage(error.Message, true);
                        await Console.Error.WriteLineAsync(error.Report(false));
                    }
                }
                // Enabled even when loading failed.
                _cbBO.Enabled = true;
            }
            else
            {
                _cbBO.Enabled = false;
            }
        }

        /// <summary>
        /// Same lazy pattern for item sets. Each entry's value is the whole row, shown as set id
        /// and source joined by a colon.
        /// </summary>
        private async void _RbItemSetOnCheckedChanged(object sender, EventArgs e)
        {
            if (_rbItemSet.Checked)
            {
                if (_cbItemSet.DataSource == null)
                {
                    _cbItemSet.SelectedValueChanged -= _AnyChange;
                    _cbItemSet.SelectedValueChanged -= _CbItemSetOnSelectedValueChanged;
                    _cbItemSet.ValueMember = "Key";
                    _cbItemSet.DisplayMember = "Value";
                    _cbItemSet.SetRefreshing<ItemSetListDataSet.ItemSetRow>();
                    var t = Task.Factory.StartNew(() =>
                       _track.ItemSetList().ItemSet
                       .Select(r => new KeyValuePair<object, string>(r, $"{r.SetId}: {r.Source}"))
                       .ToList());
                    try
                    {
                        await t;
                        _cbItemSet.Fill(t.Result);
                        _cbItemSet.SelectedValueChanged += _AnyChange;
                        _cbItemSet.SelectedValueChanged += _CbItemSetOnSelectedValueChanged;
                    }
                    catch (Exception error)
                    {
                        _DisplayMessage(error.Message, true);
                        await Console.Error.WriteLineAsync(error.Report(false));
                    }
                }
                _cbItemSet.Enabled = true;
            }
            else
            {
                _cbItemSet.Enabled = false;
            }
        }

        /// <summary>
        /// Same lazy pattern for events, filtered to the selected business object. _ChangeBO clears
        /// this data source, so the list is rebuilt for each new business object.
        /// </summary>
        private async void _RbEventOnCheckedChanged(object sender, EventArgs e)
        {
            if (_rbEvent.Checked)
            {
                if (_cbEvent.DataSource == null)
                {
                    _cbEvent.SelectedValueChanged -= _AnyChange;
                    _cbEvent.SelectedValueChanged -= _CbEventOnSelectedValueChanged;
                    _cbEvent.ValueMember = "Key";
                    _cbEvent.DisplayMember = "Value";
                    _cbEvent.SetRefreshing<EventListDataSet.EventRow>();
                    // Stays Guid.Empty when nothing, or an object of another type, is selected;
                    // then only events with an empty entity id are listed.
                    var entityID = Guid.Empty;
                    switch (_cbBO.SelectedValue)
                    {
                        case MigExportEntityBase mee:
                            entityID = mee.EntityID;
                            break;
                        case MigBusinessEntityBase mbe:
                            entityID = mbe.ID;
                            break;
                    }
                    
                    // The export flag passed to EventList follows the first engine row's code;
                    // rows are keyed by the event row itself.
                    var t = Task.Factory.StartNew(() =>
                        _track.EventList(_ds.Engine[0].EngineCode == EngineCode.Export, 10).Event
                        .Where(r => r.EntityID == entityID)
                        .Select(r => new KeyValuePair<EventListDataSet.EventRow, string>(r, $"{r.EventName}: {r.Message}"))
                        .ToList());
                    try
                    {
                        await t;
                        _cbEvent.Fill(t.Result);
                        _cbEvent.SelectedValueChanged += _AnyChange;
                        _cbEvent.SelectedValueChanged += _CbEventOnSelectedValueChanged;
                    }
                    catch (Exception error)
                    {
                        _DisplayMessage(error.Message, true);
                        await Console.Error.WriteLineAsync(error.Report(false));
                    }
                }
                _cbEvent.Enabled = true;
            }
            else
            {
                _cbEvent.Enabled = false;
            }
        }

        /// <summary>
        /// ClearFiller receives one callback that detaches this combo's two handlers and one that
        /// reattaches them.
        /// </summary>
        private void _CbEventOnSelectedValueChanged(object sender, EventArgs e)
        {
            _cbEvent.ClearFiller<EventListDataSet.EventRow>(
                cb =>
                {
                    cb.SelectedValueChanged -= _AnyChange;
                    cb.SelectedValueChanged -= _CbEventOnSelectedValueChanged;
                },
                cb =>
                {
                    cb.SelectedValueChanged += _AnyChange;
                    cb.SelectedValueChanged += _CbEventOnSelectedValueChanged;
                });
        }

        /// <summary>
        /// Same handler pattern as the event combo, applied to the item set combo.
        /// </summary>
        private void _CbItemSetOnSelectedValueChanged(object sender, EventArgs e)
        {
            _cbItemSet.ClearFiller<ItemSetListDataSet.ItemSetRow>(
                cb =>
                {
                    cb.SelectedValueChanged -= _AnyChange;
                    cb.SelectedValueChanged -= _CbItemSetOnSelectedValueChanged;
                },
                cb =>
                {
                    cb.SelectedValueChanged += _AnyChange;
                    cb.SelectedValueChanged += _CbItemSetOnSelectedValueChanged;
                });
        }

        /// <summary>
        /// After the combo's own handling, a new business object resets the event list and the Any,
        /// Key and Event choice.
        /// </summary>
        private void _CbBOOnSelectedValueChanged(object sender, EventArgs e)
        {
            _cbBO.ClearFiller<object>(
                cb =>
                {
                    cb.SelectedValueChanged -= _AnyChange;
                    cb.SelectedValueChanged -= _CbBOOnSelectedValueChanged;
                },
                cb =>
                {
                    cb.SelectedValueChanged += _AnyChange;
                    cb.SelectedValueChanged += _CbBOOnSelectedValueChanged;
                });

            _ChangeBO();
        }

        /// <summary>
        /// Clears the event source with its handlers detached, then enables the three mode radios
        /// with Any checked. The resulting CheckedChanged events reach _AnyChange and disable the
        /// key box and event combo.
        /// </summary>
        private void _ChangeBO()
        {
            try
            {
                _cbEvent.SelectedValueChanged -= _AnyChange;
                _cbEvent.SelectedValueChanged -= _CbEventOnSelectedValueChanged;
                _cbEvent.DataSource = null;
                _cbEvent.SelectedValueChanged += _AnyChange;
                _cbEvent.SelectedValueChanged += _CbEventOnSelectedValueChanged;

                _rbAny.Enabled = true;
                _rbAny.Checked = true;
                _rbKey.Enabled = true;
                _rbKey.Checked = false;
                _rbEvent.Enabled = true;
                _rbEvent.Checked = false;
            }
            catch (Exception error)
            {
                Console.Error.WriteLineAsync(error.Report(false));
                _DisplayMessage($"An error occurred. Please see the output window for details", true);
            }
        }

        /// <summary>
        /// Enables the two top-level radios, then resets everything below them through
        /// _ChangeTrack.
        /// </summary>
        private void _CbTrackOnSelectedValueChanged(object sender, EventArgs e)
        {
            _cbTrack.ClearFiller<Guid>(
                cb =>
                {
                    cb.SelectedValueChanged -= _AnyChange;
                    cb.SelectedValueChanged -= _CbTrackOnSelectedValueChanged;
                },
                cb =>
                {
                    cb.SelectedValueChanged += _AnyChange;
                    cb.SelectedValueChanged += _CbTrackOnSelectedValueChanged;
                });
            _rbBO.Enabled = true;
            _rbItemSet.Enabled = true;
            _ChangeTrack();
        }

        /// <summary>
        /// Resets every dependent control, then checks the selected track's process state. A track
        /// that is not running disables the track panel and starts a one-second timer that calls
        /// this method again with firstTime false. The warning therefore shows once, while polling
        /// goes on until the track runs or another track is picked.
        /// </summary>
        private void _ChangeTrack(bool firstTime = true)
        {
            // Unchecking a top-level radio fires its handler, which disables that radio's combo
            // before the data sources are cleared.
            _rbBO.Checked = false;
            _cbBO.SelectedValueChanged -= _AnyChange;
            _cbBO.SelectedValueChanged -= _CbBOOnSelectedValueChanged;
            _cbBO.DataSource = null;
            _cbBO.SelectedValueChanged += _AnyChange;
            _cbBO.SelectedValueChanged += _CbBOOnSelectedValueChanged;

            _rbAny.Enabled = false; 
            _rbAny.Checked = true;
            _rbKey.Enabled = false;
            _rbEvent.Enabled = false;
            _rbEvent.Checked = false;
            _cbEvent.SelectedValueChanged -= _AnyChange;
            _cbEvent.SelectedValueChanged -= _CbEventOnSelectedValueChanged;
            _cbEvent.DataSource = null;
            _cbEvent.SelectedValueChanged += _AnyChange;
            _cbEvent.SelectedValueChanged += _CbEventOnSelectedValueChanged;

            _rbItemSet.Checked = false;
            _cbItemSet.SelectedValueChanged -= _AnyChange;
            _cbItemSet.SelectedValueChanged -= _CbItemSetOnSelectedValueChanged;
            _cbItemSet.DataSource = null;
            _cbItemSet.SelectedValueChanged += _AnyChange;
            _cbItemSet.SelectedValueChanged += _CbItemSetOnSelectedValueChanged;

            try
            {
                if (_timer != null)
                {
                    _timer.Stop();
                    _timer.Dispose();
                }

                // The unboxing cast needs a Guid value; the placeholder entry supplies Guid.Empty.
                var trackID = (Guid)_cbTrack.SelectedValue;
                _track = Master.Domain.Tracks[trackID];
                if (ProcessState.Running != _track.ProcessState)
                {
                    if (firstTime) _DisplayMessage("Track is not running", true);
                    _pnlTrack.Enabled = false;
                    _btStart.Enabled = false;
                    // Created inside components, so disposing the dialog also disposes this timer.
                    _timer = new System.Windows.Forms.Timer(components) { Interval = 1000 };
                    _timer.Tick += (o, args) =>
                    {
                        _ChangeTrack(false);
                    };
                    _timer.Start();
                    return;
                }

                // Recomputes Start's state for the running track. With both top-level radios
                // unchecked, the item set branch applies and Start stays disabled.
                _AnyChange(null, null);
                Console.WriteLine("Awaiting user input");
                // Null clears the label and logs nothing.
                _DisplayMessage(null);
                _pnlTrack.Enabled = true;
            }
            catch (Exception error)
            {
                Console.Error.WriteLineAsync(error.Report(false));
                _DisplayMessage("An error occurred. Please see the output window for details", true);
            }
        }

        /// <summary>
        /// Async click handler that runs the sequence with the dialog's token. Success sets
        /// DialogResult to OK, which closes a modal dialog. False leaves the dialog open showing
        /// the failing step's message. Start is re-enabled and _running cleared in every outcome.
        /// </summary>
        private async void _BtStartClick(object sender, EventArgs e)
        {
            _running = true;
            _lblInfo.Text = string.Empty;
            _btStart.Enabled = false;
            try
            {
                if (await _Run(_cts.Token))
                    DialogResult = DialogResult.OK;
            }
            catch (OperationCanceledException)
            {
                // Cancellation from any awaited delay or transfer ends here, leaving the temporary
                // folder for Cleanup.
                Console.WriteLine("Deploy was cancelled");
            }
            catch (Exception error)
            {
                await Console.Error.WriteLineAsync(error.Report(false));
                _lblInfo.ForeColor = System.Drawing.Color.Red;
                _lblInfo.Text = "An error ocurred. Please see the output windows for details";
            }
            finally
            {
                _btStart.Enabled = true;
                _running = false;
            }
        }

        /// <summary>
        /// Marshals onto the UI thread with Invoke, so background continuations can call it.
        /// Warnings turn the label red and go to standard error; other messages go to standard
        /// output.
        /// </summary>
        private void _DisplayMessage(string msg, bool warning = false)
        {
            Invoke(new Action(() =>
            {
                if (warning)
                {
                    _lblInfo.ForeColor = System.Drawing.Color.Red;
                    if (msg != null) Console.Error.WriteLine(msg);
                }
                else
                {
                    _lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
                    if (msg != null) Console.WriteLine(msg);
                }
                _lblInfo.Text = msg ?? string.Empty;
            }));
        }

        /// <summary>
        /// Disposing components also disposes the binding source and any polling timer created with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The radio buttons and combos are nested in _pnlTrack and _pnlBO,
        /// which puts them in separate radio groups, and Start is set as the accept button.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _btStart = new Button();
            _btCancel = new Button();
            _bs = new BindingSource(components);
            _cbTrack = new ComboBox();
            _lblTrack = new Label();
            _pnlMain = new Panel();
            _tbLimit = new NumericTextBox();
            _lblLimit = new Label();
            _lblInfo = new Label();
            _pnlTrack = new Panel();
            _cbItemSet = new ComboBox();
            _pnlBO = new Panel();
            _rbAny = new RadioButton();
            _tbKey = new TextBox();
            _cbEvent = new ComboBox();
            _cbBO = new ComboBox();
            _rbEvent = new RadioButton();
            _rbKey = new RadioButton();
            _rbItemSet = new RadioButton();
            _rbBO = new RadioButton();
            ((ISupportInitialize)_bs).BeginInit();
            _pnlMain.SuspendLayout();
            _pnlTrack.SuspendLayout();
            _pnlBO.SuspendLayout();
            SuspendLayout();

            // _btStart
            _btStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btStart.Location = new Point(624, 289);
            _btStart.Margin = new Padding(4, 4, 4, 4);
            _btStart.Name = "_btStart";
            _btStart.Size = new Size(100, 28);
            _btStart.TabIndex = 2;
            _btStart.Text = "Start";
            _btStart.UseVisualStyleBackColor = true;

            // _btCancel
            _btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btCancel.DialogResult = DialogResult.None;
            _btCancel.Location = new Point(732, 289);
            _btCancel.Margin = new Padding(4, 4, 4, 4);
            _btCancel.Name = "_btCancel";
            _btCancel.Size = new Size(100, 28);
            _btCancel.TabIndex = 3;
            _btCancel.Text = "Cancel";
            _btCancel.UseVisualStyleBackColor = true;

            // _bs
            _bs.DataSource = typeof(ViewModelTrack);

            // _cbTrack
            _cbTrack.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbTrack.FormattingEnabled = true;
            _cbTrack.Location = new Point(59, 0);
            _cbTrack.Margin = new Padding(4, 4, 4, 4);
            _cbTrack.Name = "_cbTrack";
            _cbTrack.Size = new Size(373, 24);
            _cbTrack.TabIndex = 4;

            // _lblTrack
            _lblTrack.AutoSize = true;
            _lblTrack.Location = new Point(4, 4);
            _lblTrack.Margin = new Padding(4, 0, 4, 0);
            _lblTrack.Name = "_lblTrack";
            _lblTrack.Size = new Size(42, 16);
            _lblTrack.TabIndex = 5;
            _lblTrack.Text = "Track";

            // _pnlMain
            _pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _pnlMain.Controls.Add(_tbLimit);
            _pnlMain.Controls.Add(_lblLimit);
            _pnlMain.Controls.Add(_lblTrack);
            _pnlMain.Controls.Add(_cbTrack);
            _pnlMain.Location = new Point(16, 15);
            _pnlMain.Margin = new Padding(4, 4, 4, 4);
            _pnlMain.Name = "_pnlMain";
            _pnlMain.Size = new Size(816, 263);
            _pnlMain.TabIndex = 6;

            // _tbLimit
            _tbLimit.Location = new Point(49, 231);
            _tbLimit.Margin = new Padding(4, 4, 4, 4);
            _tbLimit.Name = "_tbLimit";
            _tbLimit.Size = new Size(61, 22);
            _tbLimit.TabIndex = 12;
            _tbLimit.TextAlign = HorizontalAlignment.Right;

            // _lblLimit
            _lblLimit.AutoSize = true;
            _lblLimit.Location = new Point(4, 235);
            _lblLimit.Margin = new Padding(4, 0, 4, 0);
            _lblLimit.Name = "_lblLimit";
            _lblLimit.Size = new Size(34, 16);
            _lblLimit.TabIndex = 10;
            _lblLimit.Text = "Limit";

            // _lblInfo
            _lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _lblInfo.Location = new Point(16, 297);
            _lblInfo.Margin = new Padding(4, 0, 4, 0);
            _lblInfo.Name = "_lblInfo";
            _lblInfo.Size = new Size(600, 34);
            _lblInfo.TabIndex = 11;
            _lblInfo.Text = "_lblInfo";

            // _pnlTrack
            _pnlTrack.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _pnlTrack.Controls.Add(_cbItemSet);
            _pnlTrack.Controls.Add(_pnlBO);
            _pnlTrack.Controls.Add(_rbItemSet);
            _pnlTrack.Controls.Add(_rbBO);
            _pnlTrack.Location = new Point(16, 48);
            _pnlTrack.Margin = new Padding(4, 4, 4, 4);
            _pnlTrack.Name = "_pnlTrack";
            _pnlTrack.Size = new Size(816, 191);
            _pnlTrack.TabIndex = 13;

            // _cbItemSet
            _cbItemSet.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cbItemSet.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbItemSet.FormattingEnabled = true;
            _cbItemSet.Location = new Point(97, 149);
            _cbItemSet.Margin = new Padding(4, 4, 4, 4);
            _cbItemSet.Name = "_cbItemSet";
            _cbItemSet.Size = new Size(714, 24);
            _cbItemSet.TabIndex = 13;

            // _pnlBO
            _pnlBO.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _pnlBO.Controls.Add(_rbAny);
            _pnlBO.Controls.Add(_tbKey);
            _pnlBO.Controls.Add(_cbEvent);
            _pnlBO.Controls.Add(_cbBO);
            _pnlBO.Controls.Add(_rbEvent);
            _pnlBO.Controls.Add(_rbKey);
            _pnlBO.Location = new Point(147, 15);
            _pnlBO.Margin = new Padding(4, 4, 4, 4);
            _pnlBO.Name = "_pnlBO";
            _pnlBO.Size = new Size(666, 127);
            _pnlBO.TabIndex = 12;

            // _rbAny
            _rbAny.AutoSize = true;
            _rbAny.Location = new Point(4, 33);
            _rbAny.Margin = new Padding(4, 4, 4, 4);
            _rbAny.Name = "_rbAny";
            _rbAny.Size = new Size(51, 20);
            _rbAny.TabIndex = 11;
            _rbAny.TabStop = true;
            _rbAny.Text = "Any";
            _rbAny.UseVisualStyleBackColor = true;

            // _tbKey
            _tbKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _tbKey.Location = new Point(69, 64);
            _tbKey.Margin = new Padding(4, 4, 4, 4);
            _tbKey.Name = "_tbKey";
            _tbKey.Size = new Size(595, 22);
            _tbKey.TabIndex = 10;

            // _cbEvent
            _cbEvent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cbEvent.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbEvent.FormattingEnabled = true;
            _cbEvent.Location = new Point(83, 96);
            _cbEvent.Margin = new Padding(4, 4, 4, 4);
            _cbEvent.Name = "_cbEvent";
            _cbEvent.Size = new Size(582, 24);
            _cbEvent.TabIndex = 9;

            // _cbBO
            _cbBO.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbBO.FormattingEnabled = true;
            _cbBO.Location = new Point(0, 0);
            _cbBO.Margin = new Padding(4, 4, 4, 4);
            _cbBO.Name = "_cbBO";
            _cbBO.Size = new Size(351, 24);
            _cbBO.TabIndex = 7;

            // _rbEvent
            _rbEvent.AutoSize = true;
            _rbEvent.Location = new Point(4, 97);
            _rbEvent.Margin = new Padding(4, 4, 4, 4);
            _rbEvent.Name = "_rbEvent";
            _rbEvent.Size = new Size(62, 20);
            _rbEvent.TabIndex = 2;
            _rbEvent.TabStop = true;
            _rbEvent.Text = "Event";
            _rbEvent.UseVisualStyleBackColor = true;

            // _rbKey
            _rbKey.AutoSize = true;
            _rbKey.Location = new Point(4, 65);
            _rbKey.Margin = new Padding(4, 4, 4, 4);
            _rbKey.Name = "_rbKey";
            _rbKey.Size = new Size(51, 20);
            _rbKey.TabIndex = 1;
            _rbKey.TabStop = true;
            _rbKey.Text = "Key";
            _rbKey.UseVisualStyleBackColor = true;

            // _rbItemSet
            _rbItemSet.AutoSize = true;
            _rbItemSet.Location = new Point(4, 150);
            _rbItemSet.Margin = new Padding(4, 4, 4, 4);
            _rbItemSet.Name = "_rbItemSet";
            _rbItemSet.Size = new Size(76, 20);
            _rbItemSet.TabIndex = 11;
            _rbItemSet.TabStop = true;
            _rbItemSet.Text = "Item Set";
            _rbItemSet.UseVisualStyleBackColor = true;

            // _rbBO
            _rbBO.AutoSize = true;
            _rbBO.Location = new Point(4, 15);
            _rbBO.Margin = new Padding(4, 4, 4, 4);
            _rbBO.Name = "_rbBO";
            _rbBO.Size = new Size(125, 20);
            _rbBO.TabIndex = 10;
            _rbBO.TabStop = true;
            _rbBO.Text = "Business Object";
            _rbBO.UseVisualStyleBackColor = true;

            // LocalDebugDialog
            AcceptButton = _btStart;
            AutoScaleDimensions = new SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(848, 332);
            Controls.Add(_pnlTrack);
            Controls.Add(_lblInfo);
            Controls.Add(_pnlMain);
            Controls.Add(_btCancel);
            Controls.Add(_btStart);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 4, 4, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LocalDebugDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SelvaVex Local Debug";
            ((ISupportInitialize)_bs).EndInit();
            _pnlMain.ResumeLayout(false);
            _pnlMain.PerformLayout();
            _pnlTrack.ResumeLayout(false);
            _pnlTrack.PerformLayout();
            _pnlBO.ResumeLayout(false);
            _pnlBO.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Recursively copies src into dst, overwriting same-named files and creating missing
        /// subfolders; dst itself must already exist. Files already in dst that are not in src are
        /// kept.
        /// </summary>
        internal static void CopyFolder(string src, string dst)
        {
            foreach (var f in Directory.EnumerateFiles(src))
                File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), true);

            foreach (var d in Directory.GetDirectories(src))
            {
                var subfold = Path.Combine(dst, Path.GetFileName(d));
                if (!Directory.Exists(subfold)) Directory.CreateDirectory(subfold);
                CopyFolder(d, subfold);
            }
        }
    }
}
