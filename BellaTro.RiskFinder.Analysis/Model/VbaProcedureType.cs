/*
 * Defines two procedure kinds; Function, being first, is the default.
 */
namespace BellaTro.RiskFinder.Analysis.Model
{
    public enum VbaProcedureType
    {
        Function,
        Sub
    }
}
