/*
 * Follows one job run through two callbacks, one for its state and one for its log. While the job
 * runs, state is refreshed on demand. Once someone waits or subscribes to Finished, a single
 * long-running task also polls every 500 ms until the state is Faulted, Succeeded, Stopped or
 * Canceled, and then raises Finished. The log is rebuilt on every read while the job runs and kept
 * once it has ended. State refreshes share one lock, so a forced read and the poll don't query at
 * the same moment.
 */
using SelvaVex.Director.Client.Model.TrackProxy;

using SelvaVex.Extensions;

using System;


using System.Linq;

using System.Text;
using System.Threading.Tasks;




namespace SelvaVex.Director.Client.Model

{
    internal class JobInstance : IJobInstance

    {

        static readonly int _PollInterval = 500;

        internal JobInstance(Func<JobInstanceLogDataSet> getLog, Func<JobStateCode> getState)
        {
            _getLog = getLog;
            _getState = getState;
        }

        string _log;

        Func<JobInstanceLogDataSet> _getLog;

        Func<JobStateCode> _getState;

        object _createRoot = new object();
        object _refreshRoot = new object();
        Task _refreshTask;
        /// <summary>
        /// Unknown counts as running, so the first read or poll fetches the state.
        /// </summary>
        JobStateCode _state = JobStateCode.Unknown;
        /// <summary>
        /// MinValue lets the first refresh without force fetch at once.
        /// </summary>
        DateTime _nextRefresh = DateTime.MinValue;


        string IJobInstance.Log { get { return Log; } }

        JobStateCode IJobInstance.State { get { return State; } }

        void IJobInstance.Wait(bool throwOnFaulted) { Wait(throwOnFaulted); }

        /// <summary>
        /// Subscribing starts the poll task. Handlers run on the poll thread with the final state;
        /// one added after the task has finished runs at once with it.
        /// </summary>
        event Action<JobStateCode> IJobInstance.Finished
        {
            add
            {
                if (_refreshTask != null && _refreshTask.Status == TaskStatus.RanToCompletion) { value(_state); return; }
                _finished += value;
                _StartRefreshTask();
            }
            remove { _finished -= value; }
        }

        /// <summary>
        /// While the job runs, each read forces a fresh fetch and ignores the 500 ms spacing. After
        /// a terminal state it returns the cached value without calling out.
        /// </summary>
        internal JobStateCode State
        {
            get
            {
                // Monitor locks are reentrant, so the same lock taken again in _Refresh doesn't
                // block.
                lock (_refreshRoot)
                {
                    if (_IsRunning()) { _Refresh(true); }
                }
                return _state;
            }
        }

        internal string Log
        {
            get
            {

                if (_log == null || _IsRunning())
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (JobInstanceLogDataSet.JobInstanceLogRow row in _getLog().JobInstanceLog)
                    {
                        // Trailing CR and LF are stripped so AppendLine gives exactly one line
                        // break per row.
                        sb.AppendLine(row.Message.TrimEnd(new char[] { '\r', '\n' }));
                    }
                    _log = sb.ToString();
                }

                return _log;

            }
        }

        /// <summary>
        /// Blocks until the poll task ends. With throwOnFaulted set, a Faulted end throws
        /// MigJobFaultedException carrying the log.
        /// </summary>
        internal void Wait(bool throwOnFaulted)
        {
            _StartRefreshTask();
            _WaitOnTask(_refreshTask);
            if (throwOnFaulted && JobStateCode.Faulted == _state) { throw new MigJobFaultedException(Log); }

        }

        event Action<JobStateCode> _finished;



        private void _StartRefreshTask()
        {

            if (_refreshTask == null)
            {
                lock (_createRoot)
                {
                    // Checked again inside the lock so two callers racing here start only one
                    // task.
                    if (_refreshTask == null)
                    {
                        // LongRunning hints that the task should get its own thread, rather than
                        // holding a pool thread while it sleeps.
                        _refreshTask = Task.Factory.StartNew(() =>
                        {
                            while (_IsRunning())
                            {
                                System.Threading.Thread.Sleep(_PollInterval);
                                // Not forced, so if a State read fetched within the last 500 ms,
                                // this poll skips its fetch.
                                _Refresh(false);
                            }
                            if (_finished != null) { _finished(_state); }
                        }, System.Threading.Tasks.TaskCreationOptions.LongRunning);
                    }
                }
            }

        }

        private void _WaitOnTask(Task task)
        {
            // A failed poll, e.g. an unreachable track server, reaches the caller with its own
            // exception.
            try { task.GetAwaiter().GetResult(); }
            catch { System.Diagnostics.Debugger.Break(); throw; }
        }

        private void _Refresh(bool force = true)
        {
            lock (_refreshRoot)
            {

                // For example, after a fetch at 1.0 s, a poll at 1.2 s skips, and any poll after
                // 1.5 s fetches. Forced reads always fetch.
                if (force || DateTime.Now > _nextRefresh)
                {
                    _state = _getState();
                    _nextRefresh = DateTime.Now.AddMilliseconds(_PollInterval);
                }
            }
        }

        private bool _IsRunning()
        {
            switch (_state)
            {
                case JobStateCode.Faulted:
                case JobStateCode.Succeeded:
                case JobStateCode.Stopped:
                case JobStateCode.Canceled:
                    return false;
            }
            return true;
        }

    }



}
