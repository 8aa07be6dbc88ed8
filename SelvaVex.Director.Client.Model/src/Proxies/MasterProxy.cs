/*
 * Typed data sets that carry the master's data on the client. Every row class derives from
 * ProxyRow and gives one property per column, read through Get<T>() and written through
 * Set(value). Tables are ProxyTable<T> of those rows, and the few table subclasses add a FindBy
 * method that passes its key to Find, or build a whole row at once. The same entity often appears
 * in several shapes; tracks, for instance, occur in five sets with different columns and types.
 * ApiResultOfString is a plain result holder outside that hierarchy.
 */
using System;
using System.Data;
using SelvaVex.Director;

namespace SelvaVex.Director.Client.Model.MasterProxy
{
    /// <summary>
    /// What the master knows at each pulse: its parameters, the lowest client version it takes,
    /// and its projects, servers and tracks.
    /// </summary>
    public class MasterPulseDataSet : ProxyDataSet
    {
        /// <summary>
        /// Tables have private setters, so callers can read and change rows but cannot swap a
        /// table.
        /// </summary>
        public MasterParameterTableDataTable MasterParameterTable { get; private set; }
        /// <summary>
        /// A plain ProxyTable with no FindBy method; MinimumClientVersion is held as a string.
        /// </summary>
        public ProxyTable<VersionRow> Version { get; private set; }
        public ProjectTableDataTable ProjectTable { get; private set; }
        public ServerTableDataTable ServerTable { get; private set; }
        public TrackTableDataTable TrackTable { get; private set; }

        public class MasterParameterTableDataTable : ProxyTable<MasterParameterTableRow>
        {
            public MasterParameterTableRow FindByParameterName(string parameterName) { return Find(parameterName); }
        }

        public class MasterParameterTableRow : ProxyRow
        {
            /// <summary>
            /// Row constructors are internal and take a DataRowBuilder, so rows come from their
            /// table's NewRow, as in TrackDataTable.AddTrackRow, rather than from callers outside
            /// the assembly.
            /// </summary>
            internal MasterParameterTableRow(DataRowBuilder builder) : base(builder) { }
            public string ParameterName { get { return Get<string>(); } set { Set(value); } }
            public string ParameterValue { get { return Get<string>(); } set { Set(value); } }
        }

        public class VersionRow : ProxyRow
        {
            internal VersionRow(DataRowBuilder builder) : base(builder) { }
            public string MinimumClientVersion { get { return Get<string>(); } set { Set(value); } }
        }

        public class ProjectTableDataTable : ProxyTable<ProjectTableRow>
        {
            public ProjectTableRow FindByProjectID(Guid projectID) { return Find(projectID); }
        }

        public class ProjectTableRow : ProxyRow
        {
            internal ProjectTableRow(DataRowBuilder builder) : base(builder) { }
            public Guid ProjectID { get { return Get<Guid>(); } set { Set(value); } }
            public string ProjectName { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// ProjectMode is a raw int here, while ProjectsDataSet and ProjectModifyDataSet type
            /// the same name as the ProjectMode enum.
            /// </summary>
            public int ProjectMode { get { return Get<int>(); } set { Set(value); } }
        }

        public class ServerTableDataTable : ProxyTable<ServerTableRow>
        {
            public ServerTableRow FindByServerId(int serverId) { return Find(serverId); }
        }

        public class ServerTableRow : ProxyRow
        {
            internal ServerTableRow(DataRowBuilder builder) : base(builder) { }
            public int ServerId { get { return Get<int>(); } set { Set(value); } }
            public string MachineName { get { return Get<string>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// ProcessState is a raw int, unlike DeployDataSet.TrackRow.TrackState, which is typed
            /// as the ProcessState enum.
            /// </summary>
            public int ProcessState { get { return Get<int>(); } set { Set(value); } }
        }

        public class TrackTableDataTable : ProxyTable<TrackTableRow>
        {
            public TrackTableRow FindByTrackID(Guid trackID) { return Find(trackID); }
        }

        public class TrackTableRow : ProxyRow
        {
            internal TrackTableRow(DataRowBuilder builder) : base(builder) { }
            public Guid TrackID { get { return Get<Guid>(); } set { Set(value); } }
            /// <summary>
            /// ServerId and ProjectID have the types that FindByServerId and FindByProjectID take,
            /// so a track row's server and project can be looked up in the same pulse.
            /// </summary>
            public int ServerId { get { return Get<int>(); } set { Set(value); } }
            public Guid ProjectID { get { return Get<Guid>(); } set { Set(value); } }
            public int NumberOnServer { get { return Get<int>(); } set { Set(value); } }
            public int ProcessState { get { return Get<int>(); } set { Set(value); } }
            public int ProcessId { get { return Get<int>(); } set { Set(value); } }
            public string ProcessError { get { return Get<string>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Options of the master (and, in TrackProxy, of a track): value, overriding value and how
    /// each may be changed.
    /// </summary>
    public class OptionsDataSet : ProxyDataSet
    {
        /// <summary>
        /// A plain ProxyTable with no lookup by OptionName.
        /// </summary>
        public ProxyTable<OptionsRow> Options { get; private set; }

        public class OptionsRow : ProxyRow
        {
            internal OptionsRow(DataRowBuilder builder) : base(builder) { }
            public string OptionName { get { return Get<string>(); } set { Set(value); } }
            public string OptionValue { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// OverriddenValue is a column separate from OptionValue, and Overridden and
            /// CanOverride are separate flags, so a row holds the value and its override side by
            /// side.
            /// </summary>
            public string OverriddenValue { get { return Get<string>(); } set { Set(value); } }
            public string OptionType { get { return Get<string>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
            public bool CanOverride { get { return Get<bool>(); } set { Set(value); } }
            public bool Overridden { get { return Get<bool>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Concurrency limits per pipeline tag, across the master and within a track.
    /// </summary>
    public class PipelineConcurrencyDataSet : ProxyDataSet
    {
        public ProxyTable<ConcurrencyRow> Concurrency { get; private set; }

        public class ConcurrencyRow : ProxyRow
        {
            internal ConcurrencyRow(DataRowBuilder builder) : base(builder) { }
            public string Tag { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Both limits are short, so values stored here must fit in -32768 to 32767.
            /// </summary>
            public short LimitMaster { get { return Get<short>(); } set { Set(value); } }
            public short LimitTrack { get { return Get<short>(); } set { Set(value); } }
            public bool Dynamic { get { return Get<bool>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// An engine with the track instances it runs and the settings a deployment or a local
    /// debug run needs.
    /// </summary>
    public class DeployDataSet : ProxyDataSet
    {
        /// <summary>
        /// Engine, Track and Setting share no key column in their row classes, so nothing here ties
        /// a setting or track row to an engine row.
        /// </summary>
        public ProxyTable<EngineRow> Engine { get; private set; }
        public ProxyTable<TrackRow> Track { get; private set; }
        public ProxyTable<SettingRow> Setting { get; private set; }

        public class EngineRow : ProxyRow
        {
            internal EngineRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Typed as the EngineCode enum here and in EnginesDataSet.EnginesRow.
            /// </summary>
            public EngineCode EngineCode { get { return Get<EngineCode>(); } set { Set(value); } }
            public string EngineName { get { return Get<string>(); } set { Set(value); } }
            public string LoadLibrary { get { return Get<string>(); } set { Set(value); } }
        }

        public class TrackRow : ProxyRow
        {
            internal TrackRow(DataRowBuilder builder) : base(builder) { }
            public Guid TrackID { get { return Get<Guid>(); } set { Set(value); } }
            public string TrackLabel { get { return Get<string>(); } set { Set(value); } }
            public ProcessState TrackState { get { return Get<ProcessState>(); } set { Set(value); } }
        }

        public class SettingRow : ProxyRow
        {
            internal SettingRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Type is the SettingType enum here but a raw byte in ConfigDataSet.SettingRow.
            /// </summary>
            public SettingType Type { get { return Get<SettingType>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public string Value { get { return Get<string>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Declares no tables or rows of its own.
    /// </summary>
    public class LanguagesDataSet : ProxyDataSet
    {
    }

    public class EnginesDataSet : ProxyDataSet
    {
        public ProxyTable<EnginesRow> Engines { get; private set; }

        public class EnginesRow : ProxyRow
        {
            internal EnginesRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// EngineID is a Guid, the type of ProjectModifyDataSet.ProjectRow.SourceEngineID and
            /// TargetEngineID.
            /// </summary>
            public Guid EngineID { get { return Get<Guid>(); } set { Set(value); } }
            public string EngineName { get { return Get<string>(); } set { Set(value); } }
            public EngineCode EngineCode { get { return Get<EngineCode>(); } set { Set(value); } }
            public string InstallationPath { get { return Get<string>(); } set { Set(value); } }
            public string LoadLibrary { get { return Get<string>(); } set { Set(value); } }
        }
    }

    public class TracksDataSet : ProxyDataSet
    {
        public ProxyTable<TracksRow> Tracks { get; private set; }

        public class TracksRow : ProxyRow
        {
            internal TracksRow(DataRowBuilder builder) : base(builder) { }
            public Guid TrackID { get { return Get<Guid>(); } set { Set(value); } }
            /// <summary>
            /// Server is a name string here, rather than the int ServerId that the pulse and modify
            /// sets carry.
            /// </summary>
            public string Server { get { return Get<string>(); } set { Set(value); } }
            public int NumberOnServer { get { return Get<int>(); } set { Set(value); } }
            public bool IsArchive { get { return Get<bool>(); } set { Set(value); } }
            public string MigrationDB_Name { get { return Get<string>(); } set { Set(value); } }
            public string StagingDB_Name { get { return Get<string>(); } set { Set(value); } }
            public string Usage { get { return Get<string>(); } set { Set(value); } }
            public bool Publish { get { return Get<bool>(); } set { Set(value); } }
            public DateTime ExpireDateOnWeb { get { return Get<DateTime>(); } set { Set(value); } }
            public string ArchivingTo { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Usage is the only column here with a null test; it lets a caller tell a DBNull Usage
            /// from a value before reading the property.
            /// </summary>
            public bool IsUsageNull() { return IsNull("Usage"); }
        }
    }

    /// <summary>
    /// One track for its dialog, with the servers it may run on and its folders.
    /// </summary>
    public class TrackModifyDataSet : ProxyDataSet
    {
        /// <summary>
        /// ServerId is an int like TrackRow.ServerId, MigrationDB_ServerId and StagingDB_ServerId,
        /// so each of them can be matched against these rows.
        /// </summary>
        public ProxyTable<ServerRow> Server { get; private set; }
        /// <summary>
        /// Uses TrackDataTable, whose AddTrackRow is the only method here that builds a whole row
        /// in one call.
        /// </summary>
        public TrackDataTable Track { get; private set; }
        public FolderDataTable Folder { get; private set; }

        public class ServerRow : ProxyRow
        {
            internal ServerRow(DataRowBuilder builder) : base(builder) { }
            public int ServerId { get { return Get<int>(); } set { Set(value); } }
            public string MachineName { get { return Get<string>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
            public string DefaultTrackPath { get { return Get<string>(); } set { Set(value); } }
            public bool IsDescriptionNull() { return IsNull("Description"); }
            public bool IsDefaultTrackPathNull() { return IsNull("DefaultTrackPath"); }
        }

        public class TrackDataTable : ProxyTable<TrackRow>
        {
            /// <summary>
            /// Builds a track row from twelve values and returns it already added to the table.
            /// </summary>
            public TrackRow AddTrackRow(Guid TrackID, int ServerId, int NumberOnServer, bool IsArchive, int MigrationDB_ServerId, string MigrationDB_Name, string MigrationDB_CSFormat,
                int StagingDB_ServerId, string StagingDB_Name, string StagingDB_CSFormat, string ArchiveFor, string ArchiveTo)
            {
                var row = NewRow();
                // ItemArray assigns by position, so the table's columns must be in this parameter
                // order, with TrackID first and ArchiveTo last. A value of the wrong type for its
                // column makes the assignment throw, and so does an array longer than the column
                // list.
                row.ItemArray = new object[] { TrackID, ServerId, NumberOnServer, IsArchive, MigrationDB_ServerId, MigrationDB_Name, MigrationDB_CSFormat, StagingDB_ServerId, StagingDB_Name, StagingDB_CSFormat, ArchiveFor, ArchiveTo };
                // Without this the row would stay detached: created by the table but not part of
                // it.
                Rows.Add(row);
                return row;
            }
        }

        public class TrackRow : ProxyRow
        {
            internal TrackRow(DataRowBuilder builder) : base(builder) { }
            public Guid TrackID { get { return Get<Guid>(); } set { Set(value); } }
            public int ServerId { get { return Get<int>(); } set { Set(value); } }
            public int NumberOnServer { get { return Get<int>(); } set { Set(value); } }
            public bool IsArchive { get { return Get<bool>(); } set { Set(value); } }
            public int MigrationDB_ServerId { get { return Get<int>(); } set { Set(value); } }
            public string MigrationDB_Name { get { return Get<string>(); } set { Set(value); } }
            public string MigrationDB_CSFormat { get { return Get<string>(); } set { Set(value); } }
            public int StagingDB_ServerId { get { return Get<int>(); } set { Set(value); } }
            public string StagingDB_Name { get { return Get<string>(); } set { Set(value); } }
            public string StagingDB_CSFormat { get { return Get<string>(); } set { Set(value); } }
            public string ArchiveFor { get { return Get<string>(); } set { Set(value); } }
            public string ArchiveTo { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Null tests exist only for the two CSFormat columns and for ArchiveFor and ArchiveTo;
            /// the id and name columns have none.
            /// </summary>
            public bool IsMigrationDB_CSFormatNull() { return IsNull("MigrationDB_CSFormat"); }
            public bool IsStagingDB_CSFormatNull() { return IsNull("StagingDB_CSFormat"); }
            public bool IsArchiveForNull() { return IsNull("ArchiveFor"); }
            public bool IsArchiveToNull() { return IsNull("ArchiveTo"); }
        }

        /// <summary>
        /// Adds nothing to ProxyTable&lt;FolderRow&gt;; it only gives the Folder property a named
        /// table type.
        /// </summary>
        public class FolderDataTable : ProxyTable<FolderRow>
        {
        }

        public class FolderRow : ProxyRow
        {
            internal FolderRow(DataRowBuilder builder) : base(builder) { }
            public string Label { get { return Get<string>(); } set { Set(value); } }
            public string Path { get { return Get<string>(); } set { Set(value); } }
            public string DefaultPath { get { return Get<string>(); } set { Set(value); } }
            public string Hint { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Path is the only folder column with a null test.
            /// </summary>
            public bool IsPathNull() { return IsNull("Path"); }
        }
    }

    public class TrackUsageModifyDataSet : ProxyDataSet
    {
        public ProxyTable<ProjectsRow> Projects { get; private set; }
        public ProxyTable<TrackUsageRow> TrackUsage { get; private set; }

        public class ProjectsRow : ProxyRow
        {
            internal ProjectsRow(DataRowBuilder builder) : base(builder) { }
            public Guid ProjectID { get { return Get<Guid>(); } set { Set(value); } }
            public string ProjectName { get { return Get<string>(); } set { Set(value); } }
        }

        public class TrackUsageRow : ProxyRow
        {
            internal TrackUsageRow(DataRowBuilder builder) : base(builder) { }
            public Guid TrackUsageID { get { return Get<Guid>(); } set { Set(value); } }
            public Guid ProjectID { get { return Get<Guid>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
            public bool Publish { get { return Get<bool>(); } set { Set(value); } }
            public DateTime ExpireDateOnWeb { get { return Get<DateTime>(); } set { Set(value); } }
            public string ArchiveFor { get { return Get<string>(); } set { Set(value); } }
            public string ArchiveTo { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Guid and DateTime properties cannot hold null, so SetTrackUsageIDNull,
            /// SetProjectIDNull and SetExpireDateOnWebNull are how this row clears those columns;
            /// each writes DBNull.Value through the column indexer.
            /// </summary>
            public bool IsTrackUsageIDNull() { return IsNull("TrackUsageID"); }
            public void SetTrackUsageIDNull() { this["TrackUsageID"] = DBNull.Value; }
            public bool IsProjectIDNull() { return IsNull("ProjectID"); }
            public void SetProjectIDNull() { this["ProjectID"] = DBNull.Value; }
            public bool IsDescriptionNull() { return IsNull("Description"); }
            public bool IsPublishNull() { return IsNull("Publish"); }
            public bool IsExpireDateOnWebNull() { return IsNull("ExpireDateOnWeb"); }
            public void SetExpireDateOnWebNull() { this["ExpireDateOnWeb"] = DBNull.Value; }
            public bool IsArchiveForNull() { return IsNull("ArchiveFor"); }
            public bool IsArchiveToNull() { return IsNull("ArchiveTo"); }
        }
    }

    public class TrackLinkModifyDataSet : ProxyDataSet
    {
        public ProxyTable<TracksRow> Tracks { get; private set; }
        public ProxyTable<LinkRow> Link { get; private set; }

        public class TracksRow : ProxyRow
        {
            internal TracksRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// TrackID is a Guid, the type of LinkRow.ArchiveToID, so a link's value can be matched
            /// against these rows.
            /// </summary>
            public Guid TrackID { get { return Get<Guid>(); } set { Set(value); } }
            public string TrackLabel { get { return Get<string>(); } set { Set(value); } }
        }

        public class LinkRow : ProxyRow
        {
            internal LinkRow(DataRowBuilder builder) : base(builder) { }
            public Guid ArchiveToID { get { return Get<Guid>(); } set { Set(value); } }
            /// <summary>
            /// The Guid property cannot carry null, so this test tells a row whose ArchiveToID is
            /// DBNull apart from one holding a value.
            /// </summary>
            public bool IsArchiveToIDNull() { return IsNull("ArchiveToID"); }
        }
    }

    public class ServersDataSet : ProxyDataSet
    {
        /// <summary>
        /// A plain ProxyTable with no lookup; the server lookup by id exists only on the pulse
        /// set's ServerTable.
        /// </summary>
        public ProxyTable<ServersRow> Servers { get; private set; }

        public class ServersRow : ProxyRow
        {
            internal ServersRow(DataRowBuilder builder) : base(builder) { }
            public int ServerId { get { return Get<int>(); } set { Set(value); } }
            public string MachineName { get { return Get<string>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
            public string QualifiedName { get { return Get<string>(); } set { Set(value); } }
            public string InstanceName { get { return Get<string>(); } set { Set(value); } }
            public int Port { get { return Get<int>(); } set { Set(value); } }
            public string DefaultTrackPath { get { return Get<string>(); } set { Set(value); } }
            public string DataSource { get { return Get<string>(); } set { Set(value); } }
            public bool IsQualifiedNameNull() { return IsNull("QualifiedName"); }
            public bool IsInstanceNameNull() { return IsNull("InstanceName"); }
            /// <summary>
            /// Port has its own null test, as do QualifiedName, InstanceName and DefaultTrackPath;
            /// MachineName, Description and DataSource have none.
            /// </summary>
            public bool IsPortNull() { return IsNull("Port"); }
            public bool IsDefaultTrackPathNull() { return IsNull("DefaultTrackPath"); }
        }
    }

    public class ProjectsDataSet : ProxyDataSet
    {
        public ProxyTable<ProjectsRow> Projects { get; private set; }

        public class ProjectsRow : ProxyRow
        {
            internal ProjectsRow(DataRowBuilder builder) : base(builder) { }
            public Guid ProjectID { get { return Get<Guid>(); } set { Set(value); } }
            public string ProjectName { get { return Get<string>(); } set { Set(value); } }
            public ProjectMode ProjectMode { get { return Get<ProjectMode>(); } set { Set(value); } }
            public ProjectState ProjectState { get { return Get<ProjectState>(); } set { Set(value); } }
            /// <summary>
            /// SourceEngine and TargetEngine are strings here, while
            /// ProjectModifyDataSet.ProjectRow holds the engines as Guid ids.
            /// </summary>
            public string SourceEngine { get { return Get<string>(); } set { Set(value); } }
            public string TargetEngine { get { return Get<string>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// One project to edit (no row for a new one) and the engines it may use.
    /// </summary>
    public class ProjectModifyDataSet : ProxyDataSet
    {
        public ProxyTable<ProjectRow> Project { get; private set; }
        /// <summary>
        /// Reuses EnginesDataSet.EnginesRow instead of a row class of its own, so engine rows have
        /// the same columns in both sets and a column change there affects this set too.
        /// </summary>
        public ProxyTable<EnginesDataSet.EnginesRow> Engines { get; private set; }

        public class ProjectRow : ProxyRow
        {
            internal ProjectRow(DataRowBuilder builder) : base(builder) { }
            public Guid ProjectID { get { return Get<Guid>(); } set { Set(value); } }
            public string ProjectName { get { return Get<string>(); } set { Set(value); } }
            public ProjectMode ProjectMode { get { return Get<ProjectMode>(); } set { Set(value); } }
            public Guid SourceEngineID { get { return Get<Guid>(); } set { Set(value); } }
            public Guid TargetEngineID { get { return Get<Guid>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// The master's configuration: named parameters and typed settings.
    /// </summary>
    public class ConfigDataSet : ProxyDataSet
    {
        /// <summary>
        /// The only table in this set with a key lookup; FindByParameterName passes the name
        /// straight to Find.
        /// </summary>
        public ParameterDataTable Parameter { get; private set; }
        public ProxyTable<SettingRow> Setting { get; private set; }

        public class ParameterDataTable : ProxyTable<ParameterRow>
        {
            public ParameterRow FindByParameterName(string parameterName) { return Find(parameterName); }
        }

        public class ParameterRow : ProxyRow
        {
            internal ParameterRow(DataRowBuilder builder) : base(builder) { }
            public string ParameterName { get { return Get<string>(); } set { Set(value); } }
            public string ParameterValue { get { return Get<string>(); } set { Set(value); } }
        }

        public class SettingRow : ProxyRow
        {
            internal SettingRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Type is a byte, so only values from 0 to 255 can be stored.
            /// </summary>
            public byte Type { get { return Get<byte>(); } set { Set(value); } }
            public string Value { get { return Get<string>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Outcome of a master call that reports success and a text.
    /// </summary>
    public class ApiResultOfString
    {
        public bool Success { get; set; }
        public string Payload { get; set; }
    }
}
