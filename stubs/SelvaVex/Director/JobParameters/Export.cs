// Stand-in for the maker's export, import, source table/view and item set job parameters: each value travels in the job's InfoList.
using System;
using SelvaVex.Director.Public;

namespace SelvaVex.Director.JobParameters
{
    /// <summary>
    /// The events of one entity that an export or import by event works on, kept as the
    /// entity's sub-list of the job's "Entities" list.
    /// </summary>
    public class EntityEvents
    {
        private readonly InfoList _list;

        internal EntityEvents(InfoList list)
        {
            _list = list;
        }

        public void AddSystemEvent(string engine, string message)
        {
            var e = new InfoList("Event");
            e.SetValue("Engine", engine);
            e.SetValue("Message", message);
            _list.SetList("System" + _Count(), e);
        }

        public void AddUserEvent(string engine, Guid eventID, string message)
        {
            var e = new InfoList("Event");
            e.SetValue("Engine", engine);
            e.SetValue("EventID", eventID.ToString());
            e.SetValue("Message", message);
            _list.SetList("User" + _Count(), e);
        }

        private int _Count()
        {
            int count = 0;
            foreach (var key in _list.ListKeys)
                count++;
            return count;
        }
    }

    /// <summary>
    /// Base of the jobs that name a list of items (entities, tables, views, sets) by id and name.
    /// </summary>
    public abstract class ItemListJob : JobParameters
    {
        protected ItemListJob(int jobTypeId)
            : base(jobTypeId)
        {
        }

        public string Action
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        protected InfoList GetItems(string listName)
        {
            var list = Parameters.GetList(listName);
            if (list == null)
            {
                list = new InfoList(listName);
                Parameters.SetList(listName, list);
            }
            return list;
        }

        protected void AddItem(string listName, object id, string name)
        {
            var item = new InfoList("Item");
            item.SetValue("ID", id.ToString());
            item.SetValue("Name", name);
            GetItems(listName).SetList(id.ToString(), item);
        }

        protected EntityEvents AddEvents(Guid entityID, string entityName)
        {
            var entity = new InfoList("Entity");
            entity.SetValue("ID", entityID.ToString());
            GetItems("Entities").SetList(entityName, entity);
            return new EntityEvents(entity);
        }
    }

    public class ExportEntityExport : ItemListJob
    {
        public ExportEntityExport()
            : base(3)
        {
        }

        public int Limit { get { return Convert.ToInt32(GetValue() ?? "0"); } set { SetValue(value); } }
        public Guid EntityID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public string EntityName { get { return GetValue(); } set { SetValue(value); } }
        public ExportImportMode Mode { get { return (ExportImportMode)Enum.Parse(typeof(ExportImportMode), GetValue() ?? "Normal"); } set { SetValue(value); } }
        public ProfilingLevel ProfilingLevel { get { return (ProfilingLevel)Enum.Parse(typeof(ProfilingLevel), GetValue() ?? "None"); } set { SetValue(value); } }
        public string Key { get { return GetValue(); } set { SetValue(value); } }
        public bool FastTrack { get { return GetValue() == bool.TrueString; } set { SetValue(value); } }
        public Guid ExtensionUsageID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public Guid FastTrackTargetAuditorUsageID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public Guid FastTrackTargetUnloaderUsageID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public string Source { get { return GetValue(); } set { SetValue(value); } }
        public int SetId { get { return Convert.ToInt32(GetValue() ?? "0"); } set { SetValue(value); } }

        public EntityEvents AddEntityEvents(Guid entityID, string entityName)
        {
            return AddEvents(entityID, entityName);
        }
    }

    public class ExportEntityUnload : ItemListJob
    {
        public ExportEntityUnload()
            : base(13)
        {
        }

        public int Limit { get { return Convert.ToInt32(GetValue() ?? "0"); } set { SetValue(value); } }
        public Guid ExtensionUsageID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }

        public void AddEntity(Guid entityID, string name)
        {
            AddItem("Entities", entityID, name);
        }
    }

    public class ExportEntityResynch : JobParameters
    {
        public ExportEntityResynch()
            : base(11)
        {
        }

        public Guid EntityID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public string Name { get { return GetValue(); } set { SetValue(value); } }
    }

    public class ImportEntityImport : ItemListJob
    {
        public ImportEntityImport()
            : base(10)
        {
        }

        public int Limit { get { return Convert.ToInt32(GetValue() ?? "0"); } set { SetValue(value); } }
        public bool IncludeDescendants { get { return GetValue() == bool.TrueString; } set { SetValue(value); } }
        public Guid ExtensionUsageID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public string Key { get { return GetValue(); } set { SetValue(value); } }
        public ExportImportMode Mode { get { return (ExportImportMode)Enum.Parse(typeof(ExportImportMode), GetValue() ?? "Normal"); } set { SetValue(value); } }
        public ProfilingLevel ProfilingLevel { get { return (ProfilingLevel)Enum.Parse(typeof(ProfilingLevel), GetValue() ?? "None"); } set { SetValue(value); } }

        public void AddEntity(Guid entityID, string name)
        {
            AddItem("Entities", entityID, name);
        }

        public EntityEvents AddEntityEvents(Guid entityID, string entityName)
        {
            return AddEvents(entityID, entityName);
        }

        public void AddSet(int setId, string source)
        {
            AddItem("Sets", setId, source);
        }
    }

    public class ItemSet : JobParameters
    {
        public ItemSet()
            : base(14)
        {
        }

        public string Action { get { return GetValue(); } set { SetValue(value); } }
        public Guid EntityID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public string Message { get { return GetValue(); } set { SetValue(value); } }
        public string Engine { get { return GetValue(); } set { SetValue(value); } }
        public Guid EventID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public int SetId { get { return Convert.ToInt32(GetValue() ?? "0"); } set { SetValue(value); } }
        public string Source { get { return GetValue(); } set { SetValue(value); } }
    }

    public class ExportSourceTable : ItemListJob
    {
        public ExportSourceTable()
            : base(15)
        {
        }

        public string Table { get { return GetValue(); } set { SetValue(value); } }
        public Guid ItemID { get { return new Guid(GetValue() ?? Guid.Empty.ToString()); } set { SetValue(value); } }
        public bool IncludeReformat { get { return GetValue() == bool.TrueString; } set { SetValue(value); } }

        public void AddTable(Guid itemID, string fullName)
        {
            AddItem("Tables", itemID, fullName);
        }
    }

    public class ExportSourceView : ItemListJob
    {
        public ExportSourceView()
            : base(16)
        {
        }

        public bool IncludeDescendants { get { return GetValue() == bool.TrueString; } set { SetValue(value); } }

        public void AddView(Guid itemID, string fullName)
        {
            AddItem("Views", itemID, fullName);
        }
    }
}
