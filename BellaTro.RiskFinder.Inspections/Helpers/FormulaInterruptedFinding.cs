/*
 * Cell finding that also records the range of the interrupted formula.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Helpers;

public abstract class FormulaInterruptedFinding : CellFinding
{
	public CellRange FormulaRange { get; set; } = null!;
}
