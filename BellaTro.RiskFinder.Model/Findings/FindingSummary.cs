/*
 * Per-level finding counts and a total, each stored as its own settable value rather than
 * computed.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public class FindingSummary
{
	public int RiskCount { get; set; }
	public int WeaknessCount { get; set; }
	public int ObservationCount { get; set; }
	public int TotalCount { get; set; }
}
