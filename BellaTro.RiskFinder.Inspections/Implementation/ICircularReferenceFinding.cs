/*
 * Describes a circular-reference finding as two settable lists: location-and-formula pairs, and a
 * separate list of formula strings.
 */
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public interface ICircularReferenceFinding
{
    public List<(string location, string formula)> Locations { get; set; }

    public List<string> Formulas { get; set; }
}
