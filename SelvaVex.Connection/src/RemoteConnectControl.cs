/*
 * Lets the user pick a remote server from saved connections, set SSL, certificate and
 * authentication options, and then run a connect action supplied by the caller on a background
 * thread. Each change to the server text looks the name up in the shared RemoteConnectionStore.
 * The other fields are then filled from the saved entry, or from defaults when there is none.
 * Every edit recomputes Valid and raises ValidChanged when it flips. Execute copies the fields
 * into a connection object and keeps the control disabled while the action runs; on success it
 * stamps, stores and saves that connection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace SelvaVex.Connection
{
    public class RemoteConnectControl : UserControl
    {
        /// <summary>
        /// True only while the constructor runs, so _SetState returns early then; the initial fill
        /// from the store raises no ValidChanged, and the first real check happens on Load.
        /// </summary>
        private readonly bool _initializing;
        /// <summary>
        /// Shared store of saved connections, used for the server list, for lookups by server name
        /// and for saving after a successful connect.
        /// </summary>
        private readonly RemoteConnectionStore _store;

        private IContainer components;
        private Label label1;
        private ComboBox _cbMasterServer;
        private ComboBox _cbAuthentication;
        private Label label5;
        private Panel _panelAuthentication;
        private TextBox _tbPassword;
        private Label label4;
        private TextBox _tbUser;
        private Label label3;
        private CheckBox _cbSSL;
        private CheckBox _cbRememberPw;
        private CheckBox _cbUntrusted;

        public RemoteConnectControl()
        {
            InitializeComponent();

            _initializing = true;

            _tbPassword.UseSystemPasswordChar = true;

            // The anonymous items make Display the shown label and SelectedValue the
            // RemoteConnectionMode itself; Distinct drops repeated enum values so each mode is
            // listed once.
            _cbAuthentication.DisplayMember = "Display";
            _cbAuthentication.ValueMember = "Value";
            _cbAuthentication.DataSource =
                Enum.GetValues(typeof(RemoteConnectionMode))
                    .Cast<RemoteConnectionMode>()
                    .Distinct()
                    .Select(m => new { Display = m.GetLabel(), Value = m })
                    .ToList();
            // Clears the selection the binding made, before the handler is attached, so no handler
            // runs here.
            _cbAuthentication.SelectedIndex = -1;
            _cbAuthentication.SelectedValueChanged += _cbAuthentication_SelectedValueChanged;

            _tbUser.TextChanged += _TextChanged;
            _tbPassword.TextChanged += _TextChanged;

            _store = RemoteConnectionStore.GetInstance();

            _cbMasterServer.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _cbMasterServer.AutoCompleteSource = AutoCompleteSource.ListItems;

            // The most recently used servers come first in the drop-down and autocomplete list.
            _cbMasterServer.Items.AddRange(
                _store.OrderByDescending(c => c.LastConnect).Select(c => c.MasterServer).ToArray());
            _cbMasterServer.TextChanged += _cbMasterServer_TextChanged;

            // Untrusted certificates only apply with SSL: the box is enabled only while SSL is
            // checked, and unchecking SSL also clears it.
            _cbSSL.CheckedChanged +=
                delegate
                    {
                        _cbUntrusted.Enabled = _cbSSL.Checked;
                        if (!_cbSSL.Checked)
                        {
                            _cbUntrusted.Checked = false;
                        }
                    };

            // Setting the text fires _cbMasterServer_TextChanged, which fills the other fields
            // from the saved entry; with no saved server the authentication box stays unselected.
            if (!string.IsNullOrEmpty(_store.MasterServer))
            {
                _cbMasterServer.Text = _store.MasterServer;
            }

            _initializing = false;

            Load += delegate { _SetState(); };
        }

        public event Action ValidChanged;

        /// <summary>
        /// Raised after each Execute attempt, with true when the connect action threw nothing.
        /// </summary>
        public event Action<bool> ConnectionAttemptCompleted;

        public bool Valid { get; set; }

        /// <summary>
        /// Field values are read on the UI thread before onConnect runs on a BackgroundWorker
        /// thread. A server with no saved entry gets a new connection from the store, and that
        /// connection is added to the store only if the attempt succeeds.
        /// </summary>
        public void Execute(Action<IRemoteConnection> onConnect)
        {
            var worker = new BackgroundWorker();

            var masterServer = _cbMasterServer.Text;

            var newConnection = false;

            var connection = _GetConnection();
            if (null == connection)
            {
                connection = _store.NewConnection(masterServer);
                newConnection = true;
            }

            connection.SSL = _cbSSL.Checked;
            connection.AcceptUntrusted = _cbUntrusted.Checked;
            connection.Mode = (RemoteConnectionMode)_cbAuthentication.SelectedValue;
            // User, password and remember flag are copied only in Database mode; in other modes
            // the connection keeps whatever values it already had.
            if (RemoteConnectionMode.Database == connection.Mode)
            {
                connection.User = _tbUser.Text;
                connection.Password = _tbPassword.Text;
                connection.RememberPassword = _cbRememberPw.Checked;
            }

            Enabled = false;

            worker.DoWork +=
                delegate(object sender, DoWorkEventArgs e)
                    {
                        onConnect.Invoke(connection);
                    };

            // On success this stamps LastConnect, adds a new entry, records the server as last
            // used and saves; on error it shows the exception and saves nothing.
            worker.RunWorkerCompleted +=
                delegate(object sender, RunWorkerCompletedEventArgs e)
                    {
                        if (null == e.Error)
                        {
                            connection.LastConnect = DateTime.Now;
                            if (newConnection)
                            {
                                _store.AddConnection(connection);
                            }
                            _store.MasterServer = masterServer;
                            _store.Save();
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

        /// <summary>
        /// Runs on every change of the server text, including each keystroke. When no saved entry
        /// matches, mode goes to Windows and SSL, certificate and remember options are turned off.
        /// </summary>
        private void _cbMasterServer_TextChanged(object sender, EventArgs e)
        {
            var connection = _GetConnection();
            if (null == connection)
            {
                _cbAuthentication.SelectedValue = RemoteConnectionMode.Windows;
                _cbSSL.Checked = false;
                _cbUntrusted.Checked = false;
                _cbRememberPw.Checked = false;
            }
            else
            {
                _cbAuthentication.SelectedValue = connection.Mode;
                _cbSSL.Checked = connection.SSL;
                _cbUntrusted.Checked = connection.AcceptUntrusted;
                _cbRememberPw.Checked = connection.RememberPassword;
            }

            // Called directly because setting SelectedValue raises SelectedValueChanged only when
            // the value differs; this refreshes user and password for the new server even when the
            // mode stays the same.
            _cbAuthentication_SelectedValueChanged(null, null);

            _SetState();
        }

        /// <summary>
        /// Windows mode disables the credential panel and shows the current Windows account name.
        /// Other modes take credentials from the saved entry, or clear them. Focus then goes to the
        /// user box if it is empty, otherwise to the password box.
        /// </summary>
        private void _cbAuthentication_SelectedValueChanged(object sender, EventArgs e)
        {
            var mode = (RemoteConnectionMode)_cbAuthentication.SelectedValue;
            if (RemoteConnectionMode.Windows == mode)
            {
                _panelAuthentication.Enabled = false;

                _tbUser.Text = WindowsIdentity.GetCurrent().Name;
                _tbPassword.Clear();
            }
            else
            {
                _panelAuthentication.Enabled = true;

                var connection = _GetConnection();
                if (null == connection)
                {
                    _tbUser.Clear();
                    _tbPassword.Clear();
                    _cbRememberPw.Checked = false;
                }
                else
                {
                    _tbUser.Text = connection.User;
                    _tbPassword.Text = connection.Password;
                    _cbRememberPw.Checked = connection.RememberPassword;

                    ActiveControl = string.IsNullOrEmpty(_tbUser.Text) ? _tbUser : _tbPassword;
                }
            }

            _SetState();
        }

        private void _TextChanged(object sender, EventArgs e)
        {
            _SetState();
        }

        /// <summary>
        /// Returns null for empty text without consulting the store; otherwise returns whatever the
        /// store's indexer yields for that name.
        /// </summary>
        private IRemoteConnection _GetConnection()
        {
            var masterServer = _cbMasterServer.Text;
            return string.IsNullOrEmpty(masterServer) ? null : _store[masterServer];
        }

        /// <summary>
        /// A server name is always required, and Database mode also needs a non-empty user and
        /// password. For example, server "db1" in Database mode with user "sa" and an empty
        /// password is invalid, while the same server in Windows mode is valid.
        /// </summary>
        private void _SetState()
        {
            if (_initializing) { return; }

            var isValid = !string.IsNullOrEmpty(_cbMasterServer.Text);
            if (isValid)
            {
                var mode = (RemoteConnectionMode)_cbAuthentication.SelectedValue;
                if (RemoteConnectionMode.Database == mode)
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
        /// Designer layout; the untrusted-certificate box starts disabled to match the unchecked
        /// SSL box.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            _cbMasterServer = new ComboBox();
            _cbAuthentication = new ComboBox();
            label5 = new Label();
            _panelAuthentication = new Panel();
            _cbRememberPw = new CheckBox();
            _tbPassword = new TextBox();
            label4 = new Label();
            _tbUser = new TextBox();
            label3 = new Label();
            _cbSSL = new CheckBox();
            _cbUntrusted = new CheckBox();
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

            _cbAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbAuthentication.FormattingEnabled = true;
            _cbAuthentication.Location = new Point(120, 68);
            _cbAuthentication.Name = "_cbAuthentication";
            _cbAuthentication.Size = new Size(214, 21);
            _cbAuthentication.TabIndex = 30;

            label5.AutoSize = true;
            label5.Location = new Point(12, 71);
            label5.Name = "label5";
            label5.Size = new Size(75, 13);
            label5.TabIndex = 70;
            label5.Text = "Authentication";

            _panelAuthentication.Controls.Add(_cbRememberPw);
            _panelAuthentication.Controls.Add(_tbPassword);
            _panelAuthentication.Controls.Add(label4);
            _panelAuthentication.Controls.Add(_tbUser);
            _panelAuthentication.Controls.Add(label3);
            _panelAuthentication.Location = new Point(12, 92);
            _panelAuthentication.Name = "_panelAuthentication";
            _panelAuthentication.Size = new Size(334, 84);
            _panelAuthentication.TabIndex = 71;

            _cbRememberPw.AutoSize = true;
            _cbRememberPw.Location = new Point(107, 61);
            _cbRememberPw.Name = "_cbRememberPw";
            _cbRememberPw.Size = new Size(125, 17);
            _cbRememberPw.TabIndex = 74;
            _cbRememberPw.Text = "Remember password";
            _cbRememberPw.UseVisualStyleBackColor = true;

            _tbPassword.Location = new Point(107, 35);
            _tbPassword.Name = "_tbPassword";
            _tbPassword.Size = new Size(214, 20);
            _tbPassword.TabIndex = 70;

            label4.AutoSize = true;
            label4.Location = new Point(35, 38);
            label4.Name = "label4";
            label4.Size = new Size(53, 13);
            label4.TabIndex = 73;
            label4.Text = "Password";

            _tbUser.Location = new Point(107, 9);
            _tbUser.Name = "_tbUser";
            _tbUser.Size = new Size(214, 20);
            _tbUser.TabIndex = 60;

            label3.AutoSize = true;
            label3.Location = new Point(35, 12);
            label3.Name = "label3";
            label3.Size = new Size(29, 13);
            label3.TabIndex = 70;
            label3.Text = "User";

            _cbSSL.AutoSize = true;
            _cbSSL.Location = new Point(120, 39);
            _cbSSL.Name = "_cbSSL";
            _cbSSL.Size = new Size(46, 17);
            _cbSSL.TabIndex = 20;
            _cbSSL.Text = "SSL";
            _cbSSL.UseVisualStyleBackColor = true;

            _cbUntrusted.AutoSize = true;
            _cbUntrusted.Location = new Point(177, 39);
            _cbUntrusted.Enabled = false;
            _cbUntrusted.Name = "_cbUntrusted";
            _cbUntrusted.Size = new Size(156, 17);
            _cbUntrusted.TabIndex = 72;
            _cbUntrusted.Text = "Accept untrusted certificate";
            _cbUntrusted.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_cbUntrusted);
            Controls.Add(_cbSSL);
            Controls.Add(_panelAuthentication);
            Controls.Add(label5);
            Controls.Add(_cbAuthentication);
            Controls.Add(_cbMasterServer);
            Controls.Add(label1);
            Name = "RemoteConnectControl";
            Size = new Size(348, 179);
            _panelAuthentication.ResumeLayout(false);
            _panelAuthentication.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
