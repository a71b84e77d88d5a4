/*
 * Base for inspections that check one WorksheetFormula per Run call and yield findings; the
 * workbook and analysis go to the Inspection base unchanged.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents a worksheet formula
/// </summary>
public abstract class FormulaInspection : Inspection
{
    protected FormulaInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run(WorksheetFormula formula);
}
