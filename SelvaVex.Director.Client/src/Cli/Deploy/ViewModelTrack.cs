/*
 * Holds one grid row for a track: its id and label, its current process state, the user's restart
 * and setup choices, and the deployment job state and message. Setters raise PropertyChanged for
 * the bound grid. TrackState raises it under TrackStateImg, the property the image column binds
 * to.
 */
using SelvaVex.Director.Client.Annotations;
using SelvaVex.Director.Client.Model.MasterProxy;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using SelvaVex.Director.Client.Properties;

namespace SelvaVex.Director.Client.Cli.Deploy {
    public class ViewModelTrack : INotifyPropertyChanged {
        private bool _restart;
        private bool _runSetup;
        private ProcessState _trackState;
        /// <summary>
        /// Each row starts UnExecuted with an empty message until the dialog updates it.
        /// </summary>
        private JobStateCode _jobState = SelvaVex.Director.JobStateCode.UnExecuted;
        private string _message = String.Empty;

        public ViewModelTrack( DeployDataSet.TrackRow row ) {
            TrackID = row.TrackID;
            _trackState = row.TrackState;
            Label = row.TrackLabel;
            // Computed once from the initial state. Later TrackState changes do not alter it.
            RestartLabel = ProcessState.Running==TrackState ? "Restart" : "Start";
        }

        public Guid TrackID { get; }

        public string Label { get; }

        public ProcessState TrackState {
            get => _trackState;
            set {
                if (value == _trackState) return;
                _trackState = value;
                OnPropertyChanged(nameof(TrackStateImg));
            }
        }

        /// <summary>
        /// Stopped, Running and Error each map to their own image; any other state shows None.
        /// </summary>
        public Image TrackStateImg {
            get {
                switch (_trackState) {
                    case ProcessState.Stopped: return Resources.Pending_low;
                    case ProcessState.Running: return Resources.Completed_low;
                    case ProcessState.Error: return Resources.Faulted_low;
                    default: return Resources.None;
                }
            }
        }


        public string RestartLabel { get; }

        public bool Restart {
            get => _restart;
            set {
                if (value == _restart)
                    return;

                _restart = value;

                // Clearing Restart also clears RunSetup and notifies it, so setup is never left
                // ticked for a track that will not be restarted. Restart starts false, so a track
                // is restarted only if the user ticks it.
                if (!_restart && _runSetup) {
                    _runSetup = false;
                    OnPropertyChanged(nameof(RunSetup));
                }
            }
        }

        public string SetupLabel => "Run setup";

        public bool RunSetup {
            get => _runSetup;
            set {
                _runSetup = value;
            }
        }

        public JobStateCode JobState {
            get => _jobState;
            set {
                if (value == _jobState) return;
                _jobState = value;
                OnPropertyChanged(nameof(JobState));
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                // string.Equals also handles null on either side, so assigning null to an empty
                // message is treated as a change.
                if (string.Equals(value, _message))
                    return;

                _message = value;
                OnPropertyChanged();
            }
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
