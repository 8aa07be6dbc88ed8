/*
 * Keeps the current user's SQL Server connections, one entry per server name, in an XML file under
 * the application data folder. Each entry records the database chosen last and every database
 * chosen before it. SqlServerConnection builds that history through its Database setter. The store
 * reads the file once in its constructor, hands out entries created by AddConnection, and Save
 * writes them all back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace SelvaVex.Connection
{
    public enum SqlServerConnectionMode
    {
        /// <summary>
        /// Save writes the member name, Windows or Database, and the loader parses that name back,
        /// so renaming a member stops saved files from loading.
        /// </summary>
        [Label("Windows authentication")]
        Windows,
        [Label("SQL Server authentication")]
        Database
    }

    public sealed class SqlServerConnection
    {
        /// <summary>
        /// History of chosen databases in the order first chosen, with no two names equal when case
        /// is ignored.
        /// </summary>
        private readonly List<string> _databases = new List<string>();
        private string _database;

        internal SqlServerConnection(string masterServer)
        {
            MasterServer = masterServer;
        }

        public string MasterServer { get; private set; }
        public SqlServerConnectionMode Mode { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public DateTime LastConnect { get; set; }

        /// <summary>
        /// The database chosen last; each one chosen is kept in Databases.
        /// </summary>
        public string Database
        {
            get { return _database; }
            set
            {
                _database = value;
                // A null or empty value changes Database but adds nothing. A name that differs
                // only in case from one already kept, such as "Sales" after "sales", becomes
                // current but is not added again.
                if (!string.IsNullOrEmpty(value) && !_databases.Contains(value, StringComparer.OrdinalIgnoreCase))
                {
                    _databases.Add(value);
                }
            }
        }

        public IEnumerable<string> Databases
        {
            get { return _databases; }
        }
    }

    /// <summary>
    /// The SQL Server connections of the current user, one per server, and the server saved last;
    /// kept like the remote connections, with the password protected for the user.
    /// </summary>
    public sealed class SqlServerConnectionStore : IEnumerable<SqlServerConnection>
    {
        private static SqlServerConnectionStore _instance;

        private readonly string _path;
        private readonly List<SqlServerConnection> _connections = new List<SqlServerConnection>();

        internal SqlServerConnectionStore(string path)
        {
            _path = path;
            if (File.Exists(path))
            {
                var root = XElement.Load(path);
                MasterServer = (string)root.Attribute("MasterServer");
                foreach (var e in root.Elements("Connection"))
                {
                    var password = (string)e.Attribute("Password");
                    // AddConnection both creates the entry and lists it, so loading builds entries
                    // the same way callers do.
                    var connection = AddConnection((string)e.Attribute("MasterServer"));
                    connection.Mode = (SqlServerConnectionMode)Enum.Parse(typeof(SqlServerConnectionMode), (string)e.Attribute("Mode"));
                    connection.User = (string)e.Attribute("User");
                    connection.Password = null == password ? null : RemoteConnectionStore.Unprotect(password);
                    connection.LastConnect = (DateTime)e.Attribute("LastConnect");
                    // Order matters here: the Database elements replay the history first, and then
                    // the attribute sets the current choice. With elements A and B and attribute
                    // b, Databases stays A, B and Database becomes b. With no attribute, Database
                    // ends null while the history remains.
                    foreach (var database in e.Elements("Database"))
                    {
                        connection.Database = database.Value;
                    }
                    connection.Database = (string)e.Attribute("Database");
                }
            }
        }

        public static SqlServerConnectionStore GetInstance()
        {
            if (null == _instance)
            {
                _instance = new SqlServerConnectionStore(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "SelvaVex", "Director", "SqlServerConnections.xml"));
            }
            return _instance;
        }

        public string MasterServer { get; set; }

        public SqlServerConnection this[string masterServer]
        {
            get { return _connections.FirstOrDefault(c => string.Equals(c.MasterServer, masterServer, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>
        /// Adds without checking for an existing server name; the indexer returns only the first
        /// match.
        /// </summary>
        public SqlServerConnection AddConnection(string masterServer)
        {
            var connection = new SqlServerConnection(masterServer);
            _connections.Add(connection);
            return connection;
        }

        /// <summary>
        /// Unlike the remote store, any non-null password is saved, with no remember flag. The
        /// current database is written as an attribute, and the history as child elements in list
        /// order.
        /// </summary>
        public void Save()
        {
            var root = new XElement("SqlServerConnections",
                new XAttribute("MasterServer", MasterServer ?? string.Empty),
                _connections.Select(c => new XElement("Connection",
                    new XAttribute("MasterServer", c.MasterServer),
                    new XAttribute("Mode", c.Mode),
                    null == c.User ? null : new XAttribute("User", c.User),
                    null == c.Password ? null : new XAttribute("Password", RemoteConnectionStore.Protect(c.Password)),
                    null == c.Database ? null : new XAttribute("Database", c.Database),
                    new XAttribute("LastConnect", XmlConvert.ToString(c.LastConnect, XmlDateTimeSerializationMode.RoundtripKind)),
                    c.Databases.Select(d => new XElement("Database", d)))));
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            root.Save(_path);
        }

        public IEnumerator<SqlServerConnection> GetEnumerator()
        {
            return _connections.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
