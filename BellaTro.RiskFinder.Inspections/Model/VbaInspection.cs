using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents VBA code in the workbook
/// </summary>
public abstract class VbaInspection : Inspection
{
    protected VbaInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    /// <summary>
    /// Takes no argument, so the implementation reads VBA through the protected workbook field.
    /// </summary>
    public abstract IEnumerable<Finding> Run();
}
