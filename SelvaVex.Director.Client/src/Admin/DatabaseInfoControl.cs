/*
 * Edits a database location: a server picked from a dropdown of id/name pairs, a database name,
 * and SQL connection options. Edits to any of the three raise Changed, and edits to the name also
 * raise DbNameChanged. Callers call Initialize with the server list and starting values. Its
 * handlers are attached only after those values are filled in, so the initial fill raises no
 * events. ServerList can later replace the dropdown with a list led by an entry keyed -1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Utilities.SqlOptions;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// this is a reusable control for managing database information
    /// </summary>
    public class DatabaseInfoControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Takes no arguments, so handlers read ServerId, DbName or CsFormat themselves.
        /// </summary>
        internal event Action Changed;
        /// <summary>
        /// Raised right after Changed, and only for database name edits.
        /// </summary>
        internal event Action DbNameChanged;

        public DatabaseInfoControl()
        {
            InitializeComponent();
        }

        internal System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, string>> ServerList
        {
            set
            {
                // Range(-1, 1) yields only -1, so the list starts with a single "(Execution
                // Server)" entry followed by the given pairs; the Key/value members set in
                // Initialize still apply.
                _cbServer.DataSource = Enumerable.Range(-1, 1).Select(i => new System.Collections.Generic.KeyValuePair<int, string>(i, "(Execution Server)"))
                    .Concat(value)
                    .ToList();
            }
        }

        internal int? ServerId
        {
            // Null when nothing is selected.
            get { return (int?)_cbServer.SelectedValue; }
            set { _cbServer.SelectedValue = value; }
        }
        internal string DbName
        {
            get { return _tbDbName.Text; }
            // Null is stored as an empty string, so the getter returns empty rather than null.
            set { _tbDbName.Text = value ?? string.Empty; }
        }
        internal string CsFormat
        {
            get { return _sqlOptions.CsFormat; }
            set { _sqlOptions.CsFormat = value; }
        }
        /// <summary>
        /// The default serverId of -1 picks the execution server entry only if the list holds key
        /// -1.
        /// </summary>
        public void Initialize(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, string>> serverList, int serverId = -1, string dbName = null, string csFormat = null)
        {
            _cbServer.ValueMember = "Key";
            _cbServer.DisplayMember = "value";
            _cbServer.DataSource = serverList.ToList();
            ServerId = serverId;
            DbName = dbName;
            CsFormat = csFormat;

            _cbServer.SelectedValueChanged += (sender, e) => { Changed?.Invoke(); };
            _sqlOptions.Changed += () => { Changed?.Invoke(); };
            _tbDbName.TextChanged += (sender, e) => { Changed?.Invoke(); DbNameChanged?.Invoke(); };
        }

        internal bool ValidateCsFormat()
        {
            return _sqlOptions.ValidateCsFormat();
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base class disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlHost = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this._sqlOptions = new SelvaVex.Utilities.SqlOptions.SqlOptionsControl();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this._cbServer = new System.Windows.Forms.ComboBox();
            this._tbDbName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._pnlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlHost
            // 
            this._pnlHost.Controls.Add(this.label6);
            this._pnlHost.Controls.Add(this._sqlOptions);
            this._pnlHost.Controls.Add(this.label14);
            this._pnlHost.Controls.Add(this.label13);
            this._pnlHost.Controls.Add(this._cbServer);
            this._pnlHost.Controls.Add(this._tbDbName);
            this._pnlHost.Controls.Add(this.label3);
            this._pnlHost.Controls.Add(this.label2);
            this._pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlHost.Location = new System.Drawing.Point(0, 0);
            this._pnlHost.Name = "_pnlHost";
            this._pnlHost.Size = new System.Drawing.Size(542, 111);
            this._pnlHost.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 27);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 13);
            this.label6.TabIndex = 51;
            this.label6.Text = "Connection options";
            // 
            // _sqlOptions
            // 
            this._sqlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._sqlOptions.CsFormat = "";
            this._sqlOptions.Location = new System.Drawing.Point(0, 45);
            this._sqlOptions.ManagedProperties.Add("Data Source");
            this._sqlOptions.ManagedProperties.Add("Initial Catalog");
            this._sqlOptions.ManagedProperties.Add("MultipleActiveResultSets");
            this._sqlOptions.ManagedProperties.Add("ConnectionString");
            this._sqlOptions.ManagedProperties.Add("Application Name");
            this._sqlOptions.Name = "_sqlOptions";
            this._sqlOptions.Size = new System.Drawing.Size(542, 66);
            this._sqlOptions.TabIndex = 50;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(531, 10);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 13);
            this.label14.TabIndex = 49;
            this.label14.Text = "*";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(177, 10);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(11, 13);
            this.label13.TabIndex = 48;
            this.label13.Text = "*";
            // 
            // _cbServer
            // 
            this._cbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbServer.FormattingEnabled = true;
            this._cbServer.Location = new System.Drawing.Point(40, 2);
            this._cbServer.Margin = new System.Windows.Forms.Padding(2);
            this._cbServer.Name = "_cbServer";
            this._cbServer.Size = new System.Drawing.Size(133, 21);
            this._cbServer.TabIndex = 10;
            // 
            // _tbDbName
            // 
            this._tbDbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbDbName.Location = new System.Drawing.Point(280, 3);
            this._tbDbName.Margin = new System.Windows.Forms.Padding(2);
            this._tbDbName.Name = "_tbDbName";
            this._tbDbName.Size = new System.Drawing.Size(251, 20);
            this._tbDbName.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-1, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 43;
            this.label3.Text = "Server";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(192, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 41;
            this.label2.Text = "Database Name";
            // 
            // DatabaseInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlHost);
            this.Name = "DatabaseInfoControl";
            this.Size = new System.Drawing.Size(542, 111);
            this._pnlHost.ResumeLayout(false);
            this._pnlHost.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _pnlHost;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox _cbServer;
        private System.Windows.Forms.TextBox _tbDbName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private SqlOptionsControl _sqlOptions;
        private System.Windows.Forms.Label label6;
    }
}
