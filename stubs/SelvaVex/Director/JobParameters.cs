// Stand-in for the maker's SelvaVex.Director.JobParameters: the parameters a job is submitted with, kept in an InfoList.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SelvaVex.Director.Setup;

namespace SelvaVex.Director.JobParameters
{
    /// <summary>
    /// Named values kept in an InfoList under the names of the properties that set them; parts
    /// and lists are sub-lists.
    /// </summary>
    public abstract class ParameterList
    {
        protected ParameterList(InfoList list)
        {
            Parameters = list;
        }

        public InfoList Parameters { get; private set; }

        protected T GetValue<T>([CallerMemberName] string name = null)
        {
            var text = Parameters.GetString(name);
            if (text == null)
            {
                return default(T);
            }
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(type.IsEnum ? Enum.Parse(type, text) : type == typeof(Guid) ? Guid.Parse(text) : Convert.ChangeType(text, type));
        }

        protected void SetValue(object value, [CallerMemberName] string name = null)
        {
            Parameters.SetValue(name, value == null ? null : value.ToString());
        }

        /// <summary>
        /// The sub-list of the name, made on first use.
        /// </summary>
        protected InfoList GetList([CallerMemberName] string name = null)
        {
            var list = Parameters.GetList(name);
            if (list == null)
            {
                Parameters.SetList(name, list = new InfoList(name));
            }
            return list;
        }

        protected List<string> GetStrings([CallerMemberName] string name = null)
        {
            var list = GetList(name);
            return list.ValueKeys.Select(list.GetString).ToList();
        }

        protected void SetStrings(IEnumerable<string> values, [CallerMemberName] string name = null)
        {
            var list = new InfoList(name);
            var index = 0;
            foreach (var value in values ?? Enumerable.Empty<string>())
            {
                list.SetValue((index++).ToString(), value);
            }
            Parameters.SetList(name, list);
        }

        /// <summary>
        /// Adds an item with its name to the sub-list of items of the name.
        /// </summary>
        protected InfoList AddItem(string listName, Guid id, string name)
        {
            var item = new InfoList(id.ToString());
            item.SetValue("Name", name);
            GetList(listName).SetList(id.ToString(), item);
            return item;
        }
    }

    /// <summary>
    /// Base of the job parameter sets: the job type and its named values, which travel to the
    /// track server as the InfoList's XML.
    /// </summary>
    public abstract class JobParameters : ParameterList
    {
        protected JobParameters(int jobTypeId)
            : base(new InfoList("parameters"))
        {
            JobTypeId = jobTypeId;
        }

        public int JobTypeId { get; private set; }

        public string Action { get { return GetValue<string>(); } set { SetValue(value); } }
    }

    /// <summary>
    /// A part of a job's parameters, kept as a sub-list of the job's list.
    /// </summary>
    public class JobParameterPart : ParameterList
    {
        internal JobParameterPart(InfoList list)
            : base(list)
        {
        }
    }

    public class Setup : JobParameters
    {
        public Setup() : base(1) { }

        public string Header { get { return "Setup " + Action; } }
        public DirectorPart Director { get { return new DirectorPart(GetList()); } }
        public ExportPart Export { get { return new ExportPart(GetList()); } }
        public SetupPart SetupPrm { get { return new SetupPart(GetList()); } }
        public EnvironmentPart Environment { get { return new EnvironmentPart(GetList()); } }
        public AuditPart Audit { get { return new AuditPart(GetList()); } }
        public RejectPart Reject { get { return new RejectPart(GetList()); } }
        public RuntrackingPart Runtracking { get { return new RuntrackingPart(GetList()); } }
        public SourceFilesPart SourceFiles { get { return new SourceFilesPart(GetList()); } }

        public class DirectorPart : JobParameterPart
        {
            internal DirectorPart(InfoList list) : base(list) { }
            public DirectorDbCode DirectorDb { get { return GetValue<DirectorDbCode>(); } set { SetValue(value); } }
            public EnvironmentCode EnvironmentCode { get { return GetValue<EnvironmentCode>(); } set { SetValue(value); } }
        }

        public class ExportPart : JobParameterPart
        {
            internal ExportPart(InfoList list) : base(list) { }
            public ExportDbCode ExportDb { get { return GetValue<ExportDbCode>(); } set { SetValue(value); } }
        }

        public class SetupPart : JobParameterPart
        {
            internal SetupPart(InfoList list) : base(list) { }
            public SetupCode SetupCode { get { return GetValue<SetupCode>(); } set { SetValue(value); } }
            public string Engine { get { return GetValue<string>(); } set { SetValue(value); } }
        }

        public class EnvironmentPart : JobParameterPart
        {
            internal EnvironmentPart(InfoList list) : base(list) { }
            public EnvironmentCode Environment { get { return GetValue<EnvironmentCode>(); } set { SetValue(value); } }
            public DirectorDbCode DirectorDb { get { return GetValue<DirectorDbCode>(); } set { SetValue(value); } }
        }

        public class AuditPart : JobParameterPart
        {
            internal AuditPart(InfoList list) : base(list) { }
            public AuditCode Audit { get { return GetValue<AuditCode>(); } set { SetValue(value); } }
        }

        public class RejectPart : JobParameterPart
        {
            internal RejectPart(InfoList list) : base(list) { }
            public RejectProcessingCode Reject { get { return GetValue<RejectProcessingCode>(); } set { SetValue(value); } }
        }

        public class RuntrackingPart : JobParameterPart
        {
            internal RuntrackingPart(InfoList list) : base(list) { }

            public void SetEntities(IEnumerable<MigExportEntityBase> entities)
            {
                foreach (var entity in entities)
                {
                    AddItem("Entities", entity.EntityID, entity.Name);
                }
            }
        }

        public class SourceFilesPart : JobParameterPart
        {
            internal SourceFilesPart(InfoList list) : base(list) { }
            public SourceFilesCode SourceFiles { get { return GetValue<SourceFilesCode>(); } set { SetValue(value); } }
        }
    }

    public class Index : JobParameters
    {
        public Index() : base(2) { }
        public IndexCode IndexCode { get { return GetValue<IndexCode>(); } set { SetValue(value); } }
    }

    /// <summary>
    /// The events of one entity a job is to handle.
    /// </summary>
    public class EntityEvents : JobParameterPart
    {
        internal EntityEvents(InfoList list) : base(list) { }

        public void AddSystemEvent(string engine, string message)
        {
            _Add(engine, Guid.Empty, message);
        }

        public void AddUserEvent(string engine, Guid eventID, string message)
        {
            _Add(engine, eventID, message);
        }

        private void _Add(string engine, Guid eventID, string message)
        {
            var events = GetList("Events");
            var item = new InfoList("Event");
            item.SetValue("Engine", engine);
            item.SetValue("EventID", eventID.ToString());
            item.SetValue("Message", message);
            events.SetList(events.ListKeys.Count().ToString(), item);
        }
    }

    public class ExportEntityExport : JobParameters
    {
        public ExportEntityExport() : base(3) { }
        public int Limit { get { return GetValue<int>(); } set { SetValue(value); } }
        public Guid EntityID { get { return GetValue<Guid>(); } set { SetValue(value); } }
        public string EntityName { get { return GetValue<string>(); } set { SetValue(value); } }
        public ExportImportMode Mode { get { return GetValue<ExportImportMode>(); } set { SetValue(value); } }
        public ProfilingLevel ProfilingLevel { get { return GetValue<ProfilingLevel>(); } set { SetValue(value); } }
        public string Key { get { return GetValue<string>(); } set { SetValue(value); } }
        public bool FastTrack { get { return GetValue<bool>(); } set { SetValue(value); } }
        public Guid ExtensionUsageID { get { return GetValue<Guid>(); } set { SetValue(value); } }
        public Guid FastTrackTargetAuditorUsageID { get { return GetValue<Guid>(); } set { SetValue(value); } }
        public Guid FastTrackTargetUnloaderUsageID { get { return GetValue<Guid>(); } set { SetValue(value); } }
        public string Source { get { return GetValue<string>(); } set { SetValue(value); } }
        public int SetId { get { return GetValue<int>(); } set { SetValue(value); } }

        public EntityEvents AddEntityEvents(Guid entityID, string entityName)
        {
            return new EntityEvents(AddItem("Entities", entityID, entityName));
        }
    }

    public class ExportEntityUnload : JobParameters
    {
        public ExportEntityUnload() : base(4) { }
        public int Limit { get { return GetValue<int>(); } set { SetValue(value); } }
        public Guid ExtensionUsageID { get { return GetValue<Guid>(); } set { SetValue(value); } }

        public void AddEntity(Guid entityID, string entityName)
        {
            AddItem("Entities", entityID, entityName);
        }
    }

    public class ExportEntityResynch : JobParameters
    {
        public ExportEntityResynch() : base(5) { }
        public Guid EntityID { get { return GetValue<Guid>(); } set { SetValue(value); } }
        public string Name { get { return GetValue<string>(); } set { SetValue(value); } }
    }

    public class ItemSet : JobParameters
    {
        public ItemSet() : base(6) { }
        public Guid EntityID { get { return GetValue<Guid>(); } set { SetValue(value); } }
        public string Message { get { return GetValue<string>(); } set { SetValue(value); } }
        public string Engine { get { return GetValue<string>(); } set { SetValue(value); } }
        public Guid EventID { get { return GetValue<Guid>(); } set { SetValue(value); } }
        public int SetId { get { return GetValue<int>(); } set { SetValue(value); } }
        public string Source { get { return GetValue<string>(); } set { SetValue(value); } }
    }

    public class ExportSourceTable : JobParameters
    {
        public ExportSourceTable() : base(7) { }
        public string Table { get { return GetValue<string>(); } set { SetValue(value); } }
        public Guid ItemID { get { return GetValue<Guid>(); } set { SetValue(value); } }
        public bool IncludeReformat { get { return GetValue<bool>(); } set { SetValue(value); } }

        public void AddTable(Guid itemID, string fullName)
        {
            AddItem("Tables", itemID, fullName);
        }
    }

    public class ExportSourceView : JobParameters
    {
        public ExportSourceView() : base(8) { }
        public bool IncludeDescendants { get { return GetValue<bool>(); } set { SetValue(value); } }

        public void AddView(Guid itemID, string fullName)
        {
            AddItem("Views", itemID, fullName);
        }
    }

    public class DataservicesUpdateValuesets : JobParameters
    {
        public DataservicesUpdateValuesets() : base(9) { }
        public string ProjectType { get { return GetValue<string>(); } set { SetValue(value); } }

        public void AddValueset(Guid projectID, Guid itemID, string name)
        {
            AddItem("Valuesets", itemID, name).SetValue("ProjectID", projectID.ToString());
        }
    }

    public class ImportEntityImport : JobParameters
    {
        public ImportEntityImport() : base(10) { }
        public int Limit { get { return GetValue<int>(); } set { SetValue(value); } }
        public string Key { get { return GetValue<string>(); } set { SetValue(value); } }
        public bool IncludeDescendants { get { return GetValue<bool>(); } set { SetValue(value); } }
        public ExportImportMode Mode { get { return GetValue<ExportImportMode>(); } set { SetValue(value); } }
        public ProfilingLevel ProfilingLevel { get { return GetValue<ProfilingLevel>(); } set { SetValue(value); } }
        public Guid ExtensionUsageID { get { return GetValue<Guid>(); } set { SetValue(value); } }

        public void AddEntity(Guid entityID, string entityName)
        {
            AddItem("Entities", entityID, entityName);
        }

        public EntityEvents AddEntityEvents(Guid entityID, string entityName)
        {
            return new EntityEvents(AddItem("Entities", entityID, entityName));
        }

        public void AddSet(int setId, string source)
        {
            var sets = GetList("Sets");
            sets.SetValue(setId.ToString(), source);
        }
    }

    public class Extension : JobParameters
    {
        public Extension() : base(11) { }
        public string ExtensionName { get { return GetValue<string>(); } set { SetValue(value); } }
        public IInfoList ExtensionParameters { get { return GetList(); } }
    }

    public class FileServices : JobParameters
    {
        public FileServices() : base(12) { }
        public MigTrackFolder Folder { get { return GetValue<MigTrackFolder>(); } set { SetValue(value); } }
        public string SubFolder { get { return GetValue<string>(); } set { SetValue(value); } }
        public string ZipFile { get { return GetValue<string>(); } set { SetValue(value); } }
        public List<string> DeleteList { get { return GetStrings(); } set { SetStrings(value); } }
    }
}
