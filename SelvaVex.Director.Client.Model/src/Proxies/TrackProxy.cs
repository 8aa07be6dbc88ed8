/*
 * Defines the typed data sets exchanged with the track service. Each class derives from
 * ProxyDataSet, exposes its tables as ProxyTable properties with private setters, and nests one
 * row class per table. Those row classes read and write columns through the inherited Get<T> and
 * Set. Row constructors are internal and take a DataRowBuilder, so rows are made by their tables,
 * never by callers. Where a column may be empty, the row adds IsXNull checks that name the column
 * as a string, and a few rows derive an enum or an XElement from stored values. OptionsDataSet and
 * PipelineConcurrencyDataSet reuse the master proxy's shapes under this namespace, and
 * ExtensionUsage is a plain class with no table behind it.
 */
using System;
using System.Data;
using System.Xml.Linq;
using SelvaVex.Director;

namespace SelvaVex.Director.Client.Model.TrackProxy
{
    /// <summary>
    /// Adds nothing to the master proxy's OptionsDataSet. It only gives this namespace its own type
    /// with the inherited tables and columns.
    /// </summary>
    public class OptionsDataSet : MasterProxy.OptionsDataSet
    {
    }

    /// <summary>
    /// Like OptionsDataSet above, this reuses the master proxy's shape unchanged under this
    /// namespace.
    /// </summary>
    public class PipelineConcurrencyDataSet : MasterProxy.PipelineConcurrencyDataSet
    {
    }

    public class GlobalCounterDataSet : ProxyDataSet
    {
        /// <summary>
        /// The setter is private, so outside code can read the table and its rows but cannot
        /// replace the table object. Every table property in this file follows that rule.
        /// </summary>
        public ProxyTable<GlobalCounterRow> GlobalCounter { get; private set; }

        public class GlobalCounterRow : ProxyRow
        {
            /// <summary>
            /// A DataRowBuilder has no public constructor and only comes from a DataTable. Together
            /// with the internal access, this means rows of this type are created by their table,
            /// never with new from outside the assembly.
            /// </summary>
            internal GlobalCounterRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Get and Set receive no column name from this file, so which column each property
            /// reaches is not decided here. Renaming a property should be checked against the
            /// table's column names.
            /// </summary>
            public string CounterId { get { return Get<string>(); } set { Set(value); } }
            public DateTime IntervalEnd { get { return Get<DateTime>(); } set { Set(value); } }
        }
    }

    public class ItemSetListDataSet : ProxyDataSet
    {
        public ProxyTable<ItemSetRow> ItemSet { get; private set; }

        public class ItemSetRow : ProxyRow
        {
            internal ItemSetRow(DataRowBuilder builder) : base(builder) { }
            public int SetId { get { return Get<int>(); } set { Set(value); } }
            public string Type { get { return Get<string>(); } set { Set(value); } }
            public string Source { get { return Get<string>(); } set { Set(value); } }
            public int ItemCount { get { return Get<int>(); } set { Set(value); } }
            public DateTime OrderDate { get { return Get<DateTime>(); } set { Set(value); } }
            /// <summary>
            /// Ready is a plain bool here with no IsReadyNull check, unlike the source view and
            /// source table rows below.
            /// </summary>
            public bool Ready { get { return Get<bool>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Events the entities of a track met, counted per entity and event.
    /// </summary>
    public class EventListDataSet : ProxyDataSet
    {
        public ProxyTable<EventRow> Event { get; private set; }

        public class EventRow : ProxyRow
        {
            internal EventRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Each row pairs an entity with an event by their Guids, and the names come along as
            /// text, so no lookup is needed to show them.
            /// </summary>
            public Guid EntityID { get { return Get<Guid>(); } set { Set(value); } }
            public string EntityName { get { return Get<string>(); } set { Set(value); } }
            public Guid EventID { get { return Get<Guid>(); } set { Set(value); } }
            public string EventName { get { return Get<string>(); } set { Set(value); } }
            public string Message { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// The engine, severity and receiver arrive only as text labels. Unlike
            /// JobEventListDataSet's EventRow, this row has no numeric Severity or Receiver beside
            /// them.
            /// </summary>
            public string EngineLabel { get { return Get<string>(); } set { Set(value); } }
            public string SeverityLabel { get { return Get<string>(); } set { Set(value); } }
            public string ReceiverLabel { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Count and Items are two separate ints, and neither is derived from the other in this
            /// row.
            /// </summary>
            public int Count { get { return Get<int>(); } set { Set(value); } }
            public int Items { get { return Get<int>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Export state per entity; the column order is the grid's.
    /// </summary>
    public class ExportEntityStatusList : ProxyDataSet
    {
        /// <summary>
        /// Typed as EntityDataTable rather than a bare ProxyTable so that callers get
        /// FindByEntityID.
        /// </summary>
        public EntityDataTable Entity { get; private set; }

        public class EntityDataTable : ProxyTable<EntityRow>
        {
            /// <summary>
            /// Passes the id straight to the inherited Find, so what happens when no row matches is
            /// decided by ProxyTable, not here.
            /// </summary>
            public EntityRow FindByEntityID(Guid entityID) { return Find(entityID); }
        }

        public class EntityRow : ProxyRow
        {
            internal EntityRow(DataRowBuilder builder) : base(builder) { }
            public string BusinessEntityName { get { return Get<string>(); } set { Set(value); } }
            public Guid EntityID { get { return Get<Guid>(); } set { Set(value); } }
            /// <summary>
            /// Ready is text in this row, while other rows in this file keep Ready as a bool, so
            /// code comparing the two must convert.
            /// </summary>
            public string Ready { get { return Get<string>(); } set { Set(value); } }
            public string EntityName { get { return Get<string>(); } set { Set(value); } }
            public int Source { get { return Get<int>(); } set { Set(value); } }
            public int Dropped { get { return Get<int>(); } set { Set(value); } }
            public int Rejected { get { return Get<int>(); } set { Set(value); } }
            public int Exported { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// Difference is stored as text, and this row does not compute it from Source, Dropped,
            /// Rejected and Exported.
            /// </summary>
            public string Difference { get { return Get<string>(); } set { Set(value); } }
            public bool Ignored { get { return Get<bool>(); } set { Set(value); } }
        }
    }

    public class ExportSourceViewStatusList : ProxyDataSet
    {
        public ProxyTable<SourceViewRow> SourceView { get; private set; }

        public class SourceViewRow : ProxyRow
        {
            internal SourceViewRow(DataRowBuilder builder) : base(builder) { }
            public Guid ItemID { get { return Get<Guid>(); } set { Set(value); } }
            public string FullName { get { return Get<string>(); } set { Set(value); } }
            public string ViewName { get { return Get<string>(); } set { Set(value); } }
            public bool HasQueryPlan { get { return Get<bool>(); } set { Set(value); } }
            public bool InScope { get { return Get<bool>(); } set { Set(value); } }
            /// <summary>
            /// InScope and ForceInScope are separate flags, and nothing here combines them into one
            /// effective value.
            /// </summary>
            public bool ForceInScope { get { return Get<bool>(); } set { Set(value); } }
            public int OptimizeIterations { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// Elapsed time is kept as raw long ticks here, not as the TimeSpan the job rows below
            /// use.
            /// </summary>
            public long LoadedElapsedTicks { get { return Get<long>(); } set { Set(value); } }
            public bool Ready { get { return Get<bool>(); } set { Set(value); } }
            public DateTime LoadedDate { get { return Get<DateTime>(); } set { Set(value); } }
            public int BaselineCount { get { return Get<int>(); } set { Set(value); } }
            public int LoadedCount { get { return Get<int>(); } set { Set(value); } }
            public int ErrorCount { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// The column names here are passed as strings spelled like the properties above, so
            /// renaming a property leaves these strings untouched. These checks let a caller tell
            /// an empty column from a value without reading the typed property.
            /// </summary>
            public bool IsOptimizeIterationsNull() { return IsNull("OptimizeIterations"); }
            public bool IsLoadedElapsedTicksNull() { return IsNull("LoadedElapsedTicks"); }
            public bool IsReadyNull() { return IsNull("Ready"); }
        }
    }

    /// <summary>
    /// Source tables of an export with their files, the reformatters that may read them and the
    /// folders the files are in.
    /// </summary>
    public class ExportSourceTableStatusList : ProxyDataSet
    {
        public ProxyTable<SourceTableRow> SourceTable { get; private set; }
        public ProxyTable<ReformatterRow> Reformatter { get; private set; }
        public ProxyTable<LocationRow> Location { get; private set; }

        public class SourceTableRow : ProxyRow
        {
            internal SourceTableRow(DataRowBuilder builder) : base(builder) { }
            public Guid ItemID { get { return Get<Guid>(); } set { Set(value); } }
            public string FullName { get { return Get<string>(); } set { Set(value); } }
            public string TableSchema { get { return Get<string>(); } set { Set(value); } }
            public string TableName { get { return Get<string>(); } set { Set(value); } }
            public bool InScope { get { return Get<bool>(); } set { Set(value); } }
            public bool ForceInScope { get { return Get<bool>(); } set { Set(value); } }
            /// <summary>
            /// ReformatExtensionID is a Guid, the same type as ReformatterRow.ID, but this file
            /// declares no relation between the two tables, so any matching is up to the caller.
            /// </summary>
            public Guid ReformatExtensionID { get { return Get<Guid>(); } set { Set(value); } }
            public int FileCount { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// Four separate dates trace one table's files: FileDate, FormattedFileDate,
            /// LoadedFileDate and LoadedDate. Each may be empty, as the checks below show.
            /// </summary>
            public DateTime FileDate { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime FormattedFileDate { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime LoadedFileDate { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime LoadedDate { get { return Get<DateTime>(); } set { Set(value); } }
            public bool Ready { get { return Get<bool>(); } set { Set(value); } }
            public int BaselineCount { get { return Get<int>(); } set { Set(value); } }
            public int LoadedCount { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// The only column in this file that holds an object rather than a scalar, string, enum
            /// or TimeSpan. The row stores whatever Image is set.
            /// </summary>
            public System.Drawing.Image Image { get { return Get<System.Drawing.Image>(); } set { Set(value); } }
            public bool IsFileDateNull() { return IsNull("FileDate"); }
            public bool IsFormattedFileDateNull() { return IsNull("FormattedFileDate"); }
            public bool IsLoadedFileDateNull() { return IsNull("LoadedFileDate"); }
            public bool IsLoadedDateNull() { return IsNull("LoadedDate"); }
            public bool IsReadyNull() { return IsNull("Ready"); }
        }

        public class ReformatterRow : ProxyRow
        {
            internal ReformatterRow(DataRowBuilder builder) : base(builder) { }
            public Guid ID { get { return Get<Guid>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// IsDefault is a flag on each row, and nothing here keeps it true on only one
            /// reformatter.
            /// </summary>
            public bool IsDefault { get { return Get<bool>(); } set { Set(value); } }
        }

        public class LocationRow : ProxyRow
        {
            internal LocationRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// LocationRow has no key linking it to SourceTableRow here. Each row carries only a
            /// Path.
            /// </summary>
            public string Path { get { return Get<string>(); } set { Set(value); } }
        }
    }

    public class JobListDataSet : ProxyDataSet
    {
        public ProxyTable<JobRow> Job { get; private set; }

        public class JobRow : ProxyRow
        {
            internal JobRow(DataRowBuilder builder) : base(builder) { }
            public int JobId { get { return Get<int>(); } set { Set(value); } }
            public int JobTypeId { get { return Get<int>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public string Header { get { return Get<string>(); } set { Set(value); } }
            public int LastInstanceId { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// Read as the ExecutionStateCode enum through Get&lt;T&gt;, while JobInstanceRow below
            /// keeps ExecutionStateNum as a plain int.
            /// </summary>
            public ExecutionStateCode ExecutionState { get { return Get<ExecutionStateCode>(); } set { Set(value); } }
            public int PriorityNum { get { return Get<int>(); } set { Set(value); } }
            public bool Cancelable { get { return Get<bool>(); } set { Set(value); } }
            public bool Restartable { get { return Get<bool>(); } set { Set(value); } }
            public DateTime TimeSubmit { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime TimeStart { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime TimeEnd { get { return Get<DateTime>(); } set { Set(value); } }
            /// <summary>
            /// Elapsed is its own column and is not computed here from TimeStart and TimeEnd.
            /// </summary>
            public TimeSpan Elapsed { get { return Get<TimeSpan>(); } set { Set(value); } }
            public int JobStateNum { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// JobStateSort is a separate int beside JobStateNum, and this row does not derive one
            /// from the other.
            /// </summary>
            public int JobStateSort { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// PriorityNum can be empty, so this check comes before relying on its int value.
            /// </summary>
            public bool IsPriorityNumNull() { return IsNull("PriorityNum"); }
        }
    }

    public class JobInfoDataSet : ProxyDataSet
    {
        public ProxyTable<JobRow> Job { get; private set; }

        /// <summary>
        /// This JobRow is a different nested type from JobListDataSet.JobRow despite the shared
        /// name, so references must qualify it with its outer class.
        /// </summary>
        public class JobRow : ProxyRow
        {
            internal JobRow(DataRowBuilder builder) : base(builder) { }
            public int BatchSize { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// Parameters is plain text here; unlike ExtensionUsageRow, this row adds no parsed XML
            /// view of it.
            /// </summary>
            public string Parameters { get { return Get<string>(); } set { Set(value); } }
            public string RestartArea { get { return Get<string>(); } set { Set(value); } }
            public bool IsRestartAreaNull() { return IsNull("RestartArea"); }
        }
    }

    public class JobEventListDataSet : ProxyDataSet
    {
        /// <summary>
        /// EventDataTable adds no members; it only gives the table a named type.
        /// </summary>
        public EventDataTable Event { get; private set; }

        public class EventDataTable : ProxyTable<EventRow>
        {
        }

        public class EventRow : ProxyRow
        {
            internal EventRow(DataRowBuilder builder) : base(builder) { }
            public Guid EntityID { get { return Get<Guid>(); } set { Set(value); } }
            public string EntityName { get { return Get<string>(); } set { Set(value); } }
            public Guid EventID { get { return Get<Guid>(); } set { Set(value); } }
            public string EventName { get { return Get<string>(); } set { Set(value); } }
            public string Message { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Severity and Receiver come both as ints and as their SeverityLabel and ReceiverLabel
            /// text.
            /// </summary>
            public int Severity { get { return Get<int>(); } set { Set(value); } }
            public int Receiver { get { return Get<int>(); } set { Set(value); } }
            public string SeverityLabel { get { return Get<string>(); } set { Set(value); } }
            public string ReceiverLabel { get { return Get<string>(); } set { Set(value); } }
            public int Count { get { return Get<int>(); } set { Set(value); } }
            public int Items { get { return Get<int>(); } set { Set(value); } }
        }
    }

    public class JobConcurrencyDataSet : ProxyDataSet
    {
        /// <summary>
        /// Executor lists job instances with their priority, and Max holds the concurrency ceiling
        /// in its own table.
        /// </summary>
        public ProxyTable<ExecutorRow> Executor { get; private set; }
        public ProxyTable<MaxRow> Max { get; private set; }

        public class ExecutorRow : ProxyRow
        {
            internal ExecutorRow(DataRowBuilder builder) : base(builder) { }
            public int JobId { get { return Get<int>(); } set { Set(value); } }
            public int JobInstanceId { get { return Get<int>(); } set { Set(value); } }
            public int Priority { get { return Get<int>(); } set { Set(value); } }
        }

        public class MaxRow : ProxyRow
        {
            internal MaxRow(DataRowBuilder builder) : base(builder) { }
            public int MaxConcurrency { get { return Get<int>(); } set { Set(value); } }
        }
    }

    public class JobInstanceDataSet : ProxyDataSet
    {
        public ProxyTable<JobInstanceRow> JobInstance { get; private set; }

        public class JobInstanceRow : ProxyRow
        {
            internal JobInstanceRow(DataRowBuilder builder) : base(builder) { }
            public int JobInstanceId { get { return Get<int>(); } set { Set(value); } }
            public int JobId { get { return Get<int>(); } set { Set(value); } }
            public Guid ClientID { get { return Get<Guid>(); } set { Set(value); } }
            /// <summary>
            /// ExecutionStateNum and JobStateNum are plain ints here, not the ExecutionStateCode
            /// enum used in JobListDataSet.
            /// </summary>
            public int ExecutionStateNum { get { return Get<int>(); } set { Set(value); } }
            public int JobStateNum { get { return Get<int>(); } set { Set(value); } }
            public DateTime TimeStart { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime TimeEnd { get { return Get<DateTime>(); } set { Set(value); } }
            public TimeSpan Elapsed { get { return Get<TimeSpan>(); } set { Set(value); } }
            public string Profile { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// RuntimeVersion is text, and this row does not parse or compare it.
            /// </summary>
            public string RuntimeVersion { get { return Get<string>(); } set { Set(value); } }
            public int ProcessId { get { return Get<int>(); } set { Set(value); } }
            public string ProcessName { get { return Get<string>(); } set { Set(value); } }
            public string CreatedBy { get { return Get<string>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// One job instance with its log lines and the run parameters it used.
    /// </summary>
    public class JobInstanceLogDataSet : ProxyDataSet
    {
        public ProxyTable<JobInstanceRow> JobInstance { get; private set; }
        public ProxyTable<JobInstanceLogRow> JobInstanceLog { get; private set; }
        /// <summary>
        /// RunParameterRow carries JobInstanceId, which ties each parameter to a row in the
        /// JobInstance table of the same set.
        /// </summary>
        public ProxyTable<RunParameterRow> RunParameter { get; private set; }

        public class JobInstanceRow : ProxyRow
        {
            internal JobInstanceRow(DataRowBuilder builder) : base(builder) { }
            public int JobInstanceId { get { return Get<int>(); } set { Set(value); } }
            public int JobStateNum { get { return Get<int>(); } set { Set(value); } }
            public DateTime TimeEnd { get { return Get<DateTime>(); } set { Set(value); } }
            /// <summary>
            /// Elapsed time appears twice: ElapsedSeconds as an int that may be empty, and Elapsed
            /// as a TimeSpan. This row keeps no rule tying the two.
            /// </summary>
            public int ElapsedSeconds { get { return Get<int>(); } set { Set(value); } }
            public TimeSpan Elapsed { get { return Get<TimeSpan>(); } set { Set(value); } }
            public string Profile { get { return Get<string>(); } set { Set(value); } }
            public bool IsTimeEndNull() { return IsNull("TimeEnd"); }
            public bool IsElapsedSecondsNull() { return IsNull("ElapsedSeconds"); }
            public bool IsProfileNull() { return IsNull("Profile"); }
        }

        public class JobInstanceLogRow : ProxyRow
        {
            internal JobInstanceLogRow(DataRowBuilder builder) : base(builder) { }
            public string Message { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// LogTypeNum is an int, and no enum view of it is given here.
            /// </summary>
            public int LogTypeNum { get { return Get<int>(); } set { Set(value); } }
        }

        public class RunParameterRow : ProxyRow
        {
            internal RunParameterRow(DataRowBuilder builder) : base(builder) { }
            public int JobInstanceId { get { return Get<int>(); } set { Set(value); } }
            public Guid ItemID { get { return Get<Guid>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public string Value { get { return Get<string>(); } set { Set(value); } }
        }
    }

    public class GarbageLogDataSet : ProxyDataSet
    {
        public ProxyTable<LogRow> Log { get; private set; }

        public class LogRow : ProxyRow
        {
            internal LogRow(DataRowBuilder builder) : base(builder) { }
            public DateTime LogTime { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime EndTime { get { return Get<DateTime>(); } set { Set(value); } }
            public TimeSpan Elapsed { get { return Get<TimeSpan>(); } set { Set(value); } }
            /// <summary>
            /// Deleted is an int count for a whole run, and the per-table counts sit in
            /// GarbageLogDetailDataSet.
            /// </summary>
            public int Deleted { get { return Get<int>(); } set { Set(value); } }
        }
    }

    public class GarbageLogDetailDataSet : ProxyDataSet
    {
        public ProxyTable<LogDetailRow> LogDetail { get; private set; }

        public class LogDetailRow : ProxyRow
        {
            internal LogDetailRow(DataRowBuilder builder) : base(builder) { }
            public string TableName { get { return Get<string>(); } set { Set(value); } }
            public DateTime StartTime { get { return Get<DateTime>(); } set { Set(value); } }
            public DateTime EndTime { get { return Get<DateTime>(); } set { Set(value); } }
            public TimeSpan Elapsed { get { return Get<TimeSpan>(); } set { Set(value); } }
            public int Deleted { get { return Get<int>(); } set { Set(value); } }
            public string ErrorMessage { get { return Get<string>(); } set { Set(value); } }
            public string StatementText { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// ErrorMessage may be empty, and this check tells that case apart from a message
            /// without reading the property.
            /// </summary>
            public bool IsErrorMessageNull() { return IsNull("ErrorMessage"); }
        }
    }

    /// <summary>
    /// Profiling frames of a job instance; a frame's parent is named by ParentFrameId.
    /// </summary>
    public class ProfileFrameDataSet : ProxyDataSet
    {
        public FrameDataTable Frame { get; private set; }

        /// <summary>
        /// FrameDataTable adds no members; it only gives the table a named type.
        /// </summary>
        public class FrameDataTable : ProxyTable<FrameRow>
        {
        }

        public class FrameRow : ProxyRow
        {
            internal FrameRow(DataRowBuilder builder) : base(builder) { }
            public string FrameId { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Building the frame tree means matching each ParentFrameId to another row's FrameId.
            /// This file adds no index or lookup for that, so callers scan or index the rows
            /// themselves.
            /// </summary>
            public string ParentFrameId { get { return Get<string>(); } set { Set(value); } }
            public string ProfilingType { get { return Get<string>(); } set { Set(value); } }
            public string Scope { get { return Get<string>(); } set { Set(value); } }
            public int Count { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// Inclusive and exclusive ticks are both stored as given, and neither is computed from
            /// the other here.
            /// </summary>
            public long TicksInclusive { get { return Get<long>(); } set { Set(value); } }
            public long TicksExclusive { get { return Get<long>(); } set { Set(value); } }
        }
    }

    public class ValuesetListDataSet : ProxyDataSet
    {
        public ProxyTable<ValuesetRow> Valueset { get; private set; }

        public class ValuesetRow : ProxyRow
        {
            internal ValuesetRow(DataRowBuilder builder) : base(builder) { }
            public Guid ProjectID { get { return Get<Guid>(); } set { Set(value); } }
            public Guid ItemID { get { return Get<Guid>(); } set { Set(value); } }
            public string ProjectType { get { return Get<string>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// ValuesetType is a plain int, with no enum cast like the one ExtensionType gets
            /// below.
            /// </summary>
            public int ValuesetType { get { return Get<int>(); } set { Set(value); } }
            public DateTime LastUpdateDate { get { return Get<DateTime>(); } set { Set(value); } }
            public int Baseline { get { return Get<int>(); } set { Set(value); } }
            public int Count { get { return Get<int>(); } set { Set(value); } }
        }
    }

    public class RunparameterDataSet : ProxyDataSet
    {
        public ProxyTable<RunParameterRow> RunParameter { get; private set; }

        public class RunParameterRow : ProxyRow
        {
            internal RunParameterRow(DataRowBuilder builder) : base(builder) { }
            public Guid ProjectID { get { return Get<Guid>(); } set { Set(value); } }
            public Guid ItemID { get { return Get<Guid>(); } set { Set(value); } }
            public string ProjectType { get { return Get<string>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public string Value { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// DataTypeXml is kept as text, and this row does not parse it.
            /// </summary>
            public string DataTypeXml { get { return Get<string>(); } set { Set(value); } }
            public string Description { get { return Get<string>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// The extension usages of a track and the extensions they may use; parameters travel as
    /// XML text.
    /// </summary>
    public class ExtensionUsageDataSet : ProxyDataSet
    {
        public ProxyTable<ExtensionUsageRow> ExtensionUsage { get; private set; }
        public ProxyTable<ExtensionRow> Extension { get; private set; }

        public class ExtensionUsageRow : ProxyRow
        {
            internal ExtensionUsageRow(DataRowBuilder builder) : base(builder) { }
            public Guid ID { get { return Get<Guid>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public bool IsDefault { get { return Get<bool>(); } set { Set(value); } }
            /// <summary>
            /// The stored extension type is a raw byte, and the ExtensionType property below is the
            /// typed view of it.
            /// </summary>
            public byte _ExtensionTypeCode { get { return Get<byte>(); } set { Set(value); } }
            public string ExtensionDisplayName { get { return Get<string>(); } set { Set(value); } }
            public string ExtensionClassName { get { return Get<string>(); } set { Set(value); } }
            public string Parameters { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// A plain cast with no range check: a byte that matches no ExtensionType member gives
            /// an undefined enum value rather than an exception.
            /// </summary>
            public ExtensionType ExtensionType { get { return (ExtensionType)_ExtensionTypeCode; } }
            /// <summary>
            /// Parses Parameters on every read, so edits to the returned XElement never write back.
            /// A null or malformed Parameters makes XElement.Parse throw.
            /// </summary>
            public XElement ParameterXml { get { return XElement.Parse(Parameters); } }
        }

        public class ExtensionRow : ProxyRow
        {
            internal ExtensionRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// ExtensionClassName appears in both ExtensionUsageRow and ExtensionRow, but this file
            /// declares no relation between them.
            /// </summary>
            public string ExtensionClassName { get { return Get<string>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public byte _ExtensionTypeCode { get { return Get<byte>(); } set { Set(value); } }
            public string Parameters { get { return Get<string>(); } set { Set(value); } }
            public ExtensionType ExtensionType { get { return (ExtensionType)_ExtensionTypeCode; } }
            /// <summary>
            /// Same parse-on-read rule as ExtensionUsageRow.ParameterXml: nothing is cached, and
            /// bad XML throws.
            /// </summary>
            public XElement ParameterXml { get { return XElement.Parse(Parameters); } }
        }
    }

    /// <summary>The valuesets a data services setup fills again.</summary>
    public class DataServicesPreviewDataSet : ProxyDataSet
    {
        public ProxyTable<ValuesetRow> Valueset { get; private set; }

        public class ValuesetRow : ProxyRow
        {
            internal ValuesetRow(DataRowBuilder builder) : base(builder) { }
            public string ProjectType { get { return Get<string>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Only three columns: the valueset's ProjectType, Name and Count. No ids are carried,
            /// unlike ValuesetListDataSet.
            /// </summary>
            public int Count { get { return Get<int>(); } set { Set(value); } }
        }
    }

    /// <summary>The source tables a source setup drops or loads again.</summary>
    public class ExportSetupPreview : ProxyDataSet
    {
        public ProxyTable<TableRow> Table { get; private set; }

        public class TableRow : ProxyRow
        {
            internal TableRow(DataRowBuilder builder) : base(builder) { }
            public string FullName { get { return Get<string>(); } set { Set(value); } }
            public int LoadedCount { get { return Get<int>(); } set { Set(value); } }
            /// <summary>
            /// Action is free text, and nothing here restricts it to a fixed set of values.
            /// </summary>
            public string Action { get { return Get<string>(); } set { Set(value); } }
        }
    }

    public class AssemblyDataSet : ProxyDataSet
    {
        public ProxyTable<AssemblyRow> Assembly { get; private set; }

        public class AssemblyRow : ProxyRow
        {
            internal AssemblyRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            public string Version { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Name, Version and Location are all kept as strings, and none is parsed here.
            /// </summary>
            public string Location { get { return Get<string>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Declares no tables beyond what ProxyDataSet supplies.
    /// </summary>
    public class ImportEntityStatusList : ProxyDataSet
    {
    }

    public class JobEventParameterDataSet : ProxyDataSet
    {
        public ProxyTable<SampleRow> Sample { get; private set; }

        public class SampleRow : ProxyRow
        {
            internal SampleRow(DataRowBuilder builder) : base(builder) { }
            public string ItemKey { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Parameters is plain text per sample, keyed by ItemKey, and this row does not parse
            /// it.
            /// </summary>
            public string Parameters { get { return Get<string>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// Like ImportEntityStatusList, this declares no tables of its own.
    /// </summary>
    public class PerformanceCounterDataSet : ProxyDataSet
    {
    }

    public class BaselineDataSet : ProxyDataSet
    {
        public ProxyTable<BaselineRow> Baseline { get; private set; }

        public class BaselineRow : ProxyRow
        {
            internal BaselineRow(DataRowBuilder builder) : base(builder) { }
            public int BaselineId { get { return Get<int>(); } set { Set(value); } }
            public DateTime Time { get { return Get<DateTime>(); } set { Set(value); } }
            public string Title { get { return Get<string>(); } set { Set(value); } }
            public string Comment { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// IsCurrent is a flag on each row, and nothing here keeps it true on only one
            /// baseline.
            /// </summary>
            public bool IsCurrent { get { return Get<bool>(); } set { Set(value); } }
        }
    }

    /// <summary>
    /// An extension usage a job may be run with.
    /// </summary>
    public class ExtensionUsage
    {
        /// <summary>
        /// Unlike ExtensionUsageRow, this is a plain object with no table behind it, so setting its
        /// properties changes no data set.
        /// </summary>
        public Guid ID { get; set; }
        public string Name { get; set; }
        public bool IsDefault { get; set; }
    }
}

namespace SelvaVex.Director.Client.Model.TrackProxy.ProfileFrameDataSetTableAdapters
{
    /// <summary>
    /// The frames come from the track service; no table adapter reads them locally.
    /// </summary>
    public static class TableAdapterManager
    {
    }
}
