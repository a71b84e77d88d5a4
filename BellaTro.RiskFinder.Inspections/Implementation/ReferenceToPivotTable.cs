/*
 * Flags formulas that point into pivot table cells, ignoring references that are arguments of a
 * GETPIVOTDATA call, and yields at most one finding per formula. Run pairs each remaining
 * reference with the pivot-classified ranges it overlaps. It then looks up the actual pivot tables
 * in the workbook to report each table's name, full area and referenced part. The shown formula
 * and its highlights come from the first flagged formula cell. The level is always Observation,
 * and Aggregate merges findings with similar formulas.
 */
using Aspose.Cells;
using Aspose.Cells.Pivot;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ReferenceToPivotTable : FormulaInspection
{
    public override int Id => 72;

    public override string Name => "Reference to Pivot Table";

    public override InspectionCategory Category => InspectionCategory.ReferenceIssues;

    public ReferenceToPivotTable(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run(WorksheetFormula formula)
    {
        // One entry per kept reference and pivot range it overlaps.
        var extendedReferences = new List<ExtendedReference>();

        // Find which references are part of the GETPIVOTDATA formula.
        var referenceIndicesUsedByGetPivotData = formula.FormulaParts.Where(x => x.FunctionName == "GETPIVOTDATA").SelectMany(x => x.ReferenceIndices).ToList();


        // References are matched to GETPIVOTDATA arguments by index, with the indices taken from
        // every formula part carrying that function name.
        foreach (var reference in formula.ExtendedReferences)
        {
            // If the reference is part of the GETPIVOTDATA formula,
            // then it should not be a returned as a reference to a pivot table.
            if (!referenceIndicesUsedByGetPivotData.Contains(reference.ReferenceIndex))
            {
                foreach (var tableRange in GetPivotTableRanges(reference.ReferencedRange))
                {
                    extendedReferences.Add(reference.Transform(tableRange));
                }
            }
        }

        // No matching references means the iterator ends with no finding.
        if (extendedReferences.Count > 0)
        {
            var formulaCells = new CellRangeCollection { extendedReferences.Select(x => x.FormulaRange) };

            // Unlike the formula text, the pivot tables are gathered from the referenced ranges of
            // all matched references, not only those at the first formula cell.
            var referencedPivotTables = new CellRangeCollection { extendedReferences.Select(x => x.ReferencedRange) }
                .SelectMany(GetReferencedPivotTables)
                .ToList();

            // Formula text and highlights refer to the first flagged formula cell; Distinct
            // removes repeat indices from a reference overlapping several pivot ranges.
            var (locationFormula, formulaAnalyzer) = formula.GetLocationFormula(formulaCells.FirstCell, _workbook);
            var formulaHighlights =
                FormulaHighlighter.GetReferenceHighlights(
                    formulaAnalyzer,
                    extendedReferences
                        .Where(x => x.FormulaRange.Overlaps(formulaCells.FirstCell))
                        .Select(x => x.ReferenceIndex).Distinct()
                );

            yield return new ReferenceToPivotTableFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(referencedPivotTables, formula.Worksheet),
                ImprovementText = GetImprovementText(),
                CellRanges = formulaCells.ToList(),
                Formula = locationFormula,
                FormulaHighlights = formulaHighlights,
                ReferencedPivotTables = referencedPivotTables.Select(x => (x.Name, x.Reference)).ToList()
            };
        }
    }

    private IEnumerable<CellRange> GetPivotTableRanges(CellRange reference)
    {
        return _analysis.GetCellsWith(CellClassification.PivotTable, reference);
    }

    /// <summary>
    /// Resolves the pivot-classified cells inside the reference to table objects, then reports each
    /// table once with its area and overlap.
    /// </summary>
    private IEnumerable<ReferencedPivotTable> GetReferencedPivotTables(CellRange reference)
    {
        // Every referenced pivot cell is looked up, so this set is what collapses repeats of the
        // same table object into a single entry.
        var pivotTables = new HashSet<PivotTable>();
        var tableCells = _analysis.GetCellsWith(CellClassification.PivotTable, reference).SelectMany(x => x.GetCells());
        foreach (var (row, column) in tableCells)
        {
            // Uses the Aspose pivot table collection indexer by row and column on the reference's
            // worksheet.
            var pivotTable = _workbook.Worksheets[reference.Worksheet].PivotTables[row, column];
            pivotTables.Add(pivotTable);
        }

        foreach (var pivotTable in pivotTables)
        {
            // The table's TableRange1 area is converted to a range on the reference's sheet;
            // Reference is its intersection with the referenced range.
            var pivotTableLocation = pivotTable.TableRange1.ToCellRange(reference.Worksheet);
            yield return new ReferencedPivotTable
            {
                Location = pivotTableLocation,
                Reference = pivotTableLocation.Intersect(reference),
                Name = pivotTable.Name,
            };
        }
    }

    public override IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        return _aggregation.ByFormulaSimilarity().Aggregate(findings);
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Observation;
    }

    private string GetDescriptionText()
    {
        return ReferenceToPivotTableTexts.DescriptionText;
    }

    /// <summary>
    /// One table is written inline; any other count, including none, becomes a table of links. The
    /// reference link gets true as its third argument only when it lies on a different sheet from
    /// the formula.
    /// </summary>
    private string GetLocationText(List<ReferencedPivotTable> referencedPivotTables, string worksheet)
    {
        if (referencedPivotTables.Count == 1)
        {
            var referenceLink = RalbevelLink.GoToCell(_workbook, referencedPivotTables[0].Reference, referencedPivotTables[0].Reference.Worksheet != worksheet).ToString();
            // The pivot table link always passes true, whatever sheet the table is on.
            var pivotTableLink = RalbevelLink.GoToCell(_workbook, referencedPivotTables[0].Location, true).ToString();
            return ReferenceToPivotTableTexts.LocationText1
                .Replace("{{PivotTableReference}}", referenceLink)
                .Replace("{{PivotTableLocation}}", pivotTableLink);
        }
        string[] headers = ["Reference", "Pivot Table"];
        Func<ReferencedPivotTable, string[]> pick = pivotTable =>
        {
            var reference = RalbevelLink.GoToCell(_workbook, pivotTable.Reference, pivotTable.Reference.Worksheet != worksheet).ToString();
            var pivot = RalbevelLink.GoToCell(_workbook, pivotTable.Location, true).ToString();
            return [reference, pivot];
        };
        return ReferenceToPivotTableTexts.LocationText2
            .Replace("{{PivotTableReferencesTable}}", FindingTextHelper.CreateTable(referencedPivotTables, headers, pick));
    }

    private string GetImprovementText()
    {
        return ReferenceToPivotTableTexts.ImprovementText;
    }

    /// <summary>
    /// Pairs a pivot table's name and area with the part of it a formula references.
    /// </summary>
    private class ReferencedPivotTable
    {
        public CellRange Location { get; set; } = default!;
        public CellRange Reference { get; set; } = default!;
        public string Name { get; set; } = default!;
    }
}
