namespace SelvaVex.Director.Client.Track
{
	partial class TrackForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._pnlHost = new System.Windows.Forms.Panel();
            this._tbPnl = new System.Windows.Forms.TableLayoutPanel();
            this._treeMenu = new SelvaVex.Director.Client.CustomControls.TreeMenu();
            this._mainPanel = new System.Windows.Forms.Panel();
            this._titleLabel = new System.Windows.Forms.Label();
            this._canvasPanel = new System.Windows.Forms.Panel();
            this._pnlHost.SuspendLayout();
            this._tbPnl.SuspendLayout();
            this._mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlHost
            // 
            this._pnlHost.Controls.Add(this._tbPnl);
            this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlHost.Location = new System.Drawing.Point(0, 0);
            this._pnlHost.Name = "_pnlHost";
            this._pnlHost.Size = new System.Drawing.Size(2174, 1129);
            this._pnlHost.TabIndex = 2;
            // 
            // _tbPnl
            // 
            this._tbPnl.ColumnCount = 2;
            this._tbPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this._tbPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tbPnl.Controls.Add(this._treeMenu, 0, 0);
            this._tbPnl.Controls.Add(this._mainPanel, 1, 0);
            this._tbPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tbPnl.Location = new System.Drawing.Point(0, 0);
            this._tbPnl.Name = "_tbPnl";
            this._tbPnl.RowCount = 1;
            this._tbPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tbPnl.Size = new System.Drawing.Size(2174, 1129);
            this._tbPnl.TabIndex = 2;
            // 
            // _treeMenu
            // 
            this._treeMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this._treeMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._treeMenu.Location = new System.Drawing.Point(6, 6);
            this._treeMenu.Margin = new System.Windows.Forms.Padding(6);
            this._treeMenu.Name = "_treeMenu";
            this._treeMenu.PathSeparator = " / ";
            this._treeMenu.ShowPlusMinus = false;
            this._treeMenu.ShowRootLines = false;
            this._treeMenu.Size = new System.Drawing.Size(238, 1117);
            this._treeMenu.TabIndex = 1;
            // 
            // _mainPanel
            // 
            this._mainPanel.BackColor = System.Drawing.Color.Transparent;
            this._mainPanel.Controls.Add(this._titleLabel);
            this._mainPanel.Controls.Add(this._canvasPanel);
            this._mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainPanel.Location = new System.Drawing.Point(256, 6);
            this._mainPanel.Margin = new System.Windows.Forms.Padding(6);
            this._mainPanel.Name = "_mainPanel";
            this._mainPanel.Size = new System.Drawing.Size(1912, 1117);
            this._mainPanel.TabIndex = 0;
            // 
            // _titleLabel
            // 
            this._titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._titleLabel.BackColor = System.Drawing.Color.Silver;
            this._titleLabel.Location = new System.Drawing.Point(6, 0);
            this._titleLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Padding = new System.Windows.Forms.Padding(6);
            this._titleLabel.Size = new System.Drawing.Size(1906, 42);
            this._titleLabel.TabIndex = 2;
            this._titleLabel.Text = "_titleLabel";
            this._titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _canvasPanel
            // 
            this._canvasPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._canvasPanel.Location = new System.Drawing.Point(0, 48);
            this._canvasPanel.Margin = new System.Windows.Forms.Padding(6);
            this._canvasPanel.Name = "_canvasPanel";
            this._canvasPanel.Size = new System.Drawing.Size(1912, 1071);
            this._canvasPanel.TabIndex = 0;
            // 
            // TrackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(2174, 1129);
            this.Controls.Add(this._pnlHost);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "TrackForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Track";
            this._pnlHost.ResumeLayout(false);
            this._tbPnl.ResumeLayout(false);
            this._mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.Panel _pnlHost;
        private System.Windows.Forms.TableLayoutPanel _tbPnl;
        private CustomControls.TreeMenu _treeMenu;
        private System.Windows.Forms.Panel _mainPanel;
        private System.Windows.Forms.Label _titleLabel;
        private System.Windows.Forms.Panel _canvasPanel;
	}
}
