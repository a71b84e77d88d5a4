/*
 * Links a category id to per-inspection finding lists and to a count summary for that category.
 */
using BellaTro.RiskFinder.Model.Inspections;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model.Categories;

public class CategoryInspections
{
	public int CategoryId { get; set; }
	public List<InspectionFindings> Inspections { get; set; }
	public FindingSummary FindingSummary { get; set; }
}
