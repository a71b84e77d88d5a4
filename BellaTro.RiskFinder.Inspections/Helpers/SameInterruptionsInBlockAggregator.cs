/*
 * Groups interrupted-formula findings by the block that holds their first cell and merges each
 * group into its first finding. When more than one finding merges, a markdown table is put into
 * the configured location text. Each table row holds a formula range and its interrupted cells.
 * The merged finding takes the distinct union of all cell ranges and the bounding ranges of all
 * formula ranges.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Helpers
{
	/// <summary>
	/// Aggregate similar findings into a single finding based on having the same interruption (for example a total row),
	/// within the same block in the column {FormulaInRangeFinding}.
	/// </summary>
	public class SameInterruptionsInBlockAggregator : FindingAggregator
	{
		private readonly Workbook _workbook;
		private readonly ExcelAnalysis _analysis;
		private readonly string _locationText;

		public SameInterruptionsInBlockAggregator(Workbook workbook, ExcelAnalysis analysis, string locationText)
		{
			_workbook = workbook;
			_analysis = analysis;
			_locationText = locationText;
		}

		public override IEnumerable<FindingGroup> Group(IEnumerable<Finding> findings)
		{
			// The cast needs every input finding to be a FormulaInterruptedFinding.
			foreach (var group in findings.Cast<FormulaInterruptedFinding>().GroupBy(x => _analysis.GetBlock(x.FirstCell)))
			{
				// Vertical blocks sort column first, other blocks row first; this order sets the
				// table rows and picks which finding is kept as the merged one.
				var groupFindings = group.Key.Orientation == BlockOrientation.Vertical
					? group.OrderBy(x => x.FormulaRange.StartColumn).ThenBy(x => x.FormulaRange.StartRow).ToList()
					: group.OrderBy(x => x.FormulaRange.StartRow).ThenBy(x => x.FormulaRange.StartColumn).ToList();
				yield return new FindingGroup(groupFindings);
			}
		}

		public override Finding Merge(FindingGroup group)
		{
			var mergedFindings = group.Findings.Cast<FormulaInterruptedFinding>().ToList();
			var mergedFinding = mergedFindings[0];
			if (mergedFindings.Count > 1)
			{
				// A static local function cannot capture _workbook, so the workbook is passed in
				// and the row lambda is returned.
				static Func<FormulaInterruptedFinding, string[]> ValuesForRow(Workbook workbook) => x =>
				{
					return new[]
					{
						RalbevelLink.GoToCell(workbook, x.FormulaRange).ToString(),
						FindingTextHelper.ToPrettyCommas(x.CellRanges, cellRange => RalbevelLink.GoToCell(workbook, cellRange).ToString()),
					};
				};
				// Only the {{InterruptionsTable}} placeholder is replaced; a single finding keeps
				// its own LocationText.
				mergedFinding.LocationText = _locationText.Replace("{{InterruptionsTable}}", FindingTextHelper.CreateTable(
					mergedFindings, new[] { "Formula range", "Interrupted at" }, ValuesForRow(_workbook)));
			}

			// Distinct removes cell ranges reported by more than one finding, using CellRange
			// equality.
			mergedFinding.CellRanges = mergedFindings.SelectMany(x => x.CellRanges).Distinct().ToList();
			mergedFinding.FormulaRange = mergedFindings.Select(x => x.FormulaRange).GetBoundingRanges();
			return mergedFinding;
		}
	}
}
