/*
 * Holds a formula finding together with the empty cells its formula references.
 */
using System.Collections.Generic;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Model.Findings;
namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class ReferenceToEmptyCellFinding : FormulaFinding
    {
        public List<CellRange> ReferencedEmptyCells { get; set; }
    }
}
