/*
 * Defines nine series type values, with Mixed as the zero default.
 */
namespace BellaTro.RiskFinder.Analysis.Model
{
    public enum BlockSeriesType
    {
        Mixed,
        NonEmpty,
        Data,
        Formula,
        Number,
        Text,
        DateTime,
        Boolean,
        Error
    }
}
