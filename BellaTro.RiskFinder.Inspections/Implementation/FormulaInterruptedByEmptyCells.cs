/*
 * Formula inspection that reports multi-cell formula clusters containing empty cells, at Risk
 * level and with no size threshold. For each cluster it takes the empty ranges the analysis finds
 * inside it and drops those in a corner. It also subtracts merged areas that overlap the cluster,
 * then filters by orientation against the containing block before yielding a finding. Aggregation
 * and prompt building follow the data-interruption inspection, with empty-cell wording.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using Aspose.Cells;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class FormulaInterruptedByEmptyCells : FormulaInspection
{
	public override int Id => 41;

	public override string Name => "Formula Interrupted by Empty Cells";

	public override InspectionCategory Category => InspectionCategory.FormulaInterruptions;

	public FormulaInterruptedByEmptyCells(Workbook workbook, ExcelAnalysis analysis)
		: base(workbook, analysis)
	{
	}

	public override IEnumerable<Finding> Run(WorksheetFormula formula)
	{
		foreach (CellRange formulaRange in formula.FormulaClusters.Where((CellRange x) => x.CellCount > 1))
		{
			// Empty ranges in a corner of the cluster are dropped before any other check.
			List<CellRange> interruptedRanges = (from cellRange in _analysis.GetCellsWith(CellClassification.Empty, formulaRange)
				where !InCorner(cellRange, formulaRange)
				select cellRange).ToList();
			// Merged areas that overlap the cluster are subtracted from the interruptions, so
			// empty cells they cover are not reported. The subtraction runs only when there are
			// both interruptions and such areas.
			if (interruptedRanges.Any() && _analysis.Worksheets[formula.Worksheet].MergedCells.Any((CellRange x) => x.Overlaps(formulaRange)))
			{
				interruptedRanges = CellRangeHelper.Except(interruptedRanges, _analysis.Worksheets[formula.Worksheet].MergedCells.Where((CellRange x) => x.Overlaps(formulaRange))).ToList();
			}
			// Checked again because the merged-cell subtraction can leave nothing.
			if (interruptedRanges.Any())
			{
				Block containingBlock = _analysis.GetBlock(formulaRange.GetFirstCell());
				if (!InterruptionsHelper.SkipByOrientation(formulaRange, interruptedRanges, containingBlock))
				{
					yield return new FormulaInterruptedByEmptyCellsFinding
					{
						InspectionId = Id,
						Level = GetFindingLevel(),
						DescriptionText = GetDescriptionText(),
						LocationText = GetLocationText(formulaRange, interruptedRanges),
						ImprovementText = GetImprovementText(),
						CellRanges = interruptedRanges,
						FormulaRange = formulaRange
					};
				}
			}
		}
	}

	/// <summary>
	/// True when the range shares the cluster's first or last row and also its first or last
	/// column. For cluster A1:C5, empty A1 and C5 are corners, while B1 shares the first row but
	/// neither edge column and returns false.
	/// </summary>
	private bool InCorner(CellRange cellRange, CellRange formulaRange)
	{
		if (cellRange.StartRow != formulaRange.StartRow && cellRange.EndRow != formulaRange.EndRow)
		{
			return false;
		}
		if (cellRange.StartColumn != formulaRange.StartColumn)
		{
			return cellRange.EndColumn == formulaRange.EndColumn;
		}
		return true;
	}

	public override IEnumerable<Finding> Aggregate(List<Finding> findings)
	{
		SameInterruptionsInBlockAggregator aggregator = _aggregation.BySameInterruptionsInBlock(FormulaInterruptedByEmptyCellsTexts.LocationText3);
		foreach (FindingGroup findingGroup in aggregator.Group(findings))
		{
			// Set on the group's first finding before Merge, covering every finding in the group.
			findingGroup.First.PromptSuggestion = GetPromptSuggestion(findingGroup.Findings);
			yield return aggregator.Merge(findingGroup);
		}
	}

	private FindingLevel GetFindingLevel()
	{
		// Risk here, where data interruptions use Weakness.
		return FindingLevel.Risk;
	}

	private string GetDescriptionText()
	{
		return FormulaInterruptedByEmptyCellsTexts.DescriptionText;
	}

	private string GetLocationText(CellRange formulaRange, List<CellRange> interruptedRanges)
	{
		// A single one-cell interruption picks LocationText1, and anything else picks
		// LocationText2.
		string locationText = ((interruptedRanges.Count == 1 && interruptedRanges.First().CellCount == 1) ? FormulaInterruptedByEmptyCellsTexts.LocationText1 : FormulaInterruptedByEmptyCellsTexts.LocationText2);
		return locationText.Replace("{{FormulaRange}}", RalbevelLink.GoToCell(_workbook, formulaRange).ToString()).Replace("{{InterruptionLocations}}", interruptedRanges.ToPrettyCommas((CellRange cellRange) => RalbevelLink.GoToCell(_workbook, cellRange).ToString()));
	}

	private string GetImprovementText()
	{
		return FormulaInterruptedByEmptyCellsTexts.ImprovementText;
	}

	private PromptSuggestion GetPromptSuggestion(IEnumerable<Finding> findings)
	{
		// Cast throws if the group holds any other finding type.
		List<FormulaInterruptedByEmptyCellsFinding> interruptedFindings = findings.Cast<FormulaInterruptedByEmptyCellsFinding>().ToList();
		string taskText = FormulaInterruptedByEmptyCellsTexts.PromptTaskText.Replace("{Interruptions}", string.Join("\n", interruptedFindings.Select(delegate(FormulaInterruptedByEmptyCellsFinding finding)
		{
			string text = finding.CellRanges.ToPrettyCommas((CellRange cellRange) => $"**{cellRange}**");
			return $" - The formula range **{finding.FormulaRange}** is interrupted by empty cells at {text}.";
		})));
		return new PromptSuggestion
		{
			WorkflowText = PromptWorkflowText,
			ChangeReportText = PromptChangeReportText,
			ReportColumns = FormulaInterruptedByEmptyCellsTexts.PromptReportColumns,
			TaskText = taskText,
			Label = "Resolve interrupted formulas",
			Groups = interruptedFindings.Select(GetPromptGroup).ToList()
		};
	}

	private PromptGroup GetPromptGroup(FormulaInterruptedByEmptyCellsFinding finding)
	{
		// One prompt group per finding, with one item per empty range carrying its cell count.
		return new PromptGroup($"**{finding.FormulaRange}**", finding.CellRanges.Select((CellRange cellRange) => new PromptItem($"**{cellRange}**", $"**{cellRange}**") { CellCount = cellRange.CellCount }).ToList());
	}
}
