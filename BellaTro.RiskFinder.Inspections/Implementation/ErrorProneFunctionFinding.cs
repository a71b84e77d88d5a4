/*
 * Workbook finding for one error-prone function, carrying its locations with formula texts and a
 * highlight list per formula.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ErrorProneFunctionFinding : WorkbookFinding
{
    public string FunctionName { get; set; }
    /// <summary>
    /// Formulas and FormulasHighlights follow the same order as this list.
    /// </summary>
    public List<(CellRange, string)> FormulaLocations { get; set; }
    public List<string> Formulas { get; set; }
    public List<List<int>> FormulasHighlights { get; set; }
}
