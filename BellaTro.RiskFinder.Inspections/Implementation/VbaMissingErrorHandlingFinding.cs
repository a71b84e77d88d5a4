/*
 * Adds a singleton flag to the VBA finding; the missing-error-handling inspection sets it true.
 */
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaMissingErrorHandlingFinding : VbaFinding
{
    public bool IsSingleton { get; set; }
}
