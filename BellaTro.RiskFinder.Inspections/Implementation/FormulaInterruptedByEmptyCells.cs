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
		foreach (CellRange item in formula.FormulaClusters.Where((CellRange x) => x.CellCount > 1))
		{
			List<CellRange> list = (from cellRange in _analysis.GetCellsWith(CellClassification.Empty, item)
				where !InCorner(cellRange, item)
				select cellRange).ToList();
			if (list.Any() && _analysis.Worksheets[formula.Worksheet].MergedCells.Any((CellRange x) => x.Overlaps(item)))
			{
				list = CellRangeHelper.Except(list, _analysis.Worksheets[formula.Worksheet].MergedCells.Where((CellRange x) => x.Overlaps(item))).ToList();
			}
			if (list.Any())
			{
				Block containingBlock = _analysis.GetBlock(item.GetFirstCell());
				if (!InterruptionsHelper.SkipByOrientation(item, list, containingBlock))
				{
					yield return new FormulaInterruptedByEmptyCellsFinding
					{
						InspectionId = Id,
						Level = GetFindingLevel(),
						DescriptionText = GetDescriptionText(),
						LocationText = GetLocationText(item, list),
						ImprovementText = GetImprovementText(),
						CellRanges = list,
						FormulaRange = item
					};
				}
			}
		}
	}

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
		foreach (FindingGroup item in aggregator.Group(findings))
		{
			item.First.PromptSuggestion = GetPromptSuggestion(item.Findings);
			yield return aggregator.Merge(item);
		}
	}

	private FindingLevel GetFindingLevel()
	{
		return FindingLevel.Risk;
	}

	private string GetDescriptionText()
	{
		return FormulaInterruptedByEmptyCellsTexts.DescriptionText;
	}

	private string GetLocationText(CellRange formulaRange, List<CellRange> interruptedRanges)
	{
		string value = ((interruptedRanges.Count == 1 && interruptedRanges.First().CellCount == 1) ? FormulaInterruptedByEmptyCellsTexts.LocationText1 : FormulaInterruptedByEmptyCellsTexts.LocationText2);
		return value.Replace("{{FormulaRange}}", RalbevelLink.GoToCell(_workbook, formulaRange).ToString()).Replace("{{InterruptionLocations}}", interruptedRanges.ToPrettyCommas((CellRange cellRange) => RalbevelLink.GoToCell(_workbook, cellRange).ToString()));
	}

	private string GetImprovementText()
	{
		return FormulaInterruptedByEmptyCellsTexts.ImprovementText;
	}

	private PromptSuggestion GetPromptSuggestion(IEnumerable<Finding> findings)
	{
		List<FormulaInterruptedByEmptyCellsFinding> @this = findings.Cast<FormulaInterruptedByEmptyCellsFinding>().ToList();
		string taskText = FormulaInterruptedByEmptyCellsTexts.PromptTaskText.Replace("{Interruptions}", string.Join("\n", @this.Select(delegate(FormulaInterruptedByEmptyCellsFinding finding)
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
			Groups = @this.Select(GetPromptGroup).ToList()
		};
	}

	private PromptGroup GetPromptGroup(FormulaInterruptedByEmptyCellsFinding finding)
	{
		return new PromptGroup($"**{finding.FormulaRange}**", finding.CellRanges.Select((CellRange cellRange) => new PromptItem($"**{cellRange}**", $"**{cellRange}**") { CellCount = cellRange.CellCount }).ToList());
	}
}
