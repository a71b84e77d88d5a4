/*
 * Base for inspections that check one Aspose.Cells Name, a defined name, per Run call and yield
 * findings; the workbook and analysis reach Inspection through the constructor.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents a defined name
/// </summary>
public abstract class DefinedNameInspection : Inspection
{
    protected DefinedNameInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run(Name definedName);
}
