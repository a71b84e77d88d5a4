/*
 * Module-level VBA finding with a singleton flag that the non-modular inspection sets.
 */
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaNonModularCodeBaseFinding : VbaModuleFinding
{
    public bool IsSingleton { get; set; }
}
