/*
 * Groups cell findings whose formulas share a signature, level, worksheet and optional custom
 * specificity value. Each group is then merged into its first finding by appending the other
 * findings' cell ranges. Findings that are not cell findings, or whose first cell has no formula,
 * come out as single-finding groups while the input is still being read. Keyed groups come out
 * only after all input is consumed.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Helpers
{
	public class FormulaSimilarityAggregator : FindingAggregator
	{
		private readonly ExcelAnalysis _analysis;
		private readonly Func<Finding, int>? _customSpecificity;

		public FormulaSimilarityAggregator(ExcelAnalysis analysis, Func<Finding, int>? customSpecificity = null)
		{
			_analysis = analysis;
			_customSpecificity = customSpecificity;
		}

		public override IEnumerable<FindingGroup> Group(IEnumerable<Finding> findings)
		{
			var groupedFindings = new Dictionary<int, List<Finding>>();

			foreach (var finding in findings)
			{
				if (finding is CellFinding cellFinding)
				{
					var formula = _analysis.GetFormula(cellFinding.FirstCell);
					if (formula == null)
					{
						yield return new FindingGroup(new[] { finding });
						continue;
					}

					// Without a custom function every finding gets 0, so only signature, level and
					// worksheet separate groups.
					int specificity = _customSpecificity?.Invoke(finding) ?? 0;

					int findingKey = HashCode.Combine(formula.Signature, cellFinding.Level, cellFinding.Worksheet, specificity);

					if (!groupedFindings.ContainsKey(findingKey))
						groupedFindings.Add(findingKey, new List<Finding>());

					groupedFindings[findingKey].Add(finding);
				}
				else
				{
					yield return new FindingGroup(new[] { finding });
				}
			}

			foreach (var subFindings in groupedFindings.Values)
			{
				yield return new FindingGroup(subFindings);
			}
		}

		public override Finding Merge(FindingGroup group)
		{
			// The first finding is changed in place and returned; the cast is safe here because
			// multi-finding groups come only from the dictionary, which holds only CellFindings.
			var mergedFinding = group.First;
			if (mergedFinding is CellFinding mergedCellFinding)
			{
				foreach (var finding in group.Findings.Skip(1).Cast<CellFinding>())
				{
					mergedCellFinding.CellRanges.AddRange(finding.CellRanges);
				}
			}

			return mergedFinding;
		}
	}
}
