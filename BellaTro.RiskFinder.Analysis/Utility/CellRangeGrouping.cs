/*
 * Defines two grouping modes; Separate, being first, is the default.
 */
namespace BellaTro.RiskFinder.Analysis.Utility
{
    public enum CellRangeGrouping
    {
        Separate,
        Bundled
    }
}
