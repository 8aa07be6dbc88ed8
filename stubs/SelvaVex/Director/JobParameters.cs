// Stand-in for the maker's SelvaVex.Director.JobParameters: the parameters a job is submitted with, kept in an InfoList.
using System.Runtime.CompilerServices;
using SelvaVex.Director;

namespace SelvaVex.Director.JobParameters
{
    /// <summary>
    /// Base of the job parameter sets: the job type and its named values, which travel to the
    /// track server as the InfoList's XML.
    /// </summary>
    public abstract class JobParameters
    {
        protected JobParameters(int jobTypeId)
        {
            JobTypeId = jobTypeId;
            Parameters = new InfoList("parameters");
        }

        public int JobTypeId { get; private set; }

        public InfoList Parameters { get; private set; }

        protected string GetValue([CallerMemberName] string name = null)
        {
            return Parameters.GetString(name);
        }

        protected void SetValue(object value, [CallerMemberName] string name = null)
        {
            Parameters.SetValue(name, value == null ? null : value.ToString());
        }
    }
}
