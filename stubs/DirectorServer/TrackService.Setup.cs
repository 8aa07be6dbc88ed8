// Stand-in for the Director master server's TrackService, setup part: setup previews and the track's baselines, kept in Store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace DirectorServer
{
    public partial class TrackService
    {
        /// <summary>The valuesets a data services setup fills again: the source ones for an export, the target ones for an import.</summary>
        [WebMethod]
        public DataServicesPreviewDataSet GetDataServicesSetupPreview(Guid trackID, string userName, bool exp, bool cnv)
        {
            lock (Store.Data)
            {
                var ds = new DataServicesPreviewDataSet();
                Store.Fill(ds.Valueset, Store.Rows("Valueset", "TrackID", trackID).Where(v => (exp && "Source".Equals(v["ProjectType"])) || (cnv && "Target".Equals(v["ProjectType"]))));
                return ds;
            }
        }

        /// <summary>The source tables in scope a source setup loads again, dropping them first when asked.</summary>
        [WebMethod]
        public ExportSetupPreview GetExportSetupPreview(Guid trackID, string userName, bool dropSourceTables)
        {
            lock (Store.Data)
            {
                var ds = new ExportSetupPreview();
                foreach (var table in Store.Rows("SourceTable", "TrackID", trackID).Where(t => true.Equals(t["InScope"]) || true.Equals(t["ForceInScope"])))
                {
                    var row = ds.Table.NewRow();
                    Store.Copy(table, row);
                    row.Action = dropSourceTables ? "Drop and load" : "Load";
                    ds.Table.Rows.Add(row);
                }
                return ds;
            }
        }

        [WebMethod]
        public BaselineDataSet GetBaselineList(Guid trackID)
        {
            lock (Store.Data)
            {
                var ds = new BaselineDataSet();
                Store.Fill(ds.Baseline, Store.Rows("Baseline", "TrackID", trackID));
                return ds;
            }
        }

        [WebMethod]
        public BaselineDataSet SaveBaseline(Guid trackID, DateTime time, string title, string comment, bool setCurrent)
        {
            lock (Store.Data)
            {
                Store.Find("Track", trackID);
                int baselineId = Store.NextId("Baseline");
                Store.Table("Baseline").Rows.Add(baselineId, trackID, time, title, comment, false);
                return setCurrent ? SetBaselineCurrent(trackID, baselineId) : GetBaselineList(trackID);
            }
        }

        [WebMethod]
        public BaselineDataSet ModifyBaseline(Guid trackID, int baselineId, DateTime time, string title, string comment)
        {
            lock (Store.Data)
            {
                var baseline = Store.Find("Baseline", baselineId);
                baseline["Time"] = time;
                baseline["Title"] = title;
                baseline["Comment"] = comment;
                return GetBaselineList(trackID);
            }
        }

        /// <summary>One baseline of a track is current.</summary>
        [WebMethod]
        public BaselineDataSet SetBaselineCurrent(Guid trackID, int baselineId)
        {
            lock (Store.Data)
            {
                Store.Find("Baseline", baselineId);
                foreach (var baseline in Store.Rows("Baseline", "TrackID", trackID))
                {
                    baseline["IsCurrent"] = baselineId.Equals(baseline["BaselineId"]);
                }
                return GetBaselineList(trackID);
            }
        }

        [WebMethod]
        public BaselineDataSet DeleteBaseline(Guid trackID, int baselineId)
        {
            lock (Store.Data)
            {
                Store.Find("Baseline", baselineId).Delete();
                Store.Data.AcceptChanges();
                return GetBaselineList(trackID);
            }
        }

        /// <summary>The project type names of the client's list XML (&lt;list&gt;&lt;value key="0"&gt;Source&lt;/value&gt;...).</summary>
        private static ICollection<string> _ProjectTypes(string projectTypesXml)
        {
            return XElement.Parse(projectTypesXml).Elements("value").Select(v => v.Value).ToList();
        }
    }
}
