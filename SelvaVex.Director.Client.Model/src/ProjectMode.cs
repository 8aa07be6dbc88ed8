namespace SelvaVex.Director.Client.Model
{
    /// <summary>
    /// How a project runs: a migration from a source to a target, or an engine project.
    /// </summary>
    public enum ProjectMode
    {
        Migration = 0,
        Engine = 1
    }

    public enum ProjectState
    {
        Active = 0,
        Inactive = 1
    }
}
