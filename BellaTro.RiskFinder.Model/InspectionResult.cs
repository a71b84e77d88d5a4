/*
 * Holds one inspection run's output. Every Finding sits in one list. Categories, the workbook and
 * the worksheets carry InspectionFindings whose findings are integer lists, as is SortedFindings.
 * It also holds prompt suggestions keyed by an integer, the VBA modules and an overall summary.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Categories;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.Model.Spreadsheet;
using System;
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model;

public class InspectionResult
{
	public Guid Guid { get; set; }

	public List<CategoryInspections> Categories { get; set; }

	public Dictionary<int, PromptSuggestion> InspectionPromptSuggestions { get; set; }
	public List<Finding> Findings { get; set; }
	public FindingSummary FindingSummary { get; set; }

	public List<int> SortedFindings { get; set; }

	public List<VbaModule> VbaModules { get; set; }

	public Workbook Workbook { get; set; }
	public List<Worksheet> Worksheets { get; set; }

}
