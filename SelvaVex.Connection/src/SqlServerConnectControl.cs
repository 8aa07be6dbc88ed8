/*
 * Lets the user pick a SQL Server from saved connections, choose a database and Windows or
 * database authentication, and turns these fields into a SqlClient connection string. Changing the
 * server text loads the saved entry's mode, database list and credentials. While that runs,
 * _disableEvents keeps validation from firing on half-filled fields; otherwise every edit
 * recomputes Valid and raises ValidChanged when it flips. Execute runs a caller's action on the
 * connection string on a background thread and only stamps LastConnect of a server that is already
 * saved. Save is what creates or updates the store entry and records the last server.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using System.ComponentModel;
using System.Drawing;

namespace SelvaVex.Connection
{
    public class SqlServerConnectControl : UserControl
    {
        /// <summary>
        /// While true, _SetState and the text-change handlers do nothing; it is set around
        /// constructor work and programmatic field updates.
        /// </summary>
        private bool _disableEvents;
        /// <summary>
        /// Shared store of saved SQL Server connections, looked up by server name.
        /// </summary>
        private SqlServerConnectionStore _store;

        private IContainer components;
        private Label label1;
        private ComboBox _cbMasterServer;
        private Panel _pnlMain;
        private ComboBox _cbDatabase;
        private Label label2;
        private Panel _panelAuthentication;
        private TextBox _tbPassword;
        private Label label4;
        private TextBox _tbUser;
        private Label label3;
        private Label label5;
        private ComboBox _cbAuthentication;

        public SqlServerConnectControl()
        {
            InitializeComponent();

            _disableEvents = true;

            _tbPassword.UseSystemPasswordChar = true;

            _cbAuthentication.DisplayMember = "Display";
            _cbAuthentication.ValueMember = "Value";
            _cbAuthentication.DataSource =
                Enum.GetValues(typeof(SqlServerConnectionMode))
                    .Cast<SqlServerConnectionMode>()
                    .Select(m => new { Display = m.GetLabel(), Value = m })
                    .ToList();
            _cbAuthentication.SelectedIndex = -1;
            _cbAuthentication.SelectedValueChanged += _cbAuthentication_SelectedValueChanged;

            // Edits made while _disableEvents is set do not re-run validation.
            _tbUser.TextChanged += (sender, e) => { if (!_disableEvents) { _SetState(); } };
            _tbPassword.TextChanged += (sender, e) => { if (!_disableEvents) { _SetState(); } };

            _store = SqlServerConnectionStore.GetInstance();

            _cbMasterServer.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _cbMasterServer.AutoCompleteSource = AutoCompleteSource.ListItems;

            _cbMasterServer.Items.AddRange(
                _store.OrderByDescending(c => c.LastConnect).Select(c => c.MasterServer).ToArray());
            _cbMasterServer.TextChanged += _cbMasterServer_TextChanged;

            _cbDatabase.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _cbDatabase.AutoCompleteSource = AutoCompleteSource.ListItems;
            _cbDatabase.TextChanged += (sender, e) => { if (!_disableEvents) { _SetState(); } };

            // Setting the text runs _cbMasterServer_TextChanged, which itself sets _disableEvents
            // back to false, so in this path validation already runs during construction. With no
            // saved server, the first authentication mode is selected instead, which runs its
            // handler.
            if (!string.IsNullOrEmpty(_store.MasterServer))
            {
                _cbMasterServer.Text = _store.MasterServer;
            }
            else
            {
                _cbAuthentication.SelectedIndex = 0;
            }

            _disableEvents = false;

            Load += delegate { _SetState(); };
        }

        public event Action ValidChanged;

        public event Action<bool> ConnectionAttemptCompleted;

        /// <summary>
        /// Only _SetState assigns this, so it holds the result of the last validation.
        /// </summary>
        public bool Valid { get; private set; }

        /// <summary>
        /// Built from the current fields: Integrated Security is true only for Windows mode, and
        /// user and password are added only for Database mode. For example, server "srv" and
        /// database "Sales" in Windows mode give "Data Source=srv;Initial Catalog=Sales;Integrated
        /// Security=True". SelectedValue is cast to the enum, so a mode must be selected.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                var mode = (SqlServerConnectionMode)_cbAuthentication.SelectedValue;

                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder();
                builder.DataSource = _cbMasterServer.Text;
                builder.InitialCatalog = _cbDatabase.Text;
                builder.IntegratedSecurity = SqlServerConnectionMode.Windows == mode;
                if (SqlServerConnectionMode.Database == mode)
                {
                    builder.UserID = _tbUser.Text;
                    builder.Password = _tbPassword.Text;
                }

                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// Does nothing when the server text is empty. The control stays disabled while onConnect
        /// runs on a BackgroundWorker thread and is re-enabled before ConnectionAttemptCompleted
        /// reports the outcome.
        /// </summary>
        public void Execute(Action<string> onConnect)
        {
            var masterServer = _cbMasterServer.Text;
            if (!string.IsNullOrEmpty(masterServer))
            {
                // Read on the UI thread now, as the work runs on a pool thread.
                var connectionString = ConnectionString;

                Enabled = false;

                var worker = new BackgroundWorker();

                worker.DoWork +=
                    delegate(object sender, DoWorkEventArgs e)
                        {
                            onConnect.Invoke(connectionString);
                        };

                worker.RunWorkerCompleted +=
                    delegate(object sender, RunWorkerCompletedEventArgs e)
                        {
                            // On success, only a server that is already saved gets LastConnect
                            // stamped and the store saved; a new server is added by Save, not
                            // here.
                            if (null == e.Error)
                            {
                                var connection = _store[masterServer];
                                if (null != connection)
                                {
                                    connection.LastConnect = DateTime.Now;
                                    _store.Save();
                                }
                            }
                            else
                            {
                                ExceptionMessage.Display(e.Error);
                            }

                            Enabled = true;
                            if (null != ConnectionAttemptCompleted)
                            {
                                ConnectionAttemptCompleted(null == e.Error);
                            }
                        };

                worker.RunWorkerAsync();
            }
        }

        public void DisplayError(Exception error)
        {
            ExceptionMessage.Display(error);
        }

        /// <summary>
        /// Does nothing for empty server text. Otherwise it creates the entry if the server is new
        /// and stores database and mode. Credentials are kept only in Database mode and nulled
        /// otherwise. It then records the server as last used and persists the store.
        /// </summary>
        public void Save()
        {
            var masterServer = _cbMasterServer.Text;
            if (!string.IsNullOrEmpty(masterServer))
            {
                var connection = _store[masterServer] ?? _store.AddConnection(masterServer);
                connection.Database = _cbDatabase.Text;
                connection.Mode = (SqlServerConnectionMode)_cbAuthentication.SelectedValue;
                if (SqlServerConnectionMode.Database == connection.Mode)
                {
                    connection.User = _tbUser.Text;
                    connection.Password = _tbPassword.Text;
                }
                else
                {
                    connection.User = null;
                    connection.Password = null;
                }
                _store.MasterServer = masterServer;
                _store.Save();
            }
        }

        /// <summary>
        /// With validation suppressed, the database list and mode are replaced from the saved
        /// entry, or reset to Windows with no database for an unknown server.
        /// </summary>
        private void _cbMasterServer_TextChanged(object sender, EventArgs e)
        {
            _disableEvents = true;

            var masterServer = _cbMasterServer.Text;
            var connection = _store[masterServer];
            // Cleared first so a previous server's databases never stay in the list.
            _cbDatabase.Items.Clear();
            if (null == connection)
            {
                _cbAuthentication.SelectedValue = SqlServerConnectionMode.Windows;
                _cbDatabase.Text = string.Empty;
            }
            else
            {
                _cbAuthentication.SelectedValue = connection.Mode;
                _cbDatabase.Items.AddRange(connection.Databases.ToArray());
                _cbDatabase.Text = connection.Database;
            }

            _disableEvents = false;

            // Called directly because SelectedValueChanged fires only when the value changes, so
            // credentials refresh for the new server even when the mode is the same.
            _cbAuthentication_SelectedValueChanged(null, null);

            _SetState();
        }

        private void _cbAuthentication_SelectedValueChanged(object sender, EventArgs e)
        {
            var mode = (SqlServerConnectionMode)_cbAuthentication.SelectedValue;
            // The chosen mode is written into the saved entry for the current server as soon as it
            // changes, before Save is called.
            var connection = _store[_cbMasterServer.Text];
            if (null != connection)
            {
                connection.Mode = mode;
            }

            if (SqlServerConnectionMode.Windows == mode)
            {
                _panelAuthentication.Enabled = false;

                _tbUser.Text = WindowsIdentity.GetCurrent().Name;
                _tbPassword.Clear();
            }
            else
            {
                _panelAuthentication.Enabled = true;

                // Suppresses the text handlers while user and password are filled, so validation
                // runs once at the end instead of after each assignment.
                _disableEvents = true;

                if (null == connection)
                {
                    _tbUser.Clear();
                    _tbPassword.Clear();
                }
                else
                {
                    _tbUser.Text = connection.User;
                    _tbPassword.Text = connection.Password;

                    // Focus goes to the first empty field among user, password and database; when
                    // all three are filled, the database text is left unselected with the caret at
                    // its start.
                    if (string.IsNullOrEmpty(_tbUser.Text))
                    {
                        ActiveControl = _tbUser;
                    }
                    else if (string.IsNullOrEmpty(_tbPassword.Text))
                    {
                        ActiveControl = _tbPassword;
                    }
                    else if (string.IsNullOrEmpty(_cbDatabase.Text))
                    {
                        ActiveControl = _cbDatabase;
                    }
                    else
                    {
                        _cbDatabase.SelectionStart = _cbDatabase.SelectionLength = 0;
                    }
                }

                _disableEvents = false;
            }

            _SetState();
        }

        /// <summary>
        /// Also enables the main panel only when a server is named, so the database and
        /// authentication fields stay unusable until then. Validity needs a server and a database,
        /// plus user and password in Database mode. For example, "srv" with database "Sales" in
        /// Windows mode is valid; the same in Database mode with an empty password is not.
        /// </summary>
        private void _SetState()
        {
            if (_disableEvents) { return; }

            var masterServer = _cbMasterServer.Text;
            _pnlMain.Enabled = !string.IsNullOrEmpty(masterServer);

            var isValid = !string.IsNullOrEmpty(masterServer) && 0 < _cbDatabase.Text.Length;
            if (isValid)
            {
                var mode = (SqlServerConnectionMode)_cbAuthentication.SelectedValue;
                if (SqlServerConnectionMode.Database == mode)
                {
                    isValid = 0 < _tbUser.Text.Length && 0 < _tbPassword.Text.Length;
                }
            }
            if (isValid != Valid)
            {
                Valid = isValid;
                if (null != ValidChanged)
                {
                    ValidChanged();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && null != components)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; everything below the server row sits in _pnlMain, so _SetState can
        /// enable or disable it as one unit.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            _cbMasterServer = new ComboBox();
            _pnlMain = new Panel();
            _cbDatabase = new ComboBox();
            label2 = new Label();
            _panelAuthentication = new Panel();
            _tbPassword = new TextBox();
            label4 = new Label();
            _tbUser = new TextBox();
            label3 = new Label();
            label5 = new Label();
            _cbAuthentication = new ComboBox();
            _pnlMain.SuspendLayout();
            _panelAuthentication.SuspendLayout();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(38, 13);
            label1.TabIndex = 0;
            label1.Text = "Server";

            _cbMasterServer.FormattingEnabled = true;
            _cbMasterServer.Location = new Point(120, 12);
            _cbMasterServer.Name = "_cbMasterServer";
            _cbMasterServer.Size = new Size(214, 21);
            _cbMasterServer.TabIndex = 10;

            _pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _pnlMain.Controls.Add(_cbDatabase);
            _pnlMain.Controls.Add(label2);
            _pnlMain.Controls.Add(_panelAuthentication);
            _pnlMain.Controls.Add(label5);
            _pnlMain.Controls.Add(_cbAuthentication);
            _pnlMain.Location = new Point(0, 37);
            _pnlMain.Name = "_pnlMain";
            _pnlMain.Size = new Size(348, 109);
            _pnlMain.TabIndex = 11;

            _cbDatabase.FormattingEnabled = true;
            _cbDatabase.Location = new Point(120, 84);
            _cbDatabase.Name = "_cbDatabase";
            _cbDatabase.Size = new Size(214, 21);
            _cbDatabase.TabIndex = 78;

            label2.AutoSize = true;
            label2.Location = new Point(12, 87);
            label2.Name = "label2";
            label2.Size = new Size(53, 13);
            label2.TabIndex = 77;
            label2.Text = "Database";

            _panelAuthentication.Controls.Add(_tbPassword);
            _panelAuthentication.Controls.Add(label4);
            _panelAuthentication.Controls.Add(_tbUser);
            _panelAuthentication.Controls.Add(label3);
            _panelAuthentication.Location = new Point(12, 26);
            _panelAuthentication.Name = "_panelAuthentication";
            _panelAuthentication.Size = new Size(334, 53);
            _panelAuthentication.TabIndex = 76;

            _tbPassword.Location = new Point(108, 30);
            _tbPassword.Name = "_tbPassword";
            _tbPassword.Size = new Size(214, 20);
            _tbPassword.TabIndex = 70;

            label4.AutoSize = true;
            label4.Location = new Point(36, 33);
            label4.Name = "label4";
            label4.Size = new Size(53, 13);
            label4.TabIndex = 73;
            label4.Text = "Password";

            _tbUser.Location = new Point(108, 4);
            _tbUser.Name = "_tbUser";
            _tbUser.Size = new Size(214, 20);
            _tbUser.TabIndex = 60;

            label3.AutoSize = true;
            label3.Location = new Point(36, 7);
            label3.Name = "label3";
            label3.Size = new Size(29, 13);
            label3.TabIndex = 70;
            label3.Text = "User";

            label5.AutoSize = true;
            label5.Location = new Point(12, 5);
            label5.Name = "label5";
            label5.Size = new Size(75, 13);
            label5.TabIndex = 75;
            label5.Text = "Authentication";

            _cbAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbAuthentication.FormattingEnabled = true;
            _cbAuthentication.Location = new Point(120, 2);
            _cbAuthentication.Name = "_cbAuthentication";
            _cbAuthentication.Size = new Size(214, 21);
            _cbAuthentication.TabIndex = 74;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_pnlMain);
            Controls.Add(_cbMasterServer);
            Controls.Add(label1);
            Name = "SqlServerConnectControl";
            Size = new Size(348, 146);
            _pnlMain.ResumeLayout(false);
            _pnlMain.PerformLayout();
            _panelAuthentication.ResumeLayout(false);
            _panelAuthentication.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
