/*
 * Holds the client's one shared view of the Director master: caches of projects, servers and
 * tracks keyed by id, the current user's permissions, and cached application credentials. A nested
 * pulse object refreshes this state on a timer. Each beat fetches the master pulse data set on a
 * background worker, and its completion merges rows into the caches and raises Pulse. About every
 * 30 seconds a beat also starts a permission fetch, which raises AccessChanged when the set
 * changes. Connect stops the pulse, bumps a connection counter and empties all state, so
 * StartPulse must follow it. Results of fetches begun before that bump are thrown away.
 */
using SelvaVex.Connection;

using SelvaVex.Director.Client.Model.CommonProxy;

using SelvaVex.Director.Client.Model.FileTransferProxy;

using SelvaVex.Director.Client.Model.MasterProxy;

using SelvaVex.Extensions;

using SelvaVex.Utilities;

using SimpleImpersonation;

using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Linq;

using System.Net;

using System.Reflection;



namespace SelvaVex.Director.Client.Model

{

    /// <summary>
    /// Singleton built on first access to Instance, and the pulse timer starts at that moment.
    /// </summary>
    public class Domain

    {

        /// <summary>
        /// Lazy in its default mode builds the Domain only once, even when several threads ask for
        /// it at the same time.
        /// </summary>
        private static readonly Lazy<Domain> _instance;

        public static readonly string Version;



        private readonly PrivatePulse _privatePulse;

        /// <summary>
        /// The permission completion swaps in a whole new dictionary each time; the existing one is
        /// not changed in place.
        /// </summary>
        private Dictionary<DirectorPermission, bool> _permissions;

        /// <summary>
        /// Dash-joined numeric values of the last accepted permissions, for example "3-7-12". It is
        /// compared as a plain string, so it depends on the order in which the service lists them.
        /// </summary>
        private string _lastPermissionHash;

        private NetworkCredential _applicationCredentials;

        /// <summary>
        /// Generation counter raised by each Connect. Background fetches capture it when they start
        /// and drop their results if it has changed by the time they complete.
        /// </summary>
        private int _connects;



        static Domain()

        {



            Version = Assembly.GetExecutingAssembly().GetFileVersion();

            _instance = new Lazy<Domain>(() => new Domain());



        }



        /// <summary>
        /// The timer inside PrivatePulse is already running when this returns, so a first beat can
        /// arrive before any Connect.
        /// </summary>
        private Domain()

        {

            ProxyFactory = new ProxyFactory(this);

            Master = new Master(this);

            Projects = new Dictionary<Guid, Project>();

            Servers = new Dictionary<int, Server>();

            Tracks = new Dictionary<Guid, Track>();

            _privatePulse = new PrivatePulse(this);

            _privatePulse.Beat += new Action<PrivatePulseEventArgs>(_privatePulse_Beat);

            _privatePulse.PermissionBeat += new Action(_privatePulse_PermissionBeat);



        }



        public static Domain Instance

        {

            get

            {

                return _instance.Value;

            }

        }



        public Master Master { get; private set; }

        /// <summary>
        /// The pulse changes this dictionary in place, so anyone holding it sees additions and
        /// removals.
        /// </summary>
        public Dictionary<Guid, Project> Projects { get; private set; }

        public Dictionary<Int32, Server> Servers { get; private set; }

        public Dictionary<Guid, Track> Tracks { get; private set; }

        public bool ServerDescriptionInTrackWindow { get; private set; }



        public string MasterServerName { get; private set; }



        /// <summary>
        /// Credentials are fetched once per connection and cached for later calls. Each call does a
        /// new interactive logon, and disposing the result ends the impersonation.
        /// </summary>
        public IDisposable GetApplicationUserImpersonation()

        {

            if (_applicationCredentials == null)

            {

                _applicationCredentials = ProxyFactory.GetPortalAuthenticationService().GetAppCredentials();

            }

            return Impersonation.LogonUser(_applicationCredentials.Domain, _applicationCredentials.UserName, _applicationCredentials.Password, SimpleImpersonation.LogonType.Interactive);

        }



        /// <summary>
        /// Until the first permission refresh of a connection succeeds, everything is denied, even
        /// Everyone. Only key presence counts; the bool value is never read.
        /// </summary>
        public bool CheckAccess(DirectorPermission permission)

        {

            if (_permissions == null) { return false; }

            if (permission == DirectorPermission.Everyone) { return true; }

            return _permissions.ContainsKey(permission);

        }



        /// <summary>
        /// A null connection still clears every cache, but leaves the proxy factory and
        /// MasterServerName as they were.
        /// </summary>
        public void Connect(IRemoteConnection cn)

        {

            // The timer is stopped before state is cleared, and beats resume only through
            // StartPulse.
            _privatePulse.Stop();

            // Fetches still in flight belong to the old connection: their completions see the
            // count change and drop their results.
            _connects++;

            _permissions = null;

            _lastPermissionHash = null;

            // The next impersonation fetches credentials again, through the new connection.
            _applicationCredentials = null;

            Projects.Clear();

            Tracks.Clear();

            Servers.Clear();

            if (cn != null)

            {

                MasterServerName = cn.MasterServer;

                ProxyFactory.Connect(cn);



            }



        }



        /// <summary>
        /// Runs a beat at once instead of waiting for the timer. That beat enables the timer again
        /// when its fetch completes for the current connection.
        /// </summary>
        public void StartPulse()

        {

            _privatePulse.Start();

        }



        /// <summary>
        /// Each call builds its own FileTransfer, so busy state is not shared between callers.
        /// </summary>
        public FileTransfer GetFileTransfer()

        {

            return new FileTransfer(this.ProxyFactory.GetFileTransferProxyInstance());

        }







        public event EventHandler<DomainPulseEventArgs> Pulse;

        public event EventHandler AccessChanged;



        /// <summary>
        /// Returns a new Master on every call, separate from the Master property; the pulse fetch
        /// calls this from a background thread.
        /// </summary>
        internal Master GetMaster()

        {

            return new Master(this);

        }



        internal ProxyFactory ProxyFactory { get; private set; }



        /// <summary>
        /// Fetches permissions off the calling thread and applies them in the completion, which
        /// runs on the context the beat ran on.
        /// </summary>
        private void _privatePulse_PermissionBeat()

        {



            // Captured before the fetch so the completion can tell whether Connect ran in the
            // meantime.
            int connects = _connects;

            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>

            {

                PortalAuthenticationService proxy = this.ProxyFactory.GetPortalAuthenticationService();

                // With no proxy the result stays null, and the completion ignores it.
                if (proxy != null)

                {

                    // Each permission becomes a key with the value true. If the service lists a
                    // permission twice, ToDictionary throws, and that arrives in the completion as
                    // e.Error.
                    e.Result = proxy.GetPermissions().ToDictionary(p => p, p => true);

                }

            };



            worker.RunWorkerCompleted += (sender, e) =>

            {

                if (e.Error == null)

                {



                    var newPermissions = e.Result as Dictionary<DirectorPermission, bool>;

                    if (newPermissions != null && connects == _connects)

                    {

                        // For example, keys 3, 7 and 12 give "3-7-12". The same set listed in
                        // another order gives a different string and counts as a change.
                        string hash = string.Join("-", newPermissions.Keys.Select(p => ((int)p).ToString()));

                        if (!string.Equals(_lastPermissionHash, hash))

                        {

                            _permissions = newPermissions;

                            _lastPermissionHash = hash;

                            // Raised only when the set differs from the last accepted one. This
                            // includes the first success after Connect, because Connect reset the
                            // hash to null.
                            AccessChanged?.Invoke(this, EventArgs.Empty);

                        }

                    }

                }

                else

                {

                    // A failed fetch is logged and the current permissions are kept until the next
                    // check; thrown here on the UI context it would end the client.
                    MigLog.WriteError(e.Error, false, "Error in Director permission check");

                }



            };



            worker.RunWorkerAsync();



        }



        /// <summary>
        /// On success, merges the data set into the three caches: rows update existing objects
        /// through SetRow, new ids get new objects, and cached ids missing from the data set are
        /// removed. On failure the caches stay as they are and only Pulse is raised, with the
        /// reason.
        /// </summary>
        private void _privatePulse_Beat(PrivatePulseEventArgs e)

        {

            // Stays null on failure, so subscribers then get no minimum version.
            string minClientVersion = null;

            if (e.Succes)

            {

                MasterPulseDataSet pulseData = e.PulseDataSet;

                // A missing parameter row or a null value counts as "True". Any value other than
                // "true", in any letter case, gives false.
                ServerDescriptionInTrackWindow = string.Equals("True", pulseData.MasterParameterTable.FindByParameterName("ServerDescriptionInTrackWindow")?.ParameterValue ?? "True", StringComparison.OrdinalIgnoreCase);

                // Reads the first Version row, so the data set must carry at least one.
                minClientVersion = pulseData.Version[0].MinimumClientVersion;



                foreach (var row in pulseData.ProjectTable)

                {

                    Project project;

                    if (Projects.TryGetValue(row.ProjectID, out project))

                    {

                        project.SetRow(row);

                    }

                    else

                    {

                        Projects.Add(row.ProjectID, new Project(this, row));

                    }



                }

                //Remove projects that no longer exist.



                List<Guid> removedProjectIds = new List<Guid>();

                // Ids are collected first because removing entries from a Dictionary while
                // enumerating its Keys throws.
                foreach (var id in Projects.Keys)

                {

                    if (pulseData.ProjectTable.FindByProjectID(id) == null)

                    {

                        removedProjectIds.Add(id);

                    }

                }

                foreach (var id in removedProjectIds)

                {

                    Projects.Remove(id);

                }





                foreach (var row in pulseData.ServerTable)

                {

                    Server svr;

                    if (Servers.TryGetValue(row.ServerId, out svr))

                    {

                        svr.SetRow(row);


                    }

                    else

                    {

                        Servers.Add(row.ServerId, new Server(this, row));

                    }

                }

                //Remove servers that no longer exist.

                List<Int32> removedServerIds = new List<Int32>();

                foreach (var id in Servers.Keys)

                {

                    if (pulseData.ServerTable.FindByServerId(id) == null)

                    {

                        removedServerIds.Add(id);

                    }

                }

                foreach (var id in removedServerIds)

                {

                    Servers.Remove(id);

                }



                // Projects and servers must be handled before tracks.



                foreach (var row in pulseData.TrackTable)

                {

                    Track track;

                    if (Tracks.TryGetValue(row.TrackID, out track))

                    {

                        track.SetRow(row);

                    }

                    else

                    {

                        // A new track is also added to the Tracks of its server and its project,
                        // so all three stay in step.
                        Tracks.Add(row.TrackID, track = new Track(this, row));

                        track.Server.Tracks.Add(row.TrackID, track);

                        track.Project.Tracks.Add(row.TrackID, track);

                    }

                }



                //Remove tracks that no longer exist.



                List<Guid> removedTrackIds = new List<Guid>();

                foreach (var id in Tracks.Keys)

                {

                    if (pulseData.TrackTable.FindByTrackID(id) == null)

                    {

                        removedTrackIds.Add(id);

                    }

                }



                foreach (var id in removedTrackIds)

                {

                    Track track;

                    if (Tracks.TryGetValue(id, out track))

                    {

                        // Unlinking from the server and project is best effort. Any exception is
                        // swallowed so the track still leaves the main cache.
                        try

                        {

                            if (track.Server.Tracks.ContainsKey(id)) { track.Server.Tracks.Remove(id); }

                            if (track.Project.Tracks.ContainsKey(id)) { track.Project.Tracks.Remove(id); }



                        }

                        catch



                        { }



                        Tracks.Remove(id);

                    }



                }



            }



            // Raised for success and failure alike, after the caches are updated.
            Pulse?.Invoke(this, new DomainPulseEventArgs(e.Succes, e.Reason, e.PulseInterval, minClientVersion));







        }



        /// <summary>
        /// Source of timed beats. The timer fires on a thread-pool thread, so each tick is posted
        /// to the captured context. Each beat disables the timer and the completion of its fetch
        /// enables it again, so timer ticks don't pile up while a fetch runs.
        /// </summary>
        private class PrivatePulse

        {

            public event Action<PrivatePulseEventArgs> Beat;



            public event Action PermissionBeat;



            /// <summary>
            /// Seconds between permission fetches. The check happens only when a beat runs, so the
            /// real gap is this long plus up to one pulse interval.
            /// </summary>
            const int _permissionCheckInterval = 30;



            /// <summary>
            /// Captures the SynchronizationContext that is current when Domain is first built;
            /// timer beats are posted there.
            /// </summary>
            private readonly AsyncOperation _async;

            private readonly System.Timers.Timer _timer;

            private readonly Domain _domain;

            private DateTime _nextPermissionCheck;

            /// <summary>
            /// Message of the last pulse error that was logged. The same message is not logged
            /// again until a different one comes in between.
            /// </summary>
            private string _lastExceptionMsg;



            public PrivatePulse(Domain domain)

            {

                _async = AsyncOperationManager.CreateOperation(null);

                _nextPermissionCheck = DateTime.Now; //Do immediate check.

                _domain = domain;

                // Interval in milliseconds, taken from settings. It is replaced by the master's
                // PulseInterval whenever a fetch carries a value that parses.
                _timer = new System.Timers.Timer(Properties.Settings.Default.InitialPulse);

                _timer.Elapsed += (sender, e) =>
                    {
                        // A beat still queued when Stop ran is dropped.
                        _async.Post(p => { if (_timer.Enabled) { _Beat(); } }, null);
                    };



                // Enabled here, so ticks begin as soon as the Domain exists.
                _timer.Enabled = true;

            }



            public void Start()

            {

                _Beat();

            }



            public void Stop()

            {

                _timer.Enabled = false;

                _nextPermissionCheck = DateTime.Now; //Check at once on the next start.

            }



            private void _timer_Tick(object sender, EventArgs e)

            {



                _Beat();



            }



            /// <summary>
            /// Disables the timer first so no tick fires while this fetch runs.
            /// </summary>
            private void _Beat()

            {

                _timer.Enabled = false;



                // The check time was set to "now" in the constructor and in Stop, so the first
                // beat after either one passes this test.
                if (DateTime.Now > _nextPermissionCheck)

                {

                    _nextPermissionCheck = DateTime.Now.AddSeconds(_permissionCheckInterval);

                    PermissionBeat?.Invoke();

                }



                // Captured so the completion can tell whether a Connect happened during the fetch.
                int connects = _domain._connects;

                BackgroundWorker worker = new BackgroundWorker();



                worker.DoWork += (sender, e) =>
                    {
                        // Runs on a worker thread. Any exception here reaches the completion as
                        // e.Error.
                        MasterPulseDataSet ds = _domain.GetMaster().GetMasterPulse();
                        MasterPulseDataSet.MasterParameterTableRow intervalRow = ds.MasterParameterTable.FindByParameterName("PulseInterval");

                        // The value is used as milliseconds, so "15000" gives a 15-second pulse. A
                        // missing or non-numeric value keeps the current interval. A value of 0 or
                        // less makes System.Timers.Timer throw, and the beat then fails.
                        if (intervalRow != null) { int iv; if (int.TryParse(intervalRow.ParameterValue, out iv)) { _timer.Interval = iv; } }

                        e.Result = ds;



                    };



                worker.RunWorkerCompleted += (sender, e) =>
                            {
                                // A Connect since the fetch began stopped the pulse and emptied the
                                // caches; the old connection's result is dropped and the timer
                                // stays as Connect left it.
                                if (connects != _domain._connects) { return; }

                                if (e.Error == null)
                                {
                                    var result = e.Result as MasterPulseDataSet;
                                    if (result != null)
                                    {
                                        // Passes on the interval that this fetch may have just
                                        // set.
                                        Beat(new PrivatePulseEventArgs(_domain, result, (int)_timer.Interval));
                                    }
                                }
                                else
                                {
                                    // Logged only when the message differs from the previous
                                    // error, so a master that stays down is logged once. Pulse
                                    // subscribers still get every failure.
                                    if (!string.Equals(e.Error.Message, _lastExceptionMsg))
                                    {
                                        _lastExceptionMsg = e.Error.Message;
                                        MigLog.WriteError(e.Error, false, "Error in Director Master pulse");
                                    }
                                    string msg = e.Error.Report(false);
                                    Beat(new PrivatePulseEventArgs(msg, (int)_timer.Interval));
                                }

                                // Re-enabling restarts the countdown, so the interval runs from
                                // the end of one fetch to the start of the next. A Connect during
                                // Beat leaves the timer stopped.
                                if (connects == _domain._connects) { _timer.Enabled = true; }
                            };



                worker.RunWorkerAsync();



            }



        }



        /// <summary>
        /// Describes either a failure, with a reason, or a success, with the data set. PulseDataSet
        /// is null on failure and Reason is null on success.
        /// </summary>
        private class PrivatePulseEventArgs : EventArgs

        {

            public PrivatePulseEventArgs(string reason, int interval)

            {

                Succes = false;

                Reason = reason;

                PulseInterval = interval;



            }



            public PrivatePulseEventArgs(Domain domain, MasterPulseDataSet ds, int interval)

            {

                Succes = true;

                PulseDataSet = ds;

                PulseInterval = interval;

            }



            internal bool Succes { get; private set; }

            internal string Reason { get; private set; }

            internal int PulseInterval { get; private set; }

            internal MasterPulseDataSet PulseDataSet { get; private set; }

        }



    }



}
