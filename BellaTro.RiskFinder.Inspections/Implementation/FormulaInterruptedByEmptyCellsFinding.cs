/*
 * Formula-interruption finding with no members of its own, yielded by
 * FormulaInterruptedByEmptyCells.
 */
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class FormulaInterruptedByEmptyCellsFinding : FormulaInterruptedFinding
{
}
