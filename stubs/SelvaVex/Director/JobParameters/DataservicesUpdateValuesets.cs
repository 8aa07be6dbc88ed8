// Stand-in for the maker's valueset update job parameters: the project type and the valuesets to update.
using System;
using SelvaVex.Director.Public;

namespace SelvaVex.Director.JobParameters
{
    public class DataservicesUpdateValuesets : JobParameters
    {
        public DataservicesUpdateValuesets()
            : base(5)
        {
            Parameters.SetList("Valuesets", new InfoList("Valuesets"));
        }

        public string ProjectType
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        /// <summary>One entry a valueset: its name, with the project and item ids.</summary>
        public void AddValueset(Guid projectId, Guid itemId, string name)
        {
            var valueset = new InfoList(name);
            valueset.SetValue("ProjectID", projectId.ToString());
            valueset.SetValue("ItemID", itemId.ToString());
            Parameters.GetList("Valuesets").SetList(name, valueset);
        }
    }
}
