/*
 * Base for workbook-wide inspections: Run takes no target and reads whatever it needs from the
 * workbook and analysis stored by Inspection.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents aspects of the workbook
/// </summary>
public abstract class WorkbookInspection : Inspection
{
    protected WorkbookInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run();
}
