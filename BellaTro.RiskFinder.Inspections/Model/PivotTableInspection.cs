/*
 * Base for inspections that check one Aspose.Cells PivotTable per Run call, passed together with a
 * worksheet string, and yield findings; construction only forwards the workbook and analysis.
 */
using Aspose.Cells;
using Aspose.Cells.Pivot;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents a pivot table
/// </summary>
public abstract class PivotTableInspection : Inspection
{
    protected PivotTableInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run(PivotTable pivotTable, string worksheet);
}
