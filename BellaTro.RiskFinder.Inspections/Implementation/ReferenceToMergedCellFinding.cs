/*
 * Formula finding whose two lists are filled in parallel: entry i of each describes the same
 * referenced merged range.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ReferenceToMergedCellFinding : FormulaFinding
{
    public List<CellRange> ReferencedMergedCells { get; set; } = default!;
    public List<CellRange> ReferencedMergedRanges { get; set; } = default!;
}
