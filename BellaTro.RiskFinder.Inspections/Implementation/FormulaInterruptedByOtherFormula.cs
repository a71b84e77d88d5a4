using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    /// <summary>
    /// Inspection finds formulas that are interrupted by other formulas. This is meant to find locations where
    /// worksheet builders may have accidentally changed formulas, or may have put other formulas in place without thinking about 
    /// model builder's intention.
    /// </summary>
    public class FormulaInterruptedByOtherFormula : FormulaInspection
    {
        public override int Id => (int)WorkbookRisks.FormulaInterruptedByOtherFormula;
        public override string Name => "Formula Interrupted by Other Formula";
        public override InspectionCategory Category => InspectionCategory.FormulaInterruptions;

        /// <summary>
        /// Share of the formula range that interrupting cells may cover before the range is no
        /// longer reported. For example, a 50-cell range tolerates at most 10 interrupting cells.
        /// </summary>
        private const float InterruptedRangeThreshold = 0.20f;

        public FormulaInterruptedByOtherFormula(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
        {
        }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            // The purpose of the first filter is to ignore ranges that are not meaningful to find. This is
            // done at the highest level, by requiring a certain amount of cells in a formula range.
            var containedFormulaRanges = formula.FormulaClusters.Where(x => x.CellCount > 1);

            foreach (var cellRange in containedFormulaRanges)
            {
                // We only need the cell range (non-formula-related) of all the ranges that overlap with the formula range, because we only
                // need their locations for creating the finding. So we filter out all the formulas that this formula represents
                // and do not look at those.
                var formulaGroups = _analysis.GetFormulaGroups(cellRange).Where(x => x.Key != formula);
                // Flattens the groups into one list of ranges. Which formula each range came from
                // no longer matters past this point.
                var interruptedRanges = formulaGroups.SelectMany(x => x).ToList();
                // The ranges are made non-overlapping so that the sum below counts each cell once.
                // The sorted order is the order in which the location text lists them.
                var sortedInterruptedRanges = CellRangeHelper.SortByRowColumn(CellRangeHelper.GetNonOverlappingRanges(interruptedRanges)).ToList();
                // No other formula falls inside this cluster, so there is nothing to report.
                if (!sortedInterruptedRanges.Any()) continue;

                var totalCellsInterrupted = sortedInterruptedRanges.Sum(x => x.CellCount);

                // Only say anything when the interrupting ranges are 20% or less of the formula range.
                // If there are more, then probably something else is going on.
                var totalCellsInFormulaRange = cellRange.CellCount;
                // Float comparison that includes the limit. With 10 cells, 2 interrupted cells
                // pass (2 <= 2.0) and 3 do not.
                bool isUnderThreshold = totalCellsInterrupted <= InterruptedRangeThreshold * totalCellsInFormulaRange;
                if (!isUnderThreshold) continue;

                // Consider only first cell.
                Block block = _analysis.GetBlock(cellRange.GetFirstCell());

                // Orientation is judged against the block of the range's first cell only.
                var isSkip = InterruptionsHelper.SkipByOrientation(cellRange, sortedInterruptedRanges, block);
                if (isSkip) continue;

                var finding = new FormulaInterruptedByOtherFormulaFinding()
                {
                    InspectionId = this.Id,
                    Level = GetFindingLevel(),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(cellRange, sortedInterruptedRanges),
                    ImprovementText = GetImprovementText(),
                    CellRanges = sortedInterruptedRanges,
                    FormulaRange = cellRange,
                };

                yield return finding;
            }
        }

        /// <summary>
        /// Findings with the same interruptions in a block are merged, and the merged finding uses
        /// the third location text.
        /// </summary>
        public override IEnumerable<Finding> Aggregate(List<Finding> findings)
        {
            return _aggregation
                .BySameInterruptionsInBlock(FormulaInterruptedByOtherFormulaTexts.LocationText3)
                .Aggregate(findings);
        }

        private FindingLevel GetFindingLevel()
        {
            return FindingLevel.Observation;
        }

        private string GetDescriptionText()
        {
            return FormulaInterruptedByOtherFormulaTexts.DescriptionText;
        }

        private string GetLocationText(CellRange formulaRange, List<CellRange> interruptedRanges)
        {
            // The singular text is used only for exactly one interruption of one cell. Two
            // separate single cells count as plural.
            var locationText = interruptedRanges.Count == 1 && interruptedRanges.First().CellCount == 1
                ? FormulaInterruptedByOtherFormulaTexts.LocationText1            
                : FormulaInterruptedByOtherFormulaTexts.LocationText2;
            
            return locationText
                .Replace("{{FormulaRange}}", RalbevelLink.GoToCell(_workbook, formulaRange).ToString())
                .Replace("{{InterruptionLocations}}", interruptedRanges.ToPrettyCommas(cellRange => RalbevelLink.GoToCell(_workbook, cellRange).ToString()));
        }

        private string GetImprovementText()
        {
            return FormulaInterruptedByOtherFormulaTexts.ImprovementText;
        }
    }

    public class FormulaInterruptedByOtherFormulaFinding : FormulaInterruptedFinding { }
}
