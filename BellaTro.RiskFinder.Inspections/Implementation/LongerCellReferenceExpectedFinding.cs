/*
 * A formula finding that holds two cell range lists: the ranges the formula references and the
 * ranges that were expected.
 */
using System.Collections.Generic;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.Analysis;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class LongerCellReferenceExpectedFinding : FormulaFinding
    {
        public List<CellRange> ReferencedRanges { get; set; }
        public List<CellRange> ExpectedRanges { get; set; }
    }
}
