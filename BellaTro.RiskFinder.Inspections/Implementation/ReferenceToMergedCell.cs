/*
 * Flags formulas whose references overlap merged cell ranges and yields at most one finding per
 * formula. Run pairs each reference with every merged range it overlaps. It then builds the shown
 * formula, highlights and location list from the first formula cell of those pairs. The level
 * rises to Weakness when any reference covers part of a merged range but not that range's first
 * cell, and stays Observation otherwise.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ReferenceToMergedCell : FormulaInspection
{
    public override int Id => 71;

    public override string Name => "Reference to Merged Cell";

    public override InspectionCategory Category => InspectionCategory.ReferenceIssues;

    public ReferenceToMergedCell(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run(WorksheetFormula formula)
    {
        // One entry per reference and overlapping merged range, so a reference spanning two merged
        // ranges adds two entries.
        var extendedReferences = new List<ExtendedReference>();
        foreach (var reference in formula.ExtendedReferences)
        {
            foreach (var mergedRange in GetMergedRanges(reference.ReferencedRange))
            {
                extendedReferences.Add(reference.Transform(mergedRange));
            }
        }

        // With no overlaps the iterator ends without yielding, so formulas without such references
        // produce no finding.
        if (extendedReferences.Count > 0)
        {
            // Union of the formula cells whose references hit a merged range; its first cell
            // drives the shown formula, highlights and location text.
            var formulaCells = new CellRangeCollection { extendedReferences.Select(x => x.FormulaRange) };

            var (locationFormula, formulaAnalyzer) = formula.GetLocationFormula(formulaCells.FirstCell, _workbook);
            // Only references whose formula range includes that first cell are highlighted;
            // Distinct drops the repeats a reference gets from touching several merged ranges.
            var formulaHighlights =
                FormulaHighlighter.GetReferenceHighlights(
                    formulaAnalyzer,
                    extendedReferences
                        .Where(x => x.FormulaRange.Overlaps(formulaCells.FirstCell))
                        .Select(x => x.ReferenceIndex).Distinct()
                );

            // Rebuilds the pairs from the references at the first cell alone, skipping references
            // without a cell range, so the location text and both lists describe that one cell
            // while CellRanges covers all flagged cells.
            var referencedMergedRanges = formula.References[formulaCells.FirstCell].Where(x => x.CellRange is not null).SelectMany(x => GetReferencedMergedRanges(x.CellRange!)).ToList();

            yield return new ReferenceToMergedCellFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(formula),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(referencedMergedRanges, formula.Worksheet),
                ImprovementText = GetImprovementText(),
                CellRanges = formulaCells.ToList(),
                Formula = locationFormula,
                FormulaHighlights = formulaHighlights,
                ReferencedMergedCells = referencedMergedRanges.Select(x => x.Reference).ToList(),
                ReferencedMergedRanges = referencedMergedRanges.Select(x => x.MergedRange).ToList()
            };
        }
    }

    /// <summary>
    /// Lazily filters the merged ranges that the analysis holds for the referenced worksheet down
    /// to those overlapping the reference.
    /// </summary>
    private IEnumerable<CellRange> GetMergedRanges(CellRange reference)
    {
        return _analysis.Worksheets[reference.Worksheet].MergedCells.Where(x => x.Overlaps(reference));
    }

    /// <summary>
    /// Each pair keeps the overlapped part of the reference next to the whole merged range it falls
    /// in.
    /// </summary>
    private IEnumerable<ReferencedMergedRange> GetReferencedMergedRanges(CellRange reference)
    {
        foreach (var mergedRange in GetMergedRanges(reference))
        {
            yield return new ReferencedMergedRange
            {
                Reference = reference.Intersect(mergedRange),
                MergedRange = mergedRange,
            };
        }
    }

    public override IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        return _aggregation.ByFormulaSimilarity().Aggregate(findings);
    }

    /// <summary>
    /// Checks every reference at every cell of the formula, not only the first cell used for the
    /// text.
    /// </summary>
    private FindingLevel GetFindingLevel(WorksheetFormula formula)
    {
        if (formula.References.SelectMany(x => x.Value.GetCellRanges()).Any(IsRiskyMergedRangeReference))
        {
            return FindingLevel.Weakness;
        }
        return FindingLevel.Observation;
    }

    // Lookups to a secondary cell in a merged range can result in wrong values.
    private bool IsRiskyMergedRangeReference(CellRange reference)
    {
        // For example, if merged range A1:B2 starts at A1, a reference to B2 alone is risky while
        // a reference to A1:B2 is not.
        return GetMergedRanges(reference).Any(x => !x.GetFirstCell().Overlaps(reference));
    }

    private string GetDescriptionText()
    {
        return ReferenceToMergedCellTexts.DescriptionText;
    }

    private string GetLocationText(List<ReferencedMergedRange> referencedMergedRanges, string worksheet)
    {
        // A single pair is written inline; any other count, including none, goes into a table.
        // Each link gets true as its third argument only when its target lies on a different sheet
        // from the formula.
        if (referencedMergedRanges.Count == 1)
        {
            var referenceLink = RalbevelLink.GoToCell(_workbook, referencedMergedRanges[0].Reference, referencedMergedRanges[0].Reference.Worksheet != worksheet).ToString();
            var rangeLink = RalbevelLink.GoToCell(_workbook, referencedMergedRanges[0].MergedRange, referencedMergedRanges[0].MergedRange.Worksheet != worksheet).ToString();
            return ReferenceToMergedCellTexts.LocationText1
                .Replace("{{MergedCellReference}}", referenceLink)
                .Replace("{{MergedRangeLocation}}", rangeLink);
        }
        string[] headers = ["Reference", "Merged Range"];
        Func<ReferencedMergedRange, string[]> pick = (references) => [
            RalbevelLink.GoToCell(_workbook, references.Reference, references.Reference.Worksheet != worksheet).ToString(),
            RalbevelLink.GoToCell(_workbook, references.MergedRange, references.MergedRange.Worksheet != worksheet).ToString(),
        ];
        return ReferenceToMergedCellTexts.LocationText2
            .Replace("{{MergedCellReferenceTable}}", FindingTextHelper.CreateTable(referencedMergedRanges, headers, pick));
    }

    private string GetImprovementText()
    {
        return ReferenceToMergedCellTexts.ImprovementText;
    }

    private class ReferencedMergedRange
    {
        public CellRange? Reference { get; set; }
        public CellRange MergedRange { get; set; } = default!;
    }
}
