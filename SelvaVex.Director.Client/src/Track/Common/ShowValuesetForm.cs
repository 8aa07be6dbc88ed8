/*
 * Modal, read-only grid view of the first table in a DataSet, titled with a valueset name. Callers
 * construct the form with the name, then call ShowDialog(DataSet), which binds the table, shows
 * its row count and blocks until the form closes.
 */
using System.Data;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common
{
    /// <summary>
    ///     Displays the rows of a valueset
    /// </summary>
    internal class ShowValuesetForm : Form
    {
        /// <summary>
        ///     Construct
        /// </summary>
        /// <param name="name"></param>
        public ShowValuesetForm(string name)
        {
            InitializeComponent();
            Icon = Branding.NorretraGraphics.SelvaVex.Director.Icon;
            Text = $"Valueset: {name}";

            // The designer turns column generation off, so it is switched back on after
            // InitializeComponent. The grid then builds its columns from whatever table is bound.
            _dataGridViewContainer.AutoGenerateColumns = true;
        }

        /// <summary>
        ///     Invoke blocking UI
        /// </summary>
        /// <param name="ds"></param>
        public void ShowDialog(DataSet ds)
        {
            // Only the first table is shown; with no tables the grid stays unbound and the count
            // label says so.
            if (0 < ds.Tables.Count)
            {
                _bindingSourceContainer.DataSource = ds.Tables[0];
                _labelCount.Text = ds.Tables[0].Rows.Count.ToString();
            }
            else
            {
                _labelCount.Text = "No table returned";
            }

            // The parameterless base overload blocks until Close, which carries
            // DialogResult.Cancel; the result is not passed back to the caller.
            ShowDialog();
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Cleanup
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowValuesetForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this._dataGridViewContainer = new System.Windows.Forms.DataGridView();
            this._bindingSourceContainer = new System.Windows.Forms.BindingSource(this.components);
            this._labelCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._buttonClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bindingSourceContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._dataGridViewContainer);
            this.panel1.Controls.Add(this._labelCount);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this._buttonClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1787, 1123);
            this.panel1.TabIndex = 0;
            // 
            // _dataGridViewContainer
            // 
            this._dataGridViewContainer.AllowUserToAddRows = false;
            this._dataGridViewContainer.AllowUserToDeleteRows = false;
            this._dataGridViewContainer.AllowUserToResizeRows = false;
            this._dataGridViewContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dataGridViewContainer.AutoGenerateColumns = false;
            this._dataGridViewContainer.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dataGridViewContainer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dataGridViewContainer.DataSource = this._bindingSourceContainer;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.NullValue = "<null>";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dataGridViewContainer.DefaultCellStyle = dataGridViewCellStyle1;
            this._dataGridViewContainer.Location = new System.Drawing.Point(32, 28);
            this._dataGridViewContainer.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._dataGridViewContainer.Name = "_dataGridViewContainer";
            this._dataGridViewContainer.ReadOnly = true;
            this._dataGridViewContainer.RowHeadersVisible = false;
            this._dataGridViewContainer.Size = new System.Drawing.Size(1723, 982);
            this._dataGridViewContainer.TabIndex = 4;
            // 
            // _bindingSourceContainer
            // 
            this._bindingSourceContainer.AllowNew = false;
            // 
            // _labelCount
            // 
            this._labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._labelCount.AutoSize = true;
            this._labelCount.Location = new System.Drawing.Point(149, 1051);
            this._labelCount.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this._labelCount.Name = "_labelCount";
            this._labelCount.Size = new System.Drawing.Size(168, 32);
            this._labelCount.TabIndex = 7;
            this._labelCount.Text = "_labelCount";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 1051);
            this.label1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 32);
            this.label1.TabIndex = 6;
            this.label1.Text = "Count:";
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonClose.Location = new System.Drawing.Point(1555, 1039);
            this._buttonClose.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(200, 55);
            this._buttonClose.TabIndex = 5;
            this._buttonClose.Text = "Close";
            this._buttonClose.UseVisualStyleBackColor = true;
            // 
            // ShowDataContainerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1787, 1123);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowDataContainerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ShowDataContainerForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bindingSourceContainer)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Owns the binding source, so Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Panel
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        ///     Grid to show raw data
        /// </summary>
        private System.Windows.Forms.DataGridView _dataGridViewContainer;

        /// <summary>
        ///     Binding
        /// </summary>
        private System.Windows.Forms.BindingSource _bindingSourceContainer;

        /// <summary>
        ///     Row count
        /// </summary>
        private System.Windows.Forms.Label _labelCount;

        /// <summary>
        ///     Label
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        ///     Button to close form
        /// </summary>
        private System.Windows.Forms.Button _buttonClose;
    }
}
