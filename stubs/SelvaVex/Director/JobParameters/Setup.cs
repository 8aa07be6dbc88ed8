// Stand-in for the maker's setup job parameters: the step (Action) and each step's code, kept in sub-lists of the InfoList.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SelvaVex.Director.Public;
using SelvaVex.Director.Setup;

namespace SelvaVex.Director.JobParameters
{
    public class Setup : JobParameters
    {
        public Setup()
            : base(2)
        {
        }

        public string Action
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        /// <summary>The job's caption: the step it runs.</summary>
        public string Header
        {
            get { return "Setup " + Action; }
        }

        public DirectorStep Director { get { return new DirectorStep(_List()); } }
        public ExportStep Export { get { return new ExportStep(_List()); } }
        public SetupStep SetupPrm { get { return new SetupStep(_List()); } }
        public EnvironmentStep Environment { get { return new EnvironmentStep(_List()); } }
        public AuditStep Audit { get { return new AuditStep(_List()); } }
        public RejectStep Reject { get { return new RejectStep(_List()); } }
        public RuntrackingStep Runtracking { get { return new RuntrackingStep(_List()); } }
        public SourceFilesStep SourceFiles { get { return new SourceFilesStep(_List()); } }

        /// <summary>The sub-list of the step's values, named like the step, made when first asked for.</summary>
        private InfoList _List([CallerMemberName] string name = null)
        {
            var list = Parameters.GetList(name);
            if (list == null)
            {
                Parameters.SetList(name, list = new InfoList(name));
            }
            return list;
        }

        public abstract class Step
        {
            protected Step(InfoList list)
            {
                List = list;
            }

            protected InfoList List { get; private set; }

            protected T Get<T>([CallerMemberName] string name = null) where T : struct
            {
                var text = List.GetString(name);
                return text == null ? default(T) : (T)Enum.Parse(typeof(T), text);
            }

            protected void Set(object value, [CallerMemberName] string name = null)
            {
                List.SetValue(name, value == null ? null : value.ToString());
            }
        }

        public class DirectorStep : Step
        {
            internal DirectorStep(InfoList list) : base(list) { }
            public DirectorDbCode DirectorDb { get { return Get<DirectorDbCode>(); } set { Set(value); } }
            public EnvironmentCode EnvironmentCode { get { return Get<EnvironmentCode>(); } set { Set(value); } }
        }

        public class ExportStep : Step
        {
            internal ExportStep(InfoList list) : base(list) { }
            public ExportDbCode ExportDb { get { return Get<ExportDbCode>(); } set { Set(value); } }
        }

        public class SetupStep : Step
        {
            internal SetupStep(InfoList list) : base(list) { }
            public SetupCode SetupCode { get { return Get<SetupCode>(); } set { Set(value); } }
            public string Engine { get { return List.GetString("Engine"); } set { Set(value); } }
        }

        public class EnvironmentStep : Step
        {
            internal EnvironmentStep(InfoList list) : base(list) { }
            public EnvironmentCode Environment { get { return Get<EnvironmentCode>(); } set { Set(value); } }
            public DirectorDbCode DirectorDb { get { return Get<DirectorDbCode>(); } set { Set(value); } }
        }

        public class AuditStep : Step
        {
            internal AuditStep(InfoList list) : base(list) { }
            public AuditCode Audit { get { return Get<AuditCode>(); } set { Set(value); } }
        }

        public class RejectStep : Step
        {
            internal RejectStep(InfoList list) : base(list) { }
            public RejectProcessingCode Reject { get { return Get<RejectProcessingCode>(); } set { Set(value); } }
        }

        public class SourceFilesStep : Step
        {
            internal SourceFilesStep(InfoList list) : base(list) { }
            public SourceFilesCode SourceFiles { get { return Get<SourceFilesCode>(); } set { Set(value); } }
        }

        public class RuntrackingStep : Step
        {
            internal RuntrackingStep(InfoList list) : base(list) { }

            /// <summary>The entities the portal tracks: entity name, entity id.</summary>
            public void SetEntities(IEnumerable<MigExportEntityBase> entities)
            {
                var list = new InfoList("Entities");
                foreach (var entity in entities)
                {
                    list.SetValue(entity.Name, entity.EntityID.ToString());
                }
                List.SetList("Entities", list);
            }
        }
    }

    /// <summary>Drops or rebuilds the indexes of the track's databases.</summary>
    public class Index : JobParameters
    {
        public Index()
            : base(4)
        {
        }

        public IndexCode IndexCode
        {
            get { var text = GetValue(); return text == null ? IndexCode.Skip : (IndexCode)Enum.Parse(typeof(IndexCode), text); }
            set { SetValue(value); }
        }
    }
}
