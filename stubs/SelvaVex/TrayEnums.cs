// Stand-in for the maker's job option enums that EntitySelectionDialog lists: profiling level and export/import mode.
namespace SelvaVex.Director
{
    public enum ProfilingLevel
    {
        None
    }

    /// <summary>
    /// The default value is the normal mode.
    /// </summary>
    public enum ExportImportMode
    {
        Normal,
        ScanDiff
    }
}
