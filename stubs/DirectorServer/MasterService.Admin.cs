// Stand-in for the Director master server's MasterService: the project edit calls of the Administration window.
using System;
using System.Linq;
using System.Web.Services;
using SelvaVex.Director.Client.Model.MasterProxy;

namespace DirectorServer
{
    public partial class MasterService
    {
        /// <summary>The project (none for a new one) with its engines by id, and all engines.</summary>
        [WebMethod]
        public ProjectModifyDataSet Project_Modify_Read(Guid? projectID)
        {
            lock (Store.Data)
            {
                var ds = new ProjectModifyDataSet();
                var engines = Store.Table("Engine").Select();
                Store.Fill(ds.Engines, engines);
                if (projectID.HasValue)
                {
                    var project = Store.Find("Project", projectID.Value);
                    var row = Store.Fill(ds.Project, new[] { project })[0];
                    foreach (var engine in engines)
                    {
                        if (engine["EngineName"].Equals(project["SourceEngine"]))
                        {
                            row.SourceEngineID = (Guid)engine["EngineID"];
                        }
                        if (engine["EngineName"].Equals(project["TargetEngine"]))
                        {
                            row.TargetEngineID = (Guid)engine["EngineID"];
                        }
                    }
                }
                ds.AcceptChanges();
                return ds;
            }
        }

        /// <summary>Adds or updates the project; the store keeps its engines by name. A new project starts in state 0.</summary>
        [WebMethod]
        public void Project_Modify_CreateOrUpdate(ProjectModifyDataSet ds)
        {
            lock (Store.Data)
            {
                var row = ds.Project.Single();
                var project = Store.Table("Project").Rows.Find(row.ProjectID);
                if (project == null)
                {
                    project = Store.Table("Project").Rows.Add(row.ProjectID);
                    project["ProjectState"] = 0;
                }
                project["ProjectName"] = row.ProjectName;
                project["ProjectMode"] = (int)row.ProjectMode;
                project["SourceEngine"] = Store.Find("Engine", row.SourceEngineID)["EngineName"];
                project["TargetEngine"] = Store.Find("Engine", row.TargetEngineID)["EngineName"];
            }
        }
    }
}
