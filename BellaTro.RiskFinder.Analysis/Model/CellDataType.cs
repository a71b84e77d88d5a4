/*
 * Defines cell data type values; None is first, so it is the default.
 */
namespace BellaTro.RiskFinder.Analysis.Model
{
    public enum CellDataType
    {
        None,
        Number,
        Text,
        DateTime,
        Boolean,
        Error
    }
}
