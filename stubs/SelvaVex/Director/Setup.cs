// Stand-in for the maker's SelvaVex.Director.Setup: what each step of a track setup does. Names of one meaning share a value.
namespace SelvaVex.Director.Setup
{
    public enum DirectorDbCode
    {
        Skip = 0,
        Nothing = Skip,
        Undefined = Skip,
        Load = 1,
        Setup = 2,
        Drop = 3
    }

    public enum ExportDbCode
    {
        Skip = 0,
        Nothing = Skip,
        Load = 1,
        Populate = Load,
        Setup = 2,
        CreateAndPopulate = Setup,
        Drop = 3,
        One = 4
    }

    public enum SetupCode
    {
        Skip = 0,
        None = Skip,
        Load = 1,
        Import = Load,
        Setup = 2
    }

    public enum EnvironmentCode
    {
        Skip = 0,
        Drop = 1
    }

    public enum SourceFilesCode
    {
        Skip = 0,
        Reset = 1,
        Drop = 2
    }

    public enum AuditCode
    {
        Skip = 0,
        Setup = 1
    }

    public enum RejectProcessingCode
    {
        Skip = 0,
        Setup = 1
    }

    public enum RuntrackingCode
    {
        Skip = 0,
        None = Skip,
        Undefined = Skip,
        Setup = 1
    }

    public enum IndexCode
    {
        Skip = 0,
        Drop = 1
    }
}
