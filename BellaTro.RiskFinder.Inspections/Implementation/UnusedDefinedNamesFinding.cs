/*
 * A workbook finding that carries the texts of the unused defined names.
 */
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class UnusedDefinedNamesFinding : WorkbookFinding
{
    public List<string> UnusedDefinedNames { get; set; }
}
