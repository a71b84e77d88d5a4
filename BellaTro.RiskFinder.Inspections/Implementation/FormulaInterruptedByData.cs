/*
 * Formula inspection that reports multi-cell formula clusters broken by a small share of data
 * cells. Run asks the analysis for the data ranges inside each cluster and keeps only sparse ones.
 * It then lets InterruptionsHelper drop cases by orientation against the containing block, and
 * yields a weakness with linked location text. Aggregate groups findings with the same
 * interruptions in a block, gives each group one prompt suggestion and merges it.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using Aspose.Cells;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class FormulaInterruptedByData : FormulaInspection
{
	/// <summary>
	/// The largest share of a cluster's cells that data may fill and still be reported; above it
	/// the cluster is skipped.
	/// </summary>
	private const float InterruptedRangeThreshold = 0.2f;

	public override int Id => 40;

	public override string Name => "Formula Interrupted by Data";

	public override InspectionCategory Category => InspectionCategory.FormulaInterruptions;

	public FormulaInterruptedByData(Workbook workbook, ExcelAnalysis analysis)
		: base(workbook, analysis)
	{
	}

	public override IEnumerable<Finding> Run(WorksheetFormula formula)
	{
		// Single-cell clusters are never checked.
		foreach (CellRange formulaRange in formula.FormulaClusters.Where((CellRange x) => x.CellCount > 1))
		{
			List<CellRange> interruptedRanges = _analysis.GetCellsWith(CellClassification.Data, formulaRange);
			// Skips a cluster with no data, or with more data cells than 20% of its size. For a
			// 10-cell cluster the limit is 2, so 2 data cells are reported and 3 are not.
			if (!interruptedRanges.Any() || (from x in interruptedRanges
				select x.CellCount).Sum() > InterruptedRangeThreshold * (float)formulaRange.CellCount)
			{
				continue;
			}
			// The block is looked up from the cluster's first cell only.
			Block containingBlock = _analysis.GetBlock(formulaRange.GetFirstCell());
			if (!InterruptionsHelper.SkipByOrientation(formulaRange, interruptedRanges, containingBlock))
			{
				yield return new FormulaInterruptedByDataFinding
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

	public override IEnumerable<Finding> Aggregate(List<Finding> findings)
	{
		SameInterruptionsInBlockAggregator aggregator = _aggregation.BySameInterruptionsInBlock(FormulaInterruptedByDataTexts.LocationText3);
		foreach (FindingGroup findingGroup in aggregator.Group(findings))
		{
			// The suggestion is set on the group's first finding before Merge runs, and it lists
			// every finding in the group.
			findingGroup.First.PromptSuggestion = GetPromptSuggestion(findingGroup.Findings);
			yield return aggregator.Merge(findingGroup);
		}
	}

	private FindingLevel GetFindingLevel()
	{
		return FindingLevel.Weakness;
	}

	private string GetDescriptionText()
	{
		return FormulaInterruptedByDataTexts.DescriptionText;
	}

	private string GetLocationText(CellRange formulaRange, List<CellRange> interruptedRanges)
	{
		// LocationText1 is used only for a single one-cell interruption, and any other count or
		// size uses LocationText2. Both placeholders are then replaced with go-to-cell links.
		string locationText = ((interruptedRanges.Count == 1 && interruptedRanges.First().CellCount == 1) ? FormulaInterruptedByDataTexts.LocationText1 : FormulaInterruptedByDataTexts.LocationText2);
		return locationText.Replace("{{FormulaRange}}", RalbevelLink.GoToCell(_workbook, formulaRange).ToString()).Replace("{{InterruptionLocations}}", interruptedRanges.ToPrettyCommas((CellRange cellRange) => RalbevelLink.GoToCell(_workbook, cellRange).ToString()));
	}

	private string GetImprovementText()
	{
		return FormulaInterruptedByDataTexts.ImprovementText;
	}

	private PromptSuggestion GetPromptSuggestion(IEnumerable<Finding> findings)
	{
		// Cast throws InvalidCastException if the group holds any other finding type.
		List<FormulaInterruptedByDataFinding> interruptedFindings = findings.Cast<FormulaInterruptedByDataFinding>().ToList();
		// One bullet line per finding, joined by newlines, replaces the {Interruptions}
		// placeholder.
		string taskText = FormulaInterruptedByDataTexts.PromptTaskText.Replace("{Interruptions}", string.Join("\n", interruptedFindings.Select(delegate(FormulaInterruptedByDataFinding finding)
		{
			string text = finding.CellRanges.ToPrettyCommas((CellRange cellRange) => $"**{cellRange}**");
			return $" - The formula range **{finding.FormulaRange}** is interrupted by data at {text}.";
		})));
		return new PromptSuggestion
		{
			WorkflowText = PromptWorkflowText,
			ChangeReportText = PromptChangeReportText,
			ReportColumns = FormulaInterruptedByDataTexts.PromptReportColumns,
			TaskText = taskText,
			Label = "Resolve interrupted formulas",
			Groups = interruptedFindings.Select(GetPromptGroup).ToList()
		};
	}

	private PromptGroup GetPromptGroup(FormulaInterruptedByDataFinding finding)
	{
		// One group per finding, labelled by its formula range, with one item per interrupting
		// range that carries that range's cell count.
		return new PromptGroup($"**{finding.FormulaRange}**", finding.CellRanges.Select((CellRange cellRange) => new PromptItem($"**{cellRange}**", $"**{cellRange}**") { CellCount = cellRange.CellCount }).ToList());
	}
}
