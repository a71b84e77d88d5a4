/*
 * A procedure finding for long procedures that adds the line count that decided its level.
 */
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaLongSubOrFunctionFinding : VbaProcedureFinding
{
    public int LineCount { get; set; }
}
