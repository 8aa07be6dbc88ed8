// Stand-in for the maker's SelvaVex.Director library: state codes, job and entity contracts, secrets.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SelvaVex.Director
{
    /// <summary>
    /// State of a job. The names of one meaning share a value (Canceled/Cancelled,
    /// Succeeded/Completed/Finished, Faulted/Failed/Error, ...).
    /// </summary>
    public enum JobStateCode
    {
        Unknown = 0,
        None = Unknown,
        UnExecuted = 1,
        Pending = UnExecuted,
        Waiting = UnExecuted,
        Running = 2,
        Executing = Running,
        Succeeded = 3,
        Completed = Succeeded,
        Finished = Succeeded,
        Faulted = 4,
        Failed = Faulted,
        Error = Faulted,
        Canceled = 5,
        Cancelled = Canceled,
        Stopped = 6,
        Aborted = 7
    }

    /// <summary>
    /// State of a server or track process.
    /// </summary>
    public enum ProcessState
    {
        Offline = 0,
        NotAvailable = 1,
        Stopped = 2,
        Idle = Stopped,
        Starting = 3,
        Ready = 4,
        Running = 5,
        Connected = Running,
        Error = 6,
        Faulted = Error,
        Completed = Stopped,
        Pending = Starting
    }

    public static class ProcessStateExtensions
    {
        /// <summary>
        /// True when the process answers calls: ready, or (with includeBusy) running a job.
        /// </summary>
        public static bool IsResponsive(this ProcessState state, bool includeBusy = true)
        {
            return state == ProcessState.Ready || (includeBusy && state == ProcessState.Running);
        }
    }

    public enum ExecutionStateCode
    {
        Queued = 0,
        Active = 1,
        Ended = 2
    }

    public static class ExecutionStateCodeExtensions
    {
        public static bool CanCancel(this ExecutionStateCode state)
        {
            return state != ExecutionStateCode.Ended;
        }
    }

    public enum LogTypeCode
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }

    public enum PriorityCode
    {
        Low = 0,
        Normal = 1,
        High = 2
    }

    public enum SettingType : byte
    {
        Setting = 0
    }

    /// <summary>
    /// Kind of a track extension; the older names share the value of the newer ones.
    /// </summary>
    public enum ExtensionType : byte
    {
        ExportEntityExport = 1,
        ExportEntity = ExportEntityExport,
        ImportEntityImport = 2,
        Import = ImportEntityImport,
        ExportSerializer = 3,
        ImportDeserializer = 4,
        ExportFilesUnloader = 5,
        ImportFilesUnloader = 6
    }

    public enum MigTrackFolder
    {
        Valueset,
        ExportSourceRoot,
        Unloaded
    }

    public interface IJobInstance
    {
        string Log { get; }
        JobStateCode State { get; }
        void Wait(bool throwOnFaulted);
        event Action<JobStateCode> Finished;
    }

    public class MigJobFaultedException : Exception
    {
        public MigJobFaultedException(string log)
            : base("The job faulted." + Environment.NewLine + log)
        {
            Log = log;
        }

        public string Log { get; private set; }
    }

    public abstract class MigBusinessEntityBase
    {
        public abstract Guid ID { get; }
        public abstract string Name { get; }
        public abstract IEnumerable<MigExportEntityBase> ExportEntities { get; }
        public abstract MigExportEntityBase this[Guid exportEntityID] { get; }
        public abstract bool ContainsExportEntity(Guid exportEntityID);
        public abstract bool TryGetExportEntity(Guid exportEntityID, out MigExportEntityBase exportEntity);
    }

    public abstract class MigExportEntityBase
    {
        public abstract string Name { get; }
        public abstract Guid EntityID { get; }
        public abstract MigBusinessEntityBase BusinessEntity { get; }
    }

    /// <summary>
    /// A named secret kept by the master server; travels as XML text.
    /// </summary>
    public class Secret
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        public string Serialize()
        {
            return new XElement("Secret", new XAttribute("Id", Id), Name == null ? null : new XAttribute("Name", Name),
                Value == null ? null : new XAttribute("Value", Value)).ToString(SaveOptions.DisableFormatting);
        }

        public static Secret Deserialize(string xml)
        {
            var element = XElement.Parse(xml);
            return new Secret { Id = (int)element.Attribute("Id"), Name = (string)element.Attribute("Name"), Value = (string)element.Attribute("Value") };
        }
    }
}
