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

        protected string GetValue([CallerMemberName] string name = null)
        {
            return Parameters.GetString(name);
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
    public class DataservicesUpdateValuesets : JobParameters
    {
        public DataservicesUpdateValuesets() : base(9) { }
        public string ProjectType { get { return GetValue<string>(); } set { SetValue(value); } }

        public void AddValueset(Guid projectID, Guid itemID, string name)
        {
            AddItem("Valuesets", itemID, name).SetValue("ProjectID", projectID.ToString());
        }
    }

    public class Extension : JobParameters
    {
        public Extension() : base(12) { }
        public string ExtensionName { get { return GetValue<string>(); } set { SetValue(value); } }
        public IInfoList ExtensionParameters { get { return GetList(); } }
    }

}
