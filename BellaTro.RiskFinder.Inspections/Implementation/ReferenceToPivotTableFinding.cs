/*
 * Formula finding listing each referenced pivot table by name with the part of it the formula
 * references.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ReferenceToPivotTableFinding : FormulaFinding
{
    public List<(string Name, CellRange Reference)> ReferencedPivotTables { get; set; } = default!;
}
