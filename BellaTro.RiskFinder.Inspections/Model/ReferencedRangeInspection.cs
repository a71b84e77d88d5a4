/*
 * Base for inspections that check one referenced CellRange per Run call and yield findings; the
 * constructor just hands the workbook and analysis to Inspection.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents a referenced range
/// </summary>
public abstract class ReferencedRangeInspection : Inspection
{
    protected ReferencedRangeInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run(CellRange referencedRange);
}
