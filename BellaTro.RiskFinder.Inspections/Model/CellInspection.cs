/*
 * Base for cell inspections whose Run takes no argument, so a subclass must find its cells through
 * the workbook and analysis that Inspection stores.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents a cell
/// </summary>
public abstract class CellInspection : Inspection
{
    protected CellInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run();
}
