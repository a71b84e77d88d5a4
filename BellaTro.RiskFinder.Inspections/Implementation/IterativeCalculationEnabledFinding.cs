/*
 * Tags the iterative-calculation finding without adding anything to WorkbookFinding.
 */
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class IterativeCalculationEnabledFinding : WorkbookFinding
{
}
