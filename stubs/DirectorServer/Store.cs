// Stand-in for the master server's database: the state in memory, loaded at start from data.xml.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;

namespace DirectorServer
{
    internal static class Store
    {
        // "Table: column[:Type], ..."; the columns marked # make the primary key; the type is from System, String by default.
        private static readonly string[] _schema =
        {
            "Version: MinimumClientVersion",
            "Parameter: #ParameterName, ParameterValue",
            "Setting: #Name, Type:Byte, Value",
            "Option: TrackID:Guid, OptionName, OptionValue, OverriddenValue, OptionType, Description, CanOverride:Boolean, Overridden:Boolean",
            "Concurrency: #Tag, LimitMaster:Int16, LimitTrack:Int16, Dynamic:Boolean",
            "Secret: #Id:Int32, Value",
            "Engine: #EngineID:Guid, EngineName, EngineCode:Int32, InstallationPath, LoadLibrary",
            "Project: #ProjectID:Guid, ProjectName, ProjectMode:Int32, ProjectState:Int32, SourceEngine, TargetEngine",
            "Server: #ServerId:Int32, MachineName, Description, QualifiedName, InstanceName, Port:Int32, DefaultTrackPath, ProcessState:Int32",
            "Track: #TrackID:Guid, ServerId:Int32, ProjectID:Guid, NumberOnServer:Int32, ProcessState:Int32, ProcessId:Int32, ProcessError, Description, IsArchive:Boolean, "
                + "MigrationDB_ServerId:Int32, MigrationDB_Name, MigrationDB_CSFormat, StagingDB_ServerId:Int32, StagingDB_Name, StagingDB_CSFormat, "
                + "ArchiveToID:Guid, Publish:Boolean, ExpireDateOnWeb:DateTime, MaxConcurrency:Int32, GarbageEnabled:Boolean",
            "Folder: #Label, DefaultPath, Hint",
            "FolderPath: #TrackID:Guid, #Label, Path",
            "UserProfile: #TrackID:Guid, #UserId, Profile",
            "Job: #JobId:Int32, TrackID:Guid, Name, Header, JobTypeId:Int32, Parameters, RestartArea, TimeSubmit:DateTime, TimeStart:DateTime, TimeEnd:DateTime, "
                + "JobStateNum:Int32, ExecutionState:Int32, PriorityNum:Int32, BatchSize:Int32, LastInstanceId:Int32, Cancelable:Boolean, Restartable:Boolean",
            "JobInstance: #JobInstanceId:Int32, JobId:Int32, TrackID:Guid, ClientID:Guid, JobStateNum:Int32, ExecutionStateNum:Int32, TimeStart:DateTime, TimeEnd:DateTime, "
                + "CreatedBy, ProcessId:Int32, ProcessName, RuntimeVersion, Profile",
            "JobInstanceLog: ClientID:Guid, Message, LogTypeNum:Int32, LogTime:DateTime",
            "JobEvent: JobId:Int32, EntityID:Guid, EntityName, EventID:Guid, EventName, Message, Severity:Int32, Receiver:Int32, ItemKey, Parameters",
            "ProfileFrame: JobInstanceId:Int32, FrameId, ParentFrameId, ProfilingType, Scope, Count:Int32, TicksInclusive:Int64, TicksExclusive:Int64",
            "ItemSet: TrackID:Guid, SetId:Int32, Type, Source, ItemCount:Int32, OrderDate:DateTime, Ready:Boolean",
            "Event: TrackID:Guid, Export:Boolean, EntityID:Guid, EntityName, EventID:Guid, EventName, Message, EngineLabel, Severity:Int32, SeverityLabel, Receiver:Int32, ReceiverLabel, Count:Int32",
            "Valueset: TrackID:Guid, ProjectID:Guid, ItemID:Guid, Name, ProjectType, ValuesetType:Int32, LastUpdateDate:DateTime, Count:Int32, Baseline:Int32",
            "RunParameter: TrackID:Guid, ProjectID:Guid, ItemID:Guid, Name, Value, DataTypeXml, Description, ProjectType",
            "Entity: #EntityID:Guid, TrackID:Guid, BusinessEntityID:Guid, BusinessEntityName, EntityName, Ready, Source:Int32, Dropped:Int32, Rejected:Int32, Exported:Int32, Difference, Ignored:Boolean",
            "SourceView: TrackID:Guid, ItemID:Guid, FullName, ViewName, HasQueryPlan:Boolean, InScope:Boolean, ForceInScope:Boolean, OptimizeIterations:Int32, LoadedElapsedTicks:Int64, "
                + "Ready:Boolean, LoadedDate:DateTime, BaselineCount:Int32, LoadedCount:Int32, ErrorCount:Int32, AcceptedQueryPlan, CurrentQueryPlan",
            "SourceTable: TrackID:Guid, ItemID:Guid, FullName, TableSchema, TableName, InScope:Boolean, ForceInScope:Boolean, ReformatExtensionID:Guid, FileCount:Int32, "
                + "FileDate:DateTime, FormattedFileDate:DateTime, LoadedFileDate:DateTime, LoadedDate:DateTime, Ready:Boolean, BaselineCount:Int32, LoadedCount:Int32",
            "Extension: #ExtensionClassName, Name, _ExtensionTypeCode:Byte, Parameters",
            "ExtensionUsage: #ID:Guid, TrackID:Guid, Name, IsDefault:Boolean, _ExtensionTypeCode:Byte, ExtensionDisplayName, ExtensionClassName, Parameters",
            "Baseline: #BaselineId:Int32, TrackID:Guid, Time:DateTime, Title, Comment, IsCurrent:Boolean",
        };

        // The highest id given per table, from the rows read at start on, so an id of a deleted row is never given again.
        private static readonly Dictionary<string, int> _lastIds = new Dictionary<string, int>();

        /// <summary>
        /// Every change stays in memory and nothing here writes data.xml back, so, unlike a
        /// database, the state goes back to the file's content each time the application domain
        /// starts.
        /// </summary>
        internal static readonly DataSet Data = _Load();

        private static DataSet _Load()
        {
            var ds = new DataSet("Director");
            foreach (var definition in _schema)
            {
                var parts = definition.Split(':');
                var table = ds.Tables.Add(parts[0]);
                foreach (var column in definition.Substring(parts[0].Length + 1).Split(','))
                {
                    var nameType = column.Trim().Split(':');
                    var dataColumn = table.Columns.Add(nameType[0].TrimStart('#'), Type.GetType("System." + (nameType.Length > 1 ? nameType[1] : "String")));
                    if (nameType[0].StartsWith("#"))
                    {
                        table.PrimaryKey = table.PrimaryKey.Concat(new[] { dataColumn }).ToArray();
                    }
                }
            }
            ds.ReadXml(Path.Combine(HttpRuntime.AppDomainAppPath, "data.xml"), XmlReadMode.IgnoreSchema);
            // Rows read stay Added otherwise, and Mono's LoadDataRow does not find an Added row by its key.
            ds.AcceptChanges();
            foreach (var table in ds.Tables.Cast<DataTable>().Where(t => t.PrimaryKey.Length == 1 && t.PrimaryKey[0].DataType == typeof(int)))
            {
                _lastIds[table.TableName] = table.Rows.Cast<DataRow>().Select(r => (int)r[table.PrimaryKey[0]]).DefaultIfEmpty().Max();
            }
            return ds;
        }

        internal static DataTable Table(string name)
        {
            return Data.Tables[name];
        }

        internal static DataRow Find(string table, object key)
        {
            var row = Data.Tables[table].Rows.Find(key);
            if (row == null)
            {
                throw new ArgumentException(table + " " + key + " does not exist.");
            }
            return row;
        }

        internal static IEnumerable<DataRow> Rows(string table, string column, object value)
        {
            return Data.Tables[table].Rows.Cast<DataRow>().Where(r => value.Equals(r[column]));
        }

        internal static int NextId(string table)
        {
            return ++_lastIds[table];
        }

        /// <summary>Refuses a value that does not parse as the option's type.</summary>
        internal static void CheckOptionValue(DataRow option, string value)
        {
            var type = ((option["OptionType"] as string) ?? string.Empty).Trim().ToLowerInvariant();
            if ((type == "int" && !int.TryParse(value, out _)) || (type == "bool" && !bool.TryParse(value, out _)))
            {
                throw new ArgumentException("'" + value + "' is not a valid " + type + " value for option " + option["OptionName"] + ".");
            }
        }

        /// <summary>Adds a copy of each row to the table, column by column where the names match.</summary>
        internal static T Fill<T>(T table, IEnumerable<DataRow> rows) where T : DataTable
        {
            foreach (var source in rows)
            {
                var row = table.NewRow();
                Copy(source, row);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Copies the columns both rows have, converting to the target's column types.</summary>
        internal static void Copy(DataRow source, DataRow target)
        {
            foreach (DataColumn column in target.Table.Columns)
            {
                if (column.ReadOnly || column.Expression.Length > 0 || !source.Table.Columns.Contains(column.ColumnName))
                {
                    continue;
                }
                var value = source[column.ColumnName];
                if (value is DBNull || column.DataType.IsInstanceOfType(value))
                {
                    target[column] = value;
                }
                else
                {
                    target[column] = column.DataType.IsEnum ? Enum.ToObject(column.DataType, value) : Convert.ChangeType(value, column.DataType);
                }
            }
        }
    }
}
