namespace SelvaVex.Director.Client.Track.Common.Extensions
{
  partial class ExtensionDialog
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button _btOk;
    private System.Windows.Forms.Button _btCancel;
    private System.Windows.Forms.Panel _pnlHost;
    private System.Windows.Forms.TextBox _tbName;
    private System.Windows.Forms.Label _lblName;
    private System.Windows.Forms.ComboBox _cbExtension;
    private System.Windows.Forms.Label _lblExtension;
    private System.Windows.Forms.TableLayoutPanel _prmPanel;
    private System.Windows.Forms.ToolTip _tt;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label1;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this._btOk = new System.Windows.Forms.Button();
      this._btCancel = new System.Windows.Forms.Button();
      this._pnlHost = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this._prmPanel = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this._lblExtension = new System.Windows.Forms.Label();
      this._tbName = new System.Windows.Forms.TextBox();
      this._lblName = new System.Windows.Forms.Label();
      this._cbExtension = new System.Windows.Forms.ComboBox();
      this._tt = new System.Windows.Forms.ToolTip(this.components);
      this._pnlHost.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // _btOk
      // 
      this._btOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this._btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this._btOk.Location = new System.Drawing.Point(356, 210);
      this._btOk.Name = "_btOk";
      this._btOk.Size = new System.Drawing.Size(75, 23);
      this._btOk.TabIndex = 10000;
      this._btOk.Text = "Ok";
      this._btOk.UseVisualStyleBackColor = true;
      // 
      // _btCancel
      // 
      this._btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this._btCancel.Location = new System.Drawing.Point(437, 210);
      this._btCancel.Name = "_btCancel";
      this._btCancel.Size = new System.Drawing.Size(75, 23);
      this._btCancel.TabIndex = 10001;
      this._btCancel.Text = "Cancel";
      this._btCancel.UseVisualStyleBackColor = true;
      // 
      // _pnlHost
      // 
      this._pnlHost.Controls.Add(this.panel1);
      this._pnlHost.Controls.Add(this.label1);
      this._pnlHost.Controls.Add(this._lblExtension);
      this._pnlHost.Controls.Add(this._tbName);
      this._pnlHost.Controls.Add(this._lblName);
      this._pnlHost.Controls.Add(this._cbExtension);
      this._pnlHost.Controls.Add(this._btCancel);
      this._pnlHost.Controls.Add(this._btOk);
      this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
      this._pnlHost.Location = new System.Drawing.Point(0, 0);
      this._pnlHost.Margin = new System.Windows.Forms.Padding(1);
      this._pnlHost.Name = "_pnlHost";
      this._pnlHost.Size = new System.Drawing.Size(524, 245);
      this._pnlHost.TabIndex = 0;
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this._prmPanel);
      this.panel1.Location = new System.Drawing.Point(15, 55);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(500, 150);
      this.panel1.TabIndex = 10003;
      // 
      // _prmPanel
      // 
      this._prmPanel.AutoScroll = true;
      this._prmPanel.ColumnCount = 1;
      this._prmPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._prmPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._prmPanel.Location = new System.Drawing.Point(0, 0);
      this._prmPanel.Name = "_prmPanel";
      this._prmPanel.Padding = new System.Windows.Forms.Padding(3);
      this._prmPanel.RowCount = 1;
      this._prmPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._prmPanel.Size = new System.Drawing.Size(498, 148);
      this._prmPanel.TabIndex = 30;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 39);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(128, 15);
      this.label1.TabIndex = 10002;
      this.label1.Text = "Extension Parameters";
      // 
      // _lblExtension
      // 
      this._lblExtension.AutoSize = true;
      this._lblExtension.Location = new System.Drawing.Point(10, 13);
      this._lblExtension.Name = "_lblExtension";
      this._lblExtension.Size = new System.Drawing.Size(61, 15);
      this._lblExtension.TabIndex = 14;
      this._lblExtension.Text = "Extension";
      // 
      // _tbName
      // 
      this._tbName.Location = new System.Drawing.Point(331, 10);
      this._tbName.MaxLength = 50;
      this._tbName.Name = "_tbName";
      this._tbName.Size = new System.Drawing.Size(181, 20);
      this._tbName.TabIndex = 10;
      // 
      // _lblName
      // 
      this._lblName.AutoSize = true;
      this._lblName.Location = new System.Drawing.Point(256, 13);
      this._lblName.Name = "_lblName";
      this._lblName.Size = new System.Drawing.Size(80, 15);
      this._lblName.TabIndex = 11;
      this._lblName.Text = "Usage Name";
      // 
      // _cbExtension
      // 
      this._cbExtension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._cbExtension.FormattingEnabled = true;
      this._cbExtension.Location = new System.Drawing.Point(69, 10);
      this._cbExtension.Name = "_cbExtension";
      this._cbExtension.Size = new System.Drawing.Size(169, 21);
      this._cbExtension.TabIndex = 20;
      // 
      // ExtensionDialog
      // 
      this.AcceptButton = this._btOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this._btCancel;
      this.ClientSize = new System.Drawing.Size(524, 245);
      this.Controls.Add(this._pnlHost);
      this.MinimumSize = new System.Drawing.Size(200, 200);
      this.Name = "ExtensionDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Extension usage";
      this._pnlHost.ResumeLayout(false);
      this._pnlHost.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
