// Stand-in for the maker's extension job parameters: the plug-in task to run and the plug-in's own values.
using SelvaVex.Director.Public;

namespace SelvaVex.Director.JobParameters
{
    public class Extension : JobParameters
    {
        public Extension()
            : base(12)
        {
            Parameters.SetList(nameof(ExtensionParameters), new InfoList(nameof(ExtensionParameters)));
        }

        public string ExtensionName
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public IInfoList ExtensionParameters
        {
            get { return Parameters.GetList(nameof(ExtensionParameters)); }
        }
    }
}
