using System.Diagnostics.CodeAnalysis;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Helpers
{
	/// <summary>
	/// Helper class that can aggregate similar inspection cell findings,
	/// basically grouping similar findings to reduce the number of findings.
	/// </summary>
	public class FindingAggregation
	{
		/// <summary>
		/// Workbook and analysis are only stored here; each aggregator method builds a new
		/// aggregator from them.
		/// </summary>
		private readonly Workbook _workbook;
		private readonly ExcelAnalysis _analysis;

		public FindingAggregation(Workbook workbook, ExcelAnalysis analysis)
		{
			_workbook = workbook;
			_analysis = analysis;
		}

		/// <summary>
		/// Aggregate flagged cells grouped per formula-type.
		/// Similar flagged cells in a column to the right/left will be grouped together, as well as similar flagged cells in a row below/above.
		///
		/// Example: the following cells next to each other would be grouped as 1 finding: D4, E4, F4, G4.
		/// More complex shapes could also be grouped for more complex formulas.
		/// </summary>
		/// <param name="customSpecificity">Custom specificity function. This can be used to further specify the formula signature used to aggregate findings. This allows for example: if flagged cells are far apart then don't combine findings into a shape.</param>
		public FormulaSimilarityAggregator ByFormulaSimilarity(Func<Finding, int>? customSpecificity = null)
		{
			// A new aggregator is returned on every call, so settings never carry over between
			// uses. A null customSpecificity is passed on unchanged.
			return new FormulaSimilarityAggregator(_analysis, customSpecificity);
		}

		/// <summary>
		/// Aggregate similar findings into a single finding based on having the same interruption (for example a total row),
		/// within the same block in the column {FormulaInRangeFinding}.
		///
		/// If the findings got aggregated, a markdown table with the similar formula ranges will be added to the message.
		///
		/// If the location text contains the text {{InterruptionsTable}} it will be replaced by the generated markdown table.
		/// </summary>
		public SameInterruptionsInBlockAggregator BySameInterruptionsInBlock(string locationText)
		{
			// Only this aggregator is given the workbook. The location text is passed as-is; any
			// {{InterruptionsTable}} placeholder is left for the aggregator to replace.
			return new SameInterruptionsInBlockAggregator(_workbook, _analysis, locationText);
		}
	}
}
