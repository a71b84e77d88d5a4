/*
 * Holds a sensitive-data finding's results, each located value or keyword with its description, on
 * top of the base cell finding.
 */
using System.Collections.Generic;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class SensitiveDataFinding : CellFinding
    {
        public List<(CellRange Location, string Description)> FoundData { get; set; }
        public List<(CellRange Location, string Description)> FoundKeywords { get; set; }
    }
}
