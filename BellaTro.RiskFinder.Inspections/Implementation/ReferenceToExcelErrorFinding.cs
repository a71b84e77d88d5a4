/*
 * Holds one grouped error-reference finding: its error types, error cell count, offending
 * references and overlapping formula locations, which are used to build its texts.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ReferenceToExcelErrorFinding : FormulaFinding
{
    public List<string> ErrorTypes { get; set; }

    public int ErrorCount { get; set; }

    public List<IReference> ErrorReferences { get; set; }

    public List<CellRange> FormulaRanges { get; set; }
}
