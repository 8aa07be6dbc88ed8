namespace SelvaVex.Director.Client.Admin
{
	partial class TrackDialog
	{
		private System.ComponentModel.IContainer components = null;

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
			this._pnlHost = new System.Windows.Forms.Panel();
			this._lblArchiving = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this._lblError = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this._tbTrackID = new System.Windows.Forms.TextBox();
			this._btPaths = new System.Windows.Forms.Button();
			this._cbArchive = new System.Windows.Forms.CheckBox();
			this._btOk = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			this._gbStagingDb = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this._gbMigrationDb = new System.Windows.Forms.GroupBox();
			this._cbServer = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this._dbInfoStaging = new SelvaVex.Director.Client.Admin.DatabaseInfoControl();
			this._tbNumberOnServer = new SelvaVex.Director.Client.CustomControls.NumericTextBox();
			this._dbInfoMigration = new SelvaVex.Director.Client.Admin.DatabaseInfoControl();
			this._pnlHost.SuspendLayout();
			this._gbStagingDb.SuspendLayout();
			this._gbMigrationDb.SuspendLayout();
			this.SuspendLayout();
			// 
			// _pnlHost
			// 
			this._pnlHost.Controls.Add(this._lblArchiving);
			this._pnlHost.Controls.Add(this.label17);
			this._pnlHost.Controls.Add(this.label16);
			this._pnlHost.Controls.Add(this._lblError);
			this._pnlHost.Controls.Add(this.label11);
			this._pnlHost.Controls.Add(this._tbTrackID);
			this._pnlHost.Controls.Add(this._btPaths);
			this._pnlHost.Controls.Add(this._cbArchive);
			this._pnlHost.Controls.Add(this._btOk);
			this._pnlHost.Controls.Add(this._btCancel);
			this._pnlHost.Controls.Add(this._gbStagingDb);
			this._pnlHost.Controls.Add(this._tbNumberOnServer);
			this._pnlHost.Controls.Add(this.label4);
			this._pnlHost.Controls.Add(this._gbMigrationDb);
			this._pnlHost.Controls.Add(this._cbServer);
			this._pnlHost.Controls.Add(this.label1);
			this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlHost.Location = new System.Drawing.Point(0, 0);
			this._pnlHost.Margin = new System.Windows.Forms.Padding(2);
			this._pnlHost.Name = "_pnlHost";
			this._pnlHost.Size = new System.Drawing.Size(560, 404);
			this._pnlHost.TabIndex = 0;
			// 
			// _lblArchiving
			// 
			this._lblArchiving.AutoSize = true;
			this._lblArchiving.Location = new System.Drawing.Point(74, 69);
			this._lblArchiving.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblArchiving.Name = "_lblArchiving";
			this._lblArchiving.Size = new System.Drawing.Size(67, 13);
			this._lblArchiving.TabIndex = 54;
			this._lblArchiving.Text = "_lblArchiving";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.ForeColor = System.Drawing.Color.Red;
			this.label17.Location = new System.Drawing.Point(405, 43);
			this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(11, 13);
			this.label17.TabIndex = 52;
			this.label17.Text = "*";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.Color.Red;
			this.label16.Location = new System.Drawing.Point(280, 43);
			this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(11, 13);
			this.label16.TabIndex = 51;
			this.label16.Text = "*";
			// 
			// _lblError
			// 
			this._lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._lblError.AutoSize = true;
			this._lblError.ForeColor = System.Drawing.Color.Red;
			this._lblError.Location = new System.Drawing.Point(9, 379);
			this._lblError.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblError.Name = "_lblError";
			this._lblError.Size = new System.Drawing.Size(221, 13);
			this._lblError.TabIndex = 31;
			this._lblError.Text = "Track Number already exists on Track Server";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 8);
			this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(18, 13);
			this.label11.TabIndex = 47;
			this.label11.Text = "ID";
			// 
			// _tbTrackID
			// 
			this._tbTrackID.Location = new System.Drawing.Point(25, 6);
			this._tbTrackID.Margin = new System.Windows.Forms.Padding(2);
			this._tbTrackID.Name = "_tbTrackID";
			this._tbTrackID.ReadOnly = true;
			this._tbTrackID.Size = new System.Drawing.Size(212, 20);
			this._tbTrackID.TabIndex = 31;
			// 
			// _btPaths
			// 
			this._btPaths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btPaths.Location = new System.Drawing.Point(475, 37);
			this._btPaths.Margin = new System.Windows.Forms.Padding(2);
			this._btPaths.Name = "_btPaths";
			this._btPaths.Size = new System.Drawing.Size(75, 23);
			this._btPaths.TabIndex = 46;
			this._btPaths.Text = "Paths...";
			this._btPaths.UseVisualStyleBackColor = true;
			// 
			// _cbArchive
			// 
			this._cbArchive.AutoSize = true;
			this._cbArchive.Location = new System.Drawing.Point(11, 67);
			this._cbArchive.Margin = new System.Windows.Forms.Padding(2);
			this._cbArchive.Name = "_cbArchive";
			this._cbArchive.Size = new System.Drawing.Size(62, 17);
			this._cbArchive.TabIndex = 45;
			this._cbArchive.Text = "Archive";
			this._cbArchive.UseVisualStyleBackColor = true;
			// 
			// _btOk
			// 
			this._btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btOk.Location = new System.Drawing.Point(394, 374);
			this._btOk.Name = "_btOk";
			this._btOk.Size = new System.Drawing.Size(75, 23);
			this._btOk.TabIndex = 44;
			this._btOk.Text = "Ok";
			this._btOk.UseVisualStyleBackColor = true;
			// 
			// _btCancel
			// 
			this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.Location = new System.Drawing.Point(475, 374);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(75, 23);
			this._btCancel.TabIndex = 43;
			this._btCancel.Text = "Cancel";
			this._btCancel.UseVisualStyleBackColor = true;
			// 
			// _gbStagingDb
			// 
			this._gbStagingDb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._gbStagingDb.Controls.Add(this._dbInfoStaging);
			this._gbStagingDb.Location = new System.Drawing.Point(6, 236);
			this._gbStagingDb.Margin = new System.Windows.Forms.Padding(2);
			this._gbStagingDb.Name = "_gbStagingDb";
			this._gbStagingDb.Padding = new System.Windows.Forms.Padding(2);
			this._gbStagingDb.Size = new System.Drawing.Size(548, 132);
			this._gbStagingDb.TabIndex = 39;
			this._gbStagingDb.TabStop = false;
			this._gbStagingDb.Text = "Staging Database";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(292, 42);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 13);
			this.label4.TabIndex = 40;
			this.label4.Text = "Track Number";
			// 
			// _gbMigrationDb
			// 
			this._gbMigrationDb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._gbMigrationDb.Controls.Add(this._dbInfoMigration);
			this._gbMigrationDb.Location = new System.Drawing.Point(6, 93);
			this._gbMigrationDb.Margin = new System.Windows.Forms.Padding(2);
			this._gbMigrationDb.Name = "_gbMigrationDb";
			this._gbMigrationDb.Padding = new System.Windows.Forms.Padding(2);
			this._gbMigrationDb.Size = new System.Drawing.Size(548, 132);
			this._gbMigrationDb.TabIndex = 38;
			this._gbMigrationDb.TabStop = false;
			this._gbMigrationDb.Text = "Migration Database";
			// 
			// _cbServer
			// 
			this._cbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cbServer.FormattingEnabled = true;
			this._cbServer.Location = new System.Drawing.Point(99, 39);
			this._cbServer.Margin = new System.Windows.Forms.Padding(2);
			this._cbServer.Name = "_cbServer";
			this._cbServer.Size = new System.Drawing.Size(180, 21);
			this._cbServer.TabIndex = 37;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 42);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 13);
			this.label1.TabIndex = 36;
			this.label1.Text = "Execution Server";
			// 
			// _dbInfoStaging
			// 
			this._dbInfoStaging.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._dbInfoStaging.Location = new System.Drawing.Point(6, 21);
			this._dbInfoStaging.Name = "_dbInfoStaging";
			this._dbInfoStaging.Size = new System.Drawing.Size(536, 106);
			this._dbInfoStaging.TabIndex = 1;
			// 
			// _tbNumberOnServer
			// 
			this._tbNumberOnServer.Location = new System.Drawing.Point(369, 39);
			this._tbNumberOnServer.Margin = new System.Windows.Forms.Padding(2);
			this._tbNumberOnServer.Name = "_tbNumberOnServer";
			this._tbNumberOnServer.Size = new System.Drawing.Size(36, 20);
			this._tbNumberOnServer.TabIndex = 41;
			this._tbNumberOnServer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _dbInfoMigration
			// 
			this._dbInfoMigration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._dbInfoMigration.Location = new System.Drawing.Point(6, 21);
			this._dbInfoMigration.Name = "_dbInfoMigration";
			this._dbInfoMigration.Size = new System.Drawing.Size(538, 106);
			this._dbInfoMigration.TabIndex = 1;
			// 
			// TrackDialog
			// 
			this.AcceptButton = this._btOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(560, 404);
			this.Controls.Add(this._pnlHost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TrackDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Track";
			this._pnlHost.ResumeLayout(false);
			this._pnlHost.PerformLayout();
			this._gbStagingDb.ResumeLayout(false);
			this._gbMigrationDb.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel _pnlHost;
		private System.Windows.Forms.Button _btOk;
		private System.Windows.Forms.Button _btCancel;
		private System.Windows.Forms.GroupBox _gbStagingDb;
		private SelvaVex.Director.Client.CustomControls.NumericTextBox _tbNumberOnServer;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox _gbMigrationDb;
		private System.Windows.Forms.ComboBox _cbServer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox _cbArchive;
		private System.Windows.Forms.Button _btPaths;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox _tbTrackID;
		private System.Windows.Forms.Label _lblError;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Panel _pnlArchive;
		private System.Windows.Forms.Label _lblArchiving;
		private DatabaseInfoControl _dbInfoStaging;
		private DatabaseInfoControl _dbInfoMigration;
	}
}
