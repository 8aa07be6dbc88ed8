namespace SelvaVex.Director.Client.Model
{
    /// <summary>
    /// Rights the portal roles grant. The older names the screens check stand for the granted
    /// right of the same meaning and share its value.
    /// </summary>
    public enum DirectorPermission
    {
        Everyone = 0,
        None = Everyone,
        MaintainSchemas = 1,
        ViewDataServices = 2,
        ViewJobList = 3,
        ViewSchemaUsage = 4,
        ViewTaskInitiation = 5,
        TrackView = ViewTaskInitiation,
        ManageProject = 6,
        MigrationAdministrator = ManageProject,
        ReloadTracking = 7,
        ExecuteMigration = 8,
        CreateJob = ExecuteMigration,
        ExportEntity = ExecuteMigration,
        ImportWizard = ExecuteMigration,
        ManageTrack = 9,
        ChangeRunPlan = ManageTrack,
        CancelAny = ManageTrack,
        TrackOptionModify = ManageTrack,
        ManageAdministrators = 10,
        ManageSelvaVex = 11,
        Administration = ManageSelvaVex,
        Admin = ManageSelvaVex,
        Master = ManageSelvaVex
    }
}
