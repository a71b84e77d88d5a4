/*
 * A procedure finding for auto-run macros that adds the worksheet name taken from the module.
 */
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaAutoRunMacroFinding : VbaProcedureFinding
{
    public string WorksheetName { get; set; }
}
