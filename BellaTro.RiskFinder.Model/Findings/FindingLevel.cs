/*
 * Levels a finding can have; the implicit values run from 0 for Risk to 2 for Observation.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public enum FindingLevel
{
	Risk,
	Weakness,
	Observation,
}
