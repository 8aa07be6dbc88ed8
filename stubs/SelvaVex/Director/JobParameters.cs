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

    public class Extension : JobParameters
    {
        public Extension() : base(12) { }
        public string ExtensionName { get { return GetValue<string>(); } set { SetValue(value); } }
        public IInfoList ExtensionParameters { get { return GetList(); } }
    }

}
