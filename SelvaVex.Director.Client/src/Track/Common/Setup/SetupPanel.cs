/*
 * Setup tab of a track. On Load it fills a radio-button list with one group per setup area, and
 * preset buttons check fixed combinations in it. Submit opens a ConfirmationDialog whose callback
 * turns each non-Skip choice into a job: the Director database job goes first and is waited on,
 * and the other areas follow only after it. ProcessStateChange enables the groups and presets,
 * while _SetState alone enables Submit. After every Submit the list returns to each group's first
 * option.
 */
using System;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model;
using WinForms = System.Windows.Forms;
using System.Linq;
using CheckBox = System.Windows.Forms.CheckBox;
using SelvaVex.Director.Setup;
using SelvaVex.Director.JobParameters;
using System.Drawing;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.CustomControls.EnumRadioButton;

namespace SelvaVex.Director.Client.Track.Common.Setup
{
    using Setup = SelvaVex.Director.JobParameters.Setup;

    /// <summary>
    /// Panel where the operator picks setup steps, one option group per step, and submits them as
    /// jobs after a confirmation dialog.
    /// </summary>
    internal class SetupPanel : TrackPanelBase
    {
        private TrackUserProfile _profile;
        private System.ComponentModel.IContainer components;
        private GroupBox _grpDefaults;
        private Button _btClear;
        private Button _btResetTrack;
        private Button _btNewData;
        private Button _btResetIteration;
        private EnumRadioButtonList _enmList;
        private Button _btGo;

        public SetupPanel()
        {
            // InitializeComponent must run first, because the handlers below attach to the
            // controls it creates.
            this.InitializeComponent();

            // Submit stays disabled until some group has an option past its first one; _SetState
            // keeps it that way on every change.
            _btGo.Enabled = false;
            // Every ValueChanged from the list re-evaluates Submit.
            _enmList.ValueChanged += (value) =>
            {
                _SetState();
            };

            // Only attaches handlers and queues the Load work; the groups themselves do not exist
            // until the panel loads.
            _SetupOptions();
        }

        protected override void ProcessStateChange(ProcessState newState)
        {
            // Only the option groups and preset buttons follow the process state; Submit is left
            // to _SetState.
            bool enabled = newState.IsResponsive(true);

            // All groups follow the same flag, so a state that is not responsive freezes every
            // choice at once, hidden groups included.
            foreach (var value in _enmList.Values)
            {
                value.Enabled = enabled;
            }
            _btResetTrack.Enabled = enabled;
            _btResetIteration.Enabled = enabled;
            _btNewData.Enabled = enabled;
        }

        private void _btGo_Click(object sender, EventArgs e)
        {
            // Groups still on their first option (index 0) are left out of the list shown for
            // confirmation. The query is lazy and runs when the dialog enumerates it.
            var selections = _enmList.Values.Where((enm) =>
            {
                // For example, with Audit on its second option and every other group on its first,
                // the dialog lists a single pair: the Audit label and that option's label.
                return 0 < enm.ValueIdx;
            })
            .Select((enm) =>
            {
                return Tuple.Create(enm.Label, enm.ValueLabel);
            });

            // Codes are read before the dialog opens, so the submit callback uses these values and
            // not whatever the list shows later.
            var directorCode = _enmList.GetValue<DirectorDbCode>();
            var exportCode = _enmList.GetValue<ExportDbCode>();
            var importCode = _enmList.GetValue<SetupCode>();
            var environmentCode = _enmList.GetValue<EnvironmentCode>();
            var sourceFilesCode = _enmList.GetValue<SourceFilesCode>();
            var auditcCode = _enmList.GetValue<AuditCode>();
            var rejectProcessingCode = _enmList.GetValue<RejectProcessingCode>();
            var runtrackingCode = _enmList.GetValue<RuntrackingCode>();

            // The dialog receives the selections and the Director, Source Engine, Portal and
            // Target Engine codes; the other codes are used only inside the callback.
            using (ConfirmationDialog dialog = new ConfirmationDialog(this.Track, selections, directorCode, exportCode, runtrackingCode, importCode))
            {
                // Jobs are sent only through the submitter handed to this callback, never from
                // this method directly.
                dialog.ShowDialog((submitter) =>
                {
                    // The Director database job must finish before anything else is submitted. The
                    // remaining jobs are submitted in this order only when it finished or was
                    // skipped.
                    _GoDirectorDb(submitter, directorCode, environmentCode, () =>
                    {
                        // None of these follow-ups is waited on. The export and portal jobs read
                        // dialog.Export and dialog.Runtracking as they stand when the callback
                        // runs.
                        _GoExportDb(submitter, exportCode, dialog.Export);
                        _GoEnvironment(submitter, environmentCode, directorCode);
                        _GoSourceFiles(submitter, sourceFilesCode);
                        _GoSetup("Target", submitter, importCode);
                        _GoAudit(submitter, auditcCode);
                        _GoRejectProcessing(submitter, rejectProcessingCode);
                        _GoTracking(submitter, runtrackingCode, dialog.Runtracking);
                    }
                    );
                }
                );
            }
            // Runs whatever the dialog result, so the selections are reset after every Submit.
            _btClear.PerformClick();
        }

        private void _GoDirectorDb(ISubmitter submitter, DirectorDbCode code, EnvironmentCode environmentCode, Action onOk)
        {
            // With no Director step, the follow-up jobs go ahead right away.
            if (DirectorDbCode.Skip == code)
            {
                onOk();
                return;
            }

            // Setup_JobClear is called only when a Director job will be submitted, and before it.
            Track.Setup_JobClear();

            var setup = new Setup()
            {
                Action = "Director"
            };

            var director = setup.Director;
            director.DirectorDb = code;
            // The Director job also carries the Initialize choice, even when that choice is Skip.
            director.EnvironmentCode = environmentCode;

            // The job is captioned with the setup header, as are all jobs here except the Target
            // Engine and index jobs.
            var job = submitter.SubmitJob(setup, setup.Header);
            // Blocks here until the job ends. Any state other than Finished drops every follow-up
            // job without notice.
            job.Wait(false);
            if (JobStateCode.Finished == job.State)
            {
                onOk();
            }
        }

        /// <summary>
        /// Every _Go method below follows one pattern: Skip submits nothing; any other code builds
        /// a Setup with one Action name, fills that action's section and submits without waiting.
        /// </summary>
        private void _GoAudit(ISubmitter submitter, AuditCode code)
        {
            if (AuditCode.Skip != code)
            {
                var action = new Setup() { Action = "Audit" };

                action.Audit.Audit = code;

                submitter.SubmitJob(action, action.Header);
            }
        }

        private void _GoExportDb(ISubmitter submitter, ExportDbCode code, ExportPreviewControl export)
        {
            if (ExportDbCode.Skip != code)
            {
                var action = new Setup() { Action = "Source" };

                action.Export.ExportDb = code;

                submitter.SubmitJob(action, action.Header);
            }
        }

        private void _GoSetup(string engine, ISubmitter submitter, SetupCode code)
        {
            if (SetupCode.Skip != code)
            {
                var action = new Setup() { Action = "Setup" };

                var setupPrm = action.SetupPrm;
                setupPrm.SetupCode = code;
                setupPrm.Engine = engine;

                // The engine name, not the header, is the job caption.
                submitter.SubmitJob(action, engine);
            }
        }

        private void _GoIndexes(ISubmitter submitter, IndexCode code)
        {
            if (IndexCode.Skip != code)
            {
                // Uses an Index parameter object instead of a Setup, so it has no Action name or
                // header, and the caption is chosen below.
                var action = new Index();
                action.IndexCode = code;
                // Drop gets its own caption; every other non-Skip code is captioned as query
                // invalidation.
                var caption = IndexCode.Drop == code
                    ? "Drop unused indexes"
                    : "Invalidate queries"
                    ;

                submitter.SubmitJob(action, caption);
            }
        }

        private void _GoEnvironment(ISubmitter submitter, EnvironmentCode code, DirectorDbCode directorDb)
        {
            if (EnvironmentCode.Skip != code)
            {
                var setup = new Setup() { Action = "Initializer" };

                var environment = setup.Environment;
                environment.Environment = code;
                // The environment job gets the Director choice made in the same submission.
                environment.DirectorDb = directorDb;

                submitter.SubmitJob(setup, setup.Header);
            }
        }

        private void _GoRejectProcessing(ISubmitter submitter, RejectProcessingCode code)
        {
            if (RejectProcessingCode.Skip != code)
            {
                var action = new Setup() { Action = "Reject" };

                action.Reject.Reject = code;

                submitter.SubmitJob(action, action.Header);
            }
        }

        private void _GoTracking(ISubmitter submitter, RuntrackingCode code, RuntrackingControl runtracking)
        {
            if (RuntrackingCode.Skip != code)
            {
                var setup = new Setup() { Action = "Portal" };
                // Only the entities picked in the confirmation dialog are sent. The code itself
                // just decides whether the job runs.
                setup.Runtracking.SetEntities(runtracking.Entities);
                submitter.SubmitJob(setup, setup.Header);
            }
        }

        private void _GoSourceFiles(ISubmitter submitter, SourceFilesCode code)
        {
            if (SourceFilesCode.Skip != code)
            {
                var setup = new Setup() { Action = "SourceFiles" };
                setup.SourceFiles.SourceFiles = code;
                submitter.SubmitJob(setup, setup.Header);
            }
        }

        private void _SetupOptions()
        {
            // Created here and passed into the Portal group, so it appears with that group rather
            // than among the presets.
            var btBaseline = new Button()
            {
                Text = "Baselines...",
                AutoSize = true
            };
            btBaseline.Click += (sender, e) =>
            {
                // The manager works on the panel's current track and is disposed when it closes.
                using (BaselineManager form = new BaselineManager(this.Track))
                {
                    form.ShowDialog();
                }
            };

            // The groups are built on Load because the Target Engine and Initialize groups depend
            // on Track.Project, which is read only when the panel loads.
            this.Load += (sender, e) =>
            {
                // Engine-mode projects hide Target Engine and Initialize, but the hidden groups
                // stay in the list. GetValue still reads them on Submit, and the presets still
                // check SetupCode.Load in the hidden Target Engine group, so that Load job is
                // submitted.
                var engineMode = Track.Project.ProjectMode == ProjectMode.Engine;

                _enmList.Fill
                (
                    new EnumRadioButtonPanel<DirectorDbCode>("Director"),
                    new EnumRadioButtonPanel<ExportDbCode>("Source Engine"),
                    new EnumRadioButtonPanel<SetupCode>("Target Engine")
                    {
                        Visible = !engineMode
                    },
                    new EnumRadioButtonPanel<EnvironmentCode>("Initialize")
                    {
                        Visible = !engineMode
                    },
                    new EnumRadioButtonPanel<SourceFilesCode>("Source files"),
                    new EnumRadioButtonPanel<AuditCode>("Audit"),
                    new EnumRadioButtonPanel<RejectProcessingCode>("Rejects"),
                    new EnumRadioButtonPanel<RuntrackingCode>("Portal", btBaseline)
                );
            };

            _btClear.Click += (sender, e) =>
            {
                // Every group, hidden or not, goes back to index 0, which _SetState reads as
                // nothing to submit.
                _enmList.CheckFirst();
            };

            // The presets only set Director, Source Engine, Initialize, Source files and Target
            // Engine. Audit, Rejects and Portal keep their current choice.
            _btResetIteration.Click += (sender, e) =>
            {
                _enmList.Get<DirectorDbCode>().Check(DirectorDbCode.Load);
                _enmList.Get<ExportDbCode>().Check(ExportDbCode.Load);
                _enmList.Get<EnvironmentCode>().Check(EnvironmentCode.Skip);
                _enmList.Get<SourceFilesCode>().Check(SourceFilesCode.Skip);
                _enmList.Get<SetupCode>().Check(SetupCode.Load);
            };

            // Director is not Skip after this preset, so a Submit then waits on the Director Setup
            // job before the Source Engine, Source files and Target jobs go out.
            _btNewData.Click += (sender, e) =>
            {
                _enmList.Get<DirectorDbCode>().Check(DirectorDbCode.Setup);
                _enmList.Get<ExportDbCode>().Check(ExportDbCode.Setup);
                _enmList.Get<EnvironmentCode>().Check(EnvironmentCode.Skip);
                _enmList.Get<SourceFilesCode>().Check(SourceFilesCode.Reset);
                _enmList.Get<SetupCode>().Check(SetupCode.Load);
            };

            // Traced through Submit: the Director Drop job runs first, and only if it ends
            // Finished do Source Engine Drop, Initialize Drop, Source files Drop and Target Load
            // follow, in that order.
            _btResetTrack.Click += (sender, e) =>
            {
                _enmList.Get<DirectorDbCode>().Check(DirectorDbCode.Drop);
                _enmList.Get<ExportDbCode>().Check(ExportDbCode.Drop);
                _enmList.Get<EnvironmentCode>().Check(EnvironmentCode.Drop);
                _enmList.Get<SourceFilesCode>().Check(SourceFilesCode.Drop);
                _enmList.Get<SetupCode>().Check(SetupCode.Load);
            };

            _btGo.Click += _btGo_Click;
        }

        private void _FileNameChanged(object sender, EventArgs e)
        {
            _SetState();
        }

        private void _SetState()
        {
            // MaxValueIdx > 0 means at least one group is past its first option.
            _btGo.Enabled = _enmList.MaxValueIdx > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the preset group and Submit sit along the bottom edge, anchored
        /// bottom-left, while the option list fills the rest and grows with the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this._grpDefaults = new System.Windows.Forms.GroupBox();
            this._btClear = new System.Windows.Forms.Button();
            this._btResetTrack = new System.Windows.Forms.Button();
            this._btNewData = new System.Windows.Forms.Button();
            this._btResetIteration = new System.Windows.Forms.Button();
            this._enmList = new SelvaVex.Director.Client.CustomControls.EnumRadioButton.EnumRadioButtonList();
            this._btGo = new System.Windows.Forms.Button();
            this._grpDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grpDefaults
            // 
            this._grpDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._grpDefaults.Controls.Add(this._btClear);
            this._grpDefaults.Controls.Add(this._btResetTrack);
            this._grpDefaults.Controls.Add(this._btNewData);
            this._grpDefaults.Controls.Add(this._btResetIteration);
            this._grpDefaults.Location = new System.Drawing.Point(3, 503);
            this._grpDefaults.Name = "_grpDefaults";
            this._grpDefaults.Size = new System.Drawing.Size(420, 48);
            this._grpDefaults.TabIndex = 4;
            this._grpDefaults.TabStop = false;
            this._grpDefaults.Text = "Set defaults";
            // 
            // _btClear
            // 
            this._btClear.Location = new System.Drawing.Point(312, 19);
            this._btClear.Name = "_btClear";
            this._btClear.Size = new System.Drawing.Size(96, 23);
            this._btClear.TabIndex = 3;
            this._btClear.Text = "Clear";
            this._btClear.UseVisualStyleBackColor = true;
            // 
            // _btResetTrack
            // 
            this._btResetTrack.Location = new System.Drawing.Point(210, 19);
            this._btResetTrack.Name = "_btResetTrack";
            this._btResetTrack.Size = new System.Drawing.Size(96, 23);
            this._btResetTrack.TabIndex = 2;
            this._btResetTrack.Text = "Reset track";
            this._btResetTrack.UseVisualStyleBackColor = true;
            // 
            // _btNewData
            // 
            this._btNewData.Location = new System.Drawing.Point(108, 19);
            this._btNewData.Name = "_btNewData";
            this._btNewData.Size = new System.Drawing.Size(96, 23);
            this._btNewData.TabIndex = 1;
            this._btNewData.Text = "New data";
            this._btNewData.UseVisualStyleBackColor = true;
            // 
            // _btResetIteration
            // 
            this._btResetIteration.Location = new System.Drawing.Point(6, 19);
            this._btResetIteration.Name = "_btResetIteration";
            this._btResetIteration.Size = new System.Drawing.Size(96, 23);
            this._btResetIteration.TabIndex = 0;
            this._btResetIteration.Text = "Reset iteration";
            this._btResetIteration.UseVisualStyleBackColor = true;
            // 
            // _enmList
            // 
            this._enmList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._enmList.Location = new System.Drawing.Point(3, 3);
            this._enmList.Name = "_enmList";
            this._enmList.Size = new System.Drawing.Size(964, 494);
            this._enmList.TabIndex = 3;
            // 
            // _btGo
            // 
            this._btGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btGo.BackColor = System.Drawing.SystemColors.Control;
            this._btGo.Location = new System.Drawing.Point(429, 522);
            this._btGo.Name = "_btGo";
            this._btGo.Size = new System.Drawing.Size(75, 23);
            this._btGo.TabIndex = 5;
            this._btGo.Text = "Submit...";
            this._btGo.UseVisualStyleBackColor = false;
            // 
            // SetupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grpDefaults);
            this.Controls.Add(this._enmList);
            this.Controls.Add(this._btGo);
            this.Name = "SetupPanel";
            this.Size = new System.Drawing.Size(970, 554);
            this._grpDefaults.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
