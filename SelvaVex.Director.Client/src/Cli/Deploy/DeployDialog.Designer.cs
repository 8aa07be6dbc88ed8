using SelvaVex.Director.Client.CustomControls;

namespace SelvaVex.Director.Client.Cli.Deploy
{
    partial class DeployDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this._btDeploy = new System.Windows.Forms.Button();
            this._btCancel = new System.Windows.Forms.Button();
            this._dgvTrack = new System.Windows.Forms.DataGridView();
            this._bs = new System.Windows.Forms.BindingSource( this.components );
            this._lblDeployment = new System.Windows.Forms.Label();
            this._lblInfo = new System.Windows.Forms.Label();
            this._lblClosing = new System.Windows.Forms.Label();
            this._columnTrackState = new System.Windows.Forms.DataGridViewImageColumn();
            this._columnLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnSpacer1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnRestartLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnRestart = new DgvCheckBoxColumn();
            this._columnSetupLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnRunSetup = new DgvCheckBoxColumn();
            this._columnJobStateNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnSpacer2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnJobStateImg = new System.Windows.Forms.DataGridViewImageColumn();
            this._columnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize) (this._dgvTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this._bs)).BeginInit();
            this.SuspendLayout();
            // 
            // _btDeploy
            // 
            this._btDeploy.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btDeploy.Location = new System.Drawing.Point( 604, 102 );
            this._btDeploy.Name = "_btDeploy";
            this._btDeploy.Size = new System.Drawing.Size( 75, 23 );
            this._btDeploy.TabIndex = 2;
            this._btDeploy.Text = "Deploy";
            this._btDeploy.UseVisualStyleBackColor = true;
            // 
            // _btCancel
            // 
            this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btCancel.Location = new System.Drawing.Point( 685, 102 );
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size( 75, 23 );
            this._btCancel.TabIndex = 3;
            this._btCancel.Text = "Cancel";
            this._btCancel.UseVisualStyleBackColor = true;
            // 
            // _dgvTrack
            // 
            this._dgvTrack.AllowUserToAddRows = false;
            this._dgvTrack.AllowUserToDeleteRows = false;
            this._dgvTrack.AllowUserToResizeColumns = false;
            this._dgvTrack.AllowUserToResizeRows = false;
            this._dgvTrack.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvTrack.AutoGenerateColumns = false;
            this._dgvTrack.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvTrack.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this._dgvTrack.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this._dgvTrack.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvTrack.ColumnHeadersVisible = false;
            this._dgvTrack.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this._columnTrackState,
            this._columnLabel,
            this._columnSpacer1,
            this._columnRestartLabel,
            this._columnRestart,
            this._columnSetupLabel,
            this._columnRunSetup,
            this._columnJobStateNum,
            this._columnSpacer2,
            this._columnJobStateImg,
            this._columnMessage} );
            this._dgvTrack.DataSource = this._bs;
            this._dgvTrack.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvTrack.EnableHeadersVisualStyles = false;
            this._dgvTrack.GridColor = System.Drawing.SystemColors.Control;
            this._dgvTrack.Location = new System.Drawing.Point( 12, 25 );
            this._dgvTrack.Name = "_dgvTrack";
            this._dgvTrack.RowHeadersVisible = false;
            this._dgvTrack.RowHeadersWidth = 51;
            this._dgvTrack.RowTemplate.Height = 24;
            this._dgvTrack.Size = new System.Drawing.Size( 748, 71 );
            this._dgvTrack.TabIndex = 1;
            // 
            // _bs
            // 
            this._bs.DataSource = typeof( SelvaVex.Director.Client.Cli.Deploy.ViewModelTrack );
            // 
            // _lblDeployment
            // 
            this._lblDeployment.AutoSize = true;
            this._lblDeployment.Location = new System.Drawing.Point( 9, 9 );
            this._lblDeployment.Name = "_lblDeployment";
            this._lblDeployment.Size = new System.Drawing.Size( 86, 13 );
            this._lblDeployment.TabIndex = 5;
            this._lblDeployment.Text = "After deployment";
            // 
            // _lblInfo
            // 
            this._lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblInfo.Location = new System.Drawing.Point( 9, 107 );
            this._lblInfo.Name = "_lblInfo";
            this._lblInfo.Size = new System.Drawing.Size( 589, 30 );
            this._lblInfo.TabIndex = 6;
            this._lblInfo.Text = "_lblInfo";
            // 
            // _lblClosing
            // 
            this._lblClosing.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._lblClosing.AutoSize = true;
            this._lblClosing.Location = new System.Drawing.Point( 689, 107 );
            this._lblClosing.Name = "_lblClosing";
            this._lblClosing.Size = new System.Drawing.Size( 61, 13 );
            this._lblClosing.TabIndex = 7;
            this._lblClosing.Text = "Closing in 5";
            // 
            // _columnTrackState
            // 
            this._columnTrackState.DataPropertyName = "TrackStateImg";
            this._columnTrackState.HeaderText = "TrackState";
            this._columnTrackState.MinimumWidth = 6;
            this._columnTrackState.Name = "_columnTrackState";
            this._columnTrackState.ReadOnly = true;
            this._columnTrackState.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._columnTrackState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this._columnTrackState.Width = 16;
            // 
            // _columnLabel
            // 
            this._columnLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnLabel.DataPropertyName = "Label";
            this._columnLabel.HeaderText = "Label";
            this._columnLabel.MinimumWidth = 6;
            this._columnLabel.Name = "_columnLabel";
            this._columnLabel.ReadOnly = true;
            this._columnLabel.Width = 6;
            // 
            // _columnSpacer1
            // 
            this._columnSpacer1.HeaderText = "Spacer1";
            this._columnSpacer1.MinimumWidth = 6;
            this._columnSpacer1.Name = "_columnSpacer1";
            this._columnSpacer1.ReadOnly = true;
            this._columnSpacer1.Width = 10;
            // 
            // _columnRestartLabel
            // 
            this._columnRestartLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnRestartLabel.DataPropertyName = "RestartLabel";
            this._columnRestartLabel.HeaderText = "RestartLabel";
            this._columnRestartLabel.MinimumWidth = 6;
            this._columnRestartLabel.Name = "_columnRestartLabel";
            this._columnRestartLabel.ReadOnly = true;
            this._columnRestartLabel.Width = 6;
            // 
            // _columnRestart
            // 
            this._columnRestart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnRestart.DataPropertyName = "Restart";
            this._columnRestart.HeaderText = "Restart";
            this._columnRestart.MinimumWidth = 6;
            this._columnRestart.Name = "_columnRestart";
            this._columnRestart.Width = 6;
            // 
            // _columnSetupLabel
            // 
            this._columnSetupLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnSetupLabel.DataPropertyName = "SetupLabel";
            this._columnSetupLabel.HeaderText = "SetupLabel";
            this._columnSetupLabel.MinimumWidth = 6;
            this._columnSetupLabel.Name = "_columnSetupLabel";
            this._columnSetupLabel.ReadOnly = true;
            this._columnSetupLabel.Width = 6;
            // 
            // _columnRunSetup
            // 
            this._columnRunSetup.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnRunSetup.DataPropertyName = "RunSetup";
            this._columnRunSetup.HeaderText = "Setup";
            this._columnRunSetup.MinimumWidth = 6;
            this._columnRunSetup.Name = "_columnRunSetup";
            this._columnRunSetup.Width = 6;
            // 
            // _columnJobStateNum
            // 
            this._columnJobStateNum.DataPropertyName = "JobState";
            this._columnJobStateNum.HeaderText = "JobState";
            this._columnJobStateNum.MinimumWidth = 6;
            this._columnJobStateNum.Name = "_columnJobStateNum";
            this._columnJobStateNum.ReadOnly = true;
            this._columnJobStateNum.Visible = false;
            this._columnJobStateNum.Width = 125;
            // 
            // _columnSpacer2
            // 
            this._columnSpacer2.HeaderText = "Spacer2";
            this._columnSpacer2.MinimumWidth = 6;
            this._columnSpacer2.Name = "_columnSpacer2";
            this._columnSpacer2.ReadOnly = true;
            this._columnSpacer2.Width = 10;
            // 
            // _columnJobStateImg
            // 
            this._columnJobStateImg.HeaderText = "JobState";
            this._columnJobStateImg.Image = global::SelvaVex.Director.Client.Properties.Resources.None;
            this._columnJobStateImg.MinimumWidth = 6;
            this._columnJobStateImg.Name = "_columnJobStateImg";
            this._columnJobStateImg.ReadOnly = true;
            this._columnJobStateImg.Width = 20;
            // 
            // _columnMessage
            // 
            this._columnMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnMessage.DataPropertyName = "Message";
            this._columnMessage.HeaderText = "Message";
            this._columnMessage.MinimumWidth = 6;
            this._columnMessage.Name = "_columnMessage";
            this._columnMessage.ReadOnly = true;
            // 
            // DeployDialog
            // 
            this.AcceptButton = this._btDeploy;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 772, 137 );
            this.Controls.Add( this._lblClosing );
            this.Controls.Add( this._lblInfo );
            this.Controls.Add( this._lblDeployment );
            this.Controls.Add( this._dgvTrack );
            this.Controls.Add( this._btCancel );
            this.Controls.Add( this._btDeploy );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 788, 176 );
            this.Name = "DeployDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SelvaVex Deploy";
            ((System.ComponentModel.ISupportInitialize) (this._dgvTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this._bs)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _btDeploy;
        private System.Windows.Forms.Button _btCancel;
        private System.Windows.Forms.DataGridView _dgvTrack;
        private System.Windows.Forms.BindingSource _bs;
        private System.Windows.Forms.Label _lblDeployment;
        private System.Windows.Forms.Label _lblInfo;
        private System.Windows.Forms.Label _lblClosing;
        private System.Windows.Forms.DataGridViewImageColumn _columnTrackState;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSpacer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnRestartLabel;
        private DgvCheckBoxColumn _columnRestart;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSetupLabel;
        private DgvCheckBoxColumn _columnRunSetup;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnJobStateNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnSpacer2;
        private System.Windows.Forms.DataGridViewImageColumn _columnJobStateImg;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnMessage;
    }
}
