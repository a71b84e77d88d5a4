/*
 * Chart finding that also carries the merged external range, or null, and the location and formula
 * of each external reference.
 */
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class ChartWithExternalReferenceFinding : ChartFinding
    {
        public string ExternalDataRange { get; set; }
        public List<(string Location, string ExternalReference)> ExternalReferences { get; set; }
    }
}
