/*
 * Result of the volatile-function inspection: the function name plus lists of locations, formula
 * texts and highlights that correspond by index.
 */
using System.Collections.Generic;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VolatileFunctionFinding : WorkbookFinding
{
    public string? FunctionName { get; set; }
    public List<(CellRange location, string formula)>? FormulaLocations { get; set; }
    public List<string>? Formulas { get; set; }
    public List<List<int>>? FormulasHighlights { get; set; }
}
