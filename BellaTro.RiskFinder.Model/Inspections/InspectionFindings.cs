/*
 * Ties an inspection id to a list of integer finding references and a count summary.
 */
using System.Collections.Generic;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Model.Inspections;

public class InspectionFindings
{
	public int InspectionId { get; set; }
	public List<int> Findings { get; set; }
	public FindingSummary FindingSummary { get; set; }
}
