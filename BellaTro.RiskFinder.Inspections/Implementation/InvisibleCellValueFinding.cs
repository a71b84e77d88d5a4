/*
 * A cell finding that also records which of the three invisibility causes produced it.
 */
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class InvisibleCellValueFinding : CellFinding
{
    public CellClassification InvisibleCellType { get; set; }
}
