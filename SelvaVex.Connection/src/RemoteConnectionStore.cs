/*
 * Loads, holds and saves the current user's remote connections as XML under the roaming
 * application data folder, shared through the single instance from GetInstance. The constructor
 * reads the file once if it exists. After that only the in-memory list changes, through
 * AddConnection and the setters of returned entries, until Save rewrites the whole file. Passwords
 * pass through Protect on save and Unprotect on load, which wrap DPAPI at current-user scope in
 * Base64 text. Entries are matched by master server name without regard to case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SelvaVex.Connection
{
    /// <summary>
    /// The remote connections of the current user, one per master server, and the server used last.
    /// Kept in a file in the user's application data folder, so the next start and command mode find
    /// them. A password is written only when it is to be remembered, and then protected for the user.
    /// </summary>
    public sealed class RemoteConnectionStore : IEnumerable<IRemoteConnection>
    {
        /// <summary>
        /// Built on the first GetInstance call and then reused for the rest of the process.
        /// </summary>
        private static RemoteConnectionStore _instance;

        private readonly string _path;
        private readonly List<IRemoteConnection> _connections = new List<IRemoteConnection>();

        internal RemoteConnectionStore(string path)
        {
            _path = path;
            // A missing file leaves the store empty with MasterServer null. Mode,
            // RememberPassword, SSL, AcceptUntrusted and LastConnect must be present on every
            // element, because Enum.Parse and the bool and DateTime casts do not accept a missing
            // attribute; User and Password may be absent.
            if (File.Exists(path))
            {
                var root = XElement.Load(path);
                MasterServer = (string)root.Attribute("MasterServer");
                foreach (var e in root.Elements("Connection"))
                {
                    // A missing Password attribute stays null and is not unprotected; a value
                    // protected under another Windows user fails to decrypt in Unprotect.
                    var password = (string)e.Attribute("Password");
                    _connections.Add(new RemoteConnection((string)e.Attribute("MasterServer"))
                        {
                            Mode = (RemoteConnectionMode)Enum.Parse(typeof(RemoteConnectionMode), (string)e.Attribute("Mode")),
                            User = (string)e.Attribute("User"),
                            Password = null == password ? null : Unprotect(password),
                            RememberPassword = (bool)e.Attribute("RememberPassword"),
                            SSL = (bool)e.Attribute("SSL"),
                            AcceptUntrusted = (bool)e.Attribute("AcceptUntrusted"),
                            LastConnect = (DateTime)e.Attribute("LastConnect")
                        });
                }
            }
        }

        public static RemoteConnectionStore GetInstance()
        {
            if (null == _instance)
            {
                _instance = new RemoteConnectionStore(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "SelvaVex", "Director", "RemoteConnections.xml"));
            }
            return _instance;
        }

        /// <summary>
        /// The server connected to last.
        /// </summary>
        public string MasterServer { get; set; }

        /// <summary>
        /// An empty MasterServer yields null, and a saved null reads back as empty; a name with no
        /// matching entry also yields null through the indexer.
        /// </summary>
        public IRemoteConnection CurrentConnection
        {
            get { return string.IsNullOrEmpty(MasterServer) ? null : this[MasterServer]; }
        }

        /// <summary>
        /// The entry for the server, or null.
        /// </summary>
        public IRemoteConnection this[string masterServer]
        {
            get { return _connections.FirstOrDefault(c => string.Equals(c.MasterServer, masterServer, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>
        /// A connection that is not in the store until AddConnection.
        /// </summary>
        public IRemoteConnection NewConnection(string masterServer)
        {
            return new RemoteConnection(masterServer);
        }

        /// <summary>
        /// There is no check for an existing entry, so a second connection with the same server
        /// name is kept and saved, but the indexer only ever returns the first.
        /// </summary>
        public void AddConnection(IRemoteConnection connection)
        {
            _connections.Add(connection);
        }

        public void Save()
        {
            // Rebuilds the whole document from memory and overwrites the file, writing a null
            // MasterServer as an empty string. LastConnect is written in round-trip form so that
            // its DateTimeKind survives a reload.
            var root = new XElement("RemoteConnections",
                new XAttribute("MasterServer", MasterServer ?? string.Empty),
                _connections.Select(c => new XElement("Connection",
                    new XAttribute("MasterServer", c.MasterServer),
                    new XAttribute("Mode", c.Mode),
                    null == c.User ? null : new XAttribute("User", c.User),
                    c.RememberPassword && null != c.Password ? new XAttribute("Password", Protect(c.Password)) : null,
                    new XAttribute("RememberPassword", c.RememberPassword),
                    new XAttribute("SSL", c.SSL),
                    new XAttribute("AcceptUntrusted", c.AcceptUntrusted),
                    new XAttribute("LastConnect", XmlConvert.ToString(c.LastConnect, XmlDateTimeSerializationMode.RoundtripKind)))));
            // Creates the SelvaVex\Director folder on the first save; a folder that already exists
            // is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            root.Save(_path);
        }

        public IEnumerator<IRemoteConnection> GetEnumerator()
        {
            return _connections.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// DPAPI at current-user scope with no extra entropy; the Base64 result fits in an XML
        /// attribute, and SqlServerConnectionStore uses the same pair.
        /// </summary>
        internal static string Protect(string text)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser));
        }

        internal static string Unprotect(string text)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
        }

        private sealed class RemoteConnection : IRemoteConnection
        {
            public RemoteConnection(string masterServer)
            {
                MasterServer = masterServer;
            }

            public string MasterServer { get; private set; }
            public RemoteConnectionMode Mode { get; set; }
            public string User { get; set; }
            public string Password { get; set; }
            public bool RememberPassword { get; set; }
            public bool SSL { get; set; }
            public bool AcceptUntrusted { get; set; }
            public DateTime LastConnect { get; set; }

            /// <summary>
            /// True unless the mode is Database and the password is null or empty; any other mode
            /// can always connect without one.
            /// </summary>
            public bool CanAutoConnect
            {
                get { return RemoteConnectionMode.Database != Mode || !string.IsNullOrEmpty(Password); }
            }
        }
    }
}
