// Stand-in for the Director track server's job details: the track process's assemblies, job events with their samples, job instance profiles.
using System;
using System.Data;
using System.Linq;
using System.Web.Services;
using SelvaVex;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace DirectorServer
{
    public partial class TrackService
    {
        /// <summary>The track's process is not run here: the assemblies are those of this process.</summary>
        [WebMethod]
        public AssemblyDataSet GetAssemblyList(Guid trackID, string userName)
        {
            var ds = new AssemblyDataSet();
            foreach (var name in AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName()).OrderBy(n => n.Name))
            {
                var row = ds.Assembly.NewRow();
                row.Name = name.Name;
                row.Version = name.Version.ToString();
                row.Location = name.CodeBase;
                ds.Assembly.Rows.Add(row);
            }
            return ds;
        }

        /// <summary>The job's events at or above the lowest severity (lower numbers are more serious), one row per entity, event and message.</summary>
        [WebMethod]
        public JobEventListDataSet JobEventList(Guid trackID, int jobId, int lowestSeverity)
        {
            lock (Store.Data)
            {
                var ds = new JobEventListDataSet();
                var groups = Store.Rows("JobEvent", "JobId", jobId)
                    .Where(e => (int)e["Severity"] <= lowestSeverity)
                    .GroupBy(e => new { EntityID = (Guid)e["EntityID"], EventID = (Guid)e["EventID"], Message = (string)e["Message"] });
                foreach (var group in groups)
                {
                    var row = ds.Event.NewRow();
                    Store.Copy(group.First(), row);
                    row.SeverityLabel = ((EventSeverity)row.Severity).ToString();
                    row.ReceiverLabel = ((EventReceiver)row.Receiver).ToString();
                    row.Count = group.Count();
                    row.Items = group.Select(e => e["ItemKey"]).Distinct().Count();
                    ds.Event.Rows.Add(row);
                }
                return ds;
            }
        }

        /// <summary>Up to limit occurrences of one event of a job, with the items and parameters it was raised for.</summary>
        [WebMethod]
        public JobEventParameterDataSet JobEventParameterList(Guid trackID, int jobId, Guid entityID, Guid eventID, string message, int limit, int severity, int receiver)
        {
            lock (Store.Data)
            {
                var ds = new JobEventParameterDataSet();
                Store.Fill(ds.Sample, Store.Rows("JobEvent", "JobId", jobId)
                    .Where(e => entityID.Equals(e["EntityID"]) && eventID.Equals(e["EventID"]) && message == (string)e["Message"]
                        && severity.Equals(e["Severity"]) && receiver.Equals(e["Receiver"]))
                    .Take(limit));
                return ds;
            }
        }

        [WebMethod]
        public ProfileFrameDataSet Profile_ListAll(Guid trackID, int jobInstanceId)
        {
            lock (Store.Data)
            {
                var ds = new ProfileFrameDataSet();
                Store.Fill(ds.Frame, Store.Rows("ProfileFrame", "JobInstanceId", jobInstanceId));
                return ds;
            }
        }
    }
}
