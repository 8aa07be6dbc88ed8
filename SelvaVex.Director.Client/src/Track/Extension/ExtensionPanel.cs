/*
 * Hosts an extension's own panel inside a track panel and acts as the context through which that
 * panel reaches the track. SetHostedPanel docks the extension panel and injects this object into
 * its non-public Context property. From then on, process-state and domain-access notifications are
 * forwarded to the hosted panel. Its requests for permission checks, jobs, class selection,
 * confirmation and the track profile are answered from the current Track and Domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Track.Common.ClassSelection;

namespace SelvaVex.Director.Client.Track.Extension
{
    internal class ExtensionPanel : TrackPanelBase, IExtensionPanelContext
    {
        /// <summary>
        /// Set by SetHostedPanel, which must run before RequiredPermission is read or any state or
        /// access change arrives, since those members use it without a null check.
        /// </summary>
        private ExtensionPanelBase _hostedPanel;
        // Taken as running until the first state arrives, so a track that is stopped when the
        // panel loads reports a stop.
        private bool _trackRunning = true;
        private Domain _domain;
        /// <summary>
        /// Built on first read of TrackProfile, so the track's user profile is fetched at that
        /// point and only once per panel.
        /// </summary>
        private readonly Lazy<ExtensionTrackProfile> _profile;
        private System.ComponentModel.IContainer components;

        public ExtensionPanel()
        {
            InitializeComponent();
            _profile = new Lazy<ExtensionTrackProfile>(() => new ExtensionTrackProfile(Track.UserProfile_Get()));
        }

        public override DirectorPermission RequiredPermission
        {
            get { return _hostedPanel.RequiredPermission.ToDirectorPermission(); }
        }

        public Guid TrackID
        {
            get { return Track.TrackID; }
        }

        public void SetHostedPanel(ExtensionPanelBase panel)
        {
            Controls.Add(panel);
            panel.Dock = DockStyle.Fill;

            _hostedPanel = panel;

            Type type = panel.GetType();
            // Walks up to ExtensionPanelBase itself so the non-public Context property is looked
            // up on that type; the loop ends because the parameter type guarantees this base is in
            // the chain.
            while (!type.Equals(typeof(ExtensionPanelBase)))
                type = type.BaseType;

            PropertyInfo contextProperty = type.GetProperty("Context", BindingFlags.Instance | BindingFlags.NonPublic);
            if (null == contextProperty)
                throw new ApplicationException(string.Format("Unable to find Context property on instance of class {0}", panel.GetType()));

            if (false == contextProperty.CanWrite)
                throw new ApplicationException(string.Format("Cannot set Context property on instance of class {0}", panel.GetType()));

            contextProperty.SetValue(panel, this, null);
        }

        protected override void ProcessStateChange(ProcessState newState)
        {
            // A stop is reported only for Idle arriving while the track is taken as running; every
            // other state reports a start and marks the track running.
            if (_trackRunning && newState == ProcessState.Idle)
            {
                _trackRunning = false;
                _hostedPanel.TrackStopped();
                return;
            }

            _trackRunning = true;
            _hostedPanel.TrackStarted();
        }

        protected override void DomainAccessChanged(Domain domain)
        {
            // The hosted panel gets no domain argument; CheckAccess on this context reads the base
            // Domain instead.
            _hostedPanel.UserRightsChanged();
        }


        public bool CheckAccess(Permission permission)
        {
            // With no domain available, every permission is denied.
            if (Domain == null)
                return false;

            return Domain.CheckAccess(permission.ToDirectorPermission());
        }

        public ExtensionJobBase Createjob(string extensionTask)
        {
            // The job is tied to this panel's current Track, and the task name becomes the
            // extension name sent on submit.
            return new ExtensionJob(Track, extensionTask);
        }

        public bool GetSubClassSelection(string title, out IEnumerable<MigExportEntityBase> selected)
        {
            // A null result from the form is taken as cancellation: the caller then gets an empty
            // sequence and false, so selected is never null.
            var list = ClassSelectionForm.Show(title, Track.GetExportEntityList());
            if (list == null)
            {
                selected = new List<MigExportEntityBase>().AsEnumerable();
                return false;
            }

            selected = list.AsEnumerable();
            return true;
        }

        public bool Ask(string question)
        {
            return Confirmation.Ask(question);
        }

        public ITrackProfile TrackProfile
        {
            get { return _profile.Value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionPanel";
            this.Size = new System.Drawing.Size(619, 397);
            this.ResumeLayout(false);
        }
    }
}
