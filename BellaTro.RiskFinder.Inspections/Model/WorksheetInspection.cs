/*
 * Base for inspections that check one Aspose.Cells Worksheet per Run call and yield findings; the
 * workbook and analysis go to Inspection unchanged.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents a worksheet
/// </summary>
public abstract class WorksheetInspection : Inspection
{
    protected WorksheetInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run(Worksheet worksheet);
}
