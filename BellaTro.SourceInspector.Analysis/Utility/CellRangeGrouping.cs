/*
 * Chooses whether cell ranges are kept separate or bundled together.
 */
namespace BellaTro.SourceInspector.Analysis.Utility
{
    public enum CellRangeGrouping
    {
        Separate,
        Bundled
    }
}
