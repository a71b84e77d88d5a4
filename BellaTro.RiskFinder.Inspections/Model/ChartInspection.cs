/*
 * Base for inspections that check one Aspose.Cells Chart per Run call and yield findings; the
 * constructor only forwards the workbook and analysis to Inspection.
 */
using Aspose.Cells;
using Aspose.Cells.Charts;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents a chart
/// </summary>
public abstract class ChartInspection : Inspection
{
    protected ChartInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run(Chart chart);
}
