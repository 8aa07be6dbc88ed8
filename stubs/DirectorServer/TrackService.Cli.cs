// Stand-in for the track server's debug job for command mode's Debug verb: the job waits, queued, for the local runtime the client starts.
using System;
using System.Web.Services;
using System.Xml;
using SelvaVex.Director;

namespace DirectorServer
{
    public partial class TrackService
    {
        /// <summary>Adds the job and a queued instance; returns the instance's id, which the client hands to the runtime.</summary>
        [WebMethod]
        public int JobCreateDebug(Guid trackID, string userName, int jobTypeId, Guid clientID, XmlElement parameters, string header)
        {
            lock (Store.Data)
            {
                Store.Find("Track", trackID);
                int jobId = Store.NextId("Job", "JobId");
                int instanceId = Store.NextId("JobInstance", "JobInstanceId");
                var now = DateTime.Now;
                Store.Table("Job").Rows.Add(jobId, trackID, "Job type " + jobTypeId, header, jobTypeId, parameters?.OuterXml, now, null, null,
                    (int)JobStateCode.UnExecuted, (int)ExecutionStateCode.Queued, 0, 1000, instanceId, true, false);
                var instance = Store.Table("JobInstance").Rows.Add(instanceId, jobId, trackID, clientID, (int)JobStateCode.UnExecuted, (int)ExecutionStateCode.Queued,
                    null, null, userName, 0, "SelvaVex.Debug", "4.0");
                _Log(instance, "Debug job " + jobId + " created by " + userName + ", waiting for the local runtime");
                return instanceId;
            }
        }
    }
}
