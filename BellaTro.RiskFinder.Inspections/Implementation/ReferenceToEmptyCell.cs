/*
 * Reports formulas that read from empty cells, yielding at most one finding per formula with links
 * to the formula cells, the empty cells and highlighted references. Run picks which references to
 * check, GetEmptyCellReferences narrows each one to its empty blocks via GetEmptyCellRanges and
 * the worksheet cell maps, and the level and texts are then derived from the collected ranges.
 * Empty-block lists are cached per instance, keyed by referenced range. Aggregate later merges
 * findings that share a worksheet and formula signature into one finding with a table of all
 * members.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ReferenceToEmptyCell : FormulaInspection
{
    public override int Id => 70;
    public override string Name => "Reference to Empty Cell";
    public override InspectionCategory Category => InspectionCategory.ReferenceIssues;

    /// <summary>
    /// Names of function and operator parts whose references are skipped when the formula is more
    /// than a single reference. Contains on this array compares strings ordinally and
    /// case-sensitively. Operator tokens such as "&amp;", "=" and "&lt;&gt;" are listed too, so the
    /// operands of those parts are skipped as well.
    /// </summary>
    private static readonly string[] ExcludedFunctions =
    [
        // 1. Lookup & Reference
        "XLOOKUP", "HLOOKUP", "VLOOKUP", "LOOKUP", "INDEX", "MATCH",
        "OFFSET", "ROW", "ROWS", "COLUMN", "COLUMNS",
        // 2. Logical
        "IF", "IFS",
        // 3. Conditional Aggregation
        "SUMIF", "SUMIFS", "COUNTIF", "COUNTIFS",
        "AVERAGEIF", "AVERAGEIFS", "MAXIFS", "MINIFS",
        // 4. Text
        "ASC", "ARRAYTOTEXT", "BAHTTEXT", "CHAR", "CLEAN",
        "CODE", "CONCAT", "CONCATENATE", "&", "DBCS", "DOLLAR",
        "EXACT", "FIND", "FINDB", "FIXED", "LEFT", "LEFTB",
        "LEN", "LENB", "LOWER", "MID", "MIDB", "NUMBERVALUE",
        "PHONETIC", "PROPER", "REPLACE", "REPLACEB", "REPT",
        "RIGHT", "RIGHTB", "SEARCH", "SEARCHB", "SUBSTITUTE",
        "T", "TEXT", "TEXTAFTER", "TEXTBEFORE", "TEXTJOIN",
        "TEXTSPLIT", "TRIM", "UNICHAR", "UNICODE", "UPPER",
        "VALUE", "VALUETOTEXT",
        // 5. Conversion
        "=", "<>",
        // 6. Information
        "ISBLANK", "ISNUMBER", "ISTEXT", "ISNONTEXT",
        "ISNA", "ISERROR", "ISFORMULA", "IFERROR", "IFNA",
        // 7. Statistical
        "COUNTA", "COUNTBLANK",
    ];

    /// <summary>
    /// The stored list is the same object handed back on later hits, so every caller for a given
    /// range shares it, including any ends widened when it was built.
    /// </summary>
    private readonly Dictionary<CellRange, List<CellRange>> _cache = new();

    public ReferenceToEmptyCell(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run(WorksheetFormula formula)
    {
        var isSingleReference = formula.ParsedFormula.IsSingleReference();

        // A formula that is just one reference has every extended reference checked, whatever
        // function names its parts carry. Any other formula keeps only references found in parts
        // that are not in ExcludedFunctions.
        var relevantExtendedReferences = isSingleReference
            ? formula.ExtendedReferences
            : GetRelevantExtendedReferences(formula);

        // ToList runs the lazy chain once and fills the cache, so the count check and both
        // collections below see the same items.
        var emptyCellExtendedReferences = GetEmptyCellReferences(relevantExtendedReferences).ToList();

        if (emptyCellExtendedReferences.Count > 0)
        {
            var formulaCells = new CellRangeCollection
            {
                emptyCellExtendedReferences.Select(x => x.FormulaRange)
            };
            var referencedEmptyCells = new CellRangeCollection
            {
                emptyCellExtendedReferences.Select(x => x.ReferencedRange)
            };

            // The formula text and analyzer are taken at the first formula cell, so the highlights
            // below must refer to that location.
            var (formulaText, analyzer) = formula.GetLocationFormula(formulaCells.FirstCell, _workbook);

            // Only references whose formula range overlaps that first cell are highlighted.
            // Distinct keeps an index once when its reference produced several empty blocks.
            var highlights = FormulaHighlighter.GetReferenceHighlights(analyzer,
                emptyCellExtendedReferences
                    .Where(x => x.FormulaRange.Overlaps(formulaCells.FirstCell))
                    .Select(x => x.ReferenceIndex)
                    .Distinct()
            );

            yield return new ReferenceToEmptyCellFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(referencedEmptyCells, isSingleReference),

                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(formulaCells, referencedEmptyCells),
                ImprovementText = GetImprovementText(formulaCells, referencedEmptyCells, isSingleReference),

                CellRanges = formulaCells.ToList(),
                Formula = formulaText,
                FormulaHighlights = highlights,
                ReferencedEmptyCells = referencedEmptyCells.ToList(),
            };
        }
    }

    /// <summary>
    /// Yields references in part order, matching each part's reference indices against the extended
    /// references. An index listed in several non-excluded parts is yielded once per part.
    /// </summary>
    private IEnumerable<ExtendedReference> GetRelevantExtendedReferences(WorksheetFormula formula)
    {
        var relevantFormulaParts =
            formula.FormulaParts.Where(x => !ExcludedFunctions.Contains(x.FunctionName));

        foreach (var formulaPart in relevantFormulaParts)
        {
            foreach (var extendedReference in formulaPart.ReferenceIndices.SelectMany(index =>
                         formula.ExtendedReferences.Where(x => x.ReferenceIndex == index)))
            {
                yield return extendedReference;
            }
        }
    }

    private IEnumerable<ExtendedReference> GetEmptyCellReferences(IEnumerable<ExtendedReference> extendedReferences)
    {
        foreach (var extendedReference in extendedReferences)
        {
            // A block reported as trailing within the referenced range is dropped unless IsLeading
            // also holds for it.
            var emptyCellRanges = GetEmptyCellRanges(extendedReference.ReferencedRange)
                .Where(cellRange =>
                    // Exclude trailing cells of non-column/row references
                    !cellRange.IsTrailing(extendedReference.ReferencedRange)
                    || cellRange.IsLeading(extendedReference.ReferencedRange)
                );

            foreach (var cellRange in emptyCellRanges)
            {
                // Transform yields one extended reference per empty block, narrowed to that block.
                yield return extendedReference.Transform(cellRange);
            }
        }
    }

    /// <summary>
    /// Resolves a referenced range to its empty sub-ranges using the cell maps of the range's
    /// worksheet, then caches the list.
    /// </summary>
    private IEnumerable<CellRange> GetEmptyCellRanges(CellRange reference)
    {
        if (_cache.TryGetValue(reference, out var value))
        {
            return value;
        }

        var emptyCellMap = _analysis.Worksheets[reference.Worksheet].CellMaps[CellClassification.Empty];
        var filledCellMap = _analysis.Worksheets[reference.Worksheet]
            .CellMaps[CellClassification.NonEmpty];

        List<CellRange> result;
        if (reference.IsColumnReference || reference.IsRowReference)
        {
            // Whole-column and whole-row references never yield empty blocks here.
            result = [];
        }
        else if (reference.CellCount == 1)
        {
            // A single cell counts as empty exactly when the non-empty map does not contain it.
            result = filledCellMap.ContainsCellRange(reference) ? [] : [reference];
        }
        else if (reference.StartColumn >= emptyCellMap.ColumnCount || reference.StartRow >= emptyCellMap.RowCount)
        {
            // A range starting at or past the empty map's column or row count is reported empty as
            // a whole, without any overlap lookup.
            result = [reference];
        }
        else
        {
            result = emptyCellMap.GetOverlapWith(reference);
            // Blocks that reach the map's last column or row are stretched to the reference's end.
            // For example, with ColumnCount 10 and a reference spanning columns 5 to 14, a block
            // ending at column 9 gets EndColumn 14.
            if (reference.EndColumn >= emptyCellMap.ColumnCount || reference.EndRow >= emptyCellMap.RowCount)
            {
                foreach (var cellRange in result)
                {
                    if (cellRange.EndColumn == emptyCellMap.ColumnCount - 1)
                    {
                        cellRange.EndColumn = reference.EndColumn;
                    }

                    if (cellRange.EndRow == emptyCellMap.RowCount - 1)
                    {
                        cellRange.EndRow = reference.EndRow;
                    }
                }
            }
        }

        _cache.Add(reference, result);
        return result;
    }

    public override IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        // Findings are grouped by worksheet together with the signature of the formula at each
        // finding's first cell.
        return findings.OfType<ReferenceToEmptyCellFinding>()
            .GroupBy(finding
                => (finding.Worksheet, _analysis.GetFormula(finding.FirstCell).Signature))
            .Select((IGrouping<(string Worksheet, string Signature), ReferenceToEmptyCellFinding> group) =>
            {
                var finding = group.First();
                // A group of one is returned unchanged. For larger groups the first finding is
                // rewritten to stand for the whole group.
                if (group.Skip(1).Any())
                {
                    var cellRanges = group.SelectMany(x => x.CellRanges).ToList();
                    var referencedEmptyCells =
                        new CellRangeCollection { group.SelectMany(x => x.ReferencedEmptyCells) };

                    var headers = new[] { "Formula in", "Referenced empty cells" };
                    // Builds one table row per grouped finding, holding its formula ranges and its
                    // empty cells as links. Each link is flagged when its cell lies on another
                    // sheet than the representative finding.
                    var rowCreator = (ReferenceToEmptyCellFinding x) => new[]
                    {
                        x.CellRanges.ToPrettyCommas(cellRange =>
                            RalbevelLink.GoToCell(_workbook, cellRange,
                                    cellRange.Worksheet != finding.Worksheet)
                                .ToString()),
                        x.ReferencedEmptyCells.ToPrettyCommas(cellRange =>
                            RalbevelLink.GoToCell(_workbook, cellRange,
                                    cellRange.Worksheet != finding.Worksheet)
                                .ToString()),
                    };

                    finding.LocationText = ReferenceToEmptyCellTexts.LocationText7
                        .Replace("{EmptyCellCount}", referencedEmptyCells.CellCount.ToString())
                        .Replace("{CellOrCells}", referencedEmptyCells.CellCount == 1 ? "cell" : "cells")
                        .Replace("{{SimilarFormulasEmptyCellsTable}}",
                            FindingTextHelper.CreateTable(group, headers,
                                rowCreator)
                        );

                    finding.ImprovementText = ReferenceToEmptyCellTexts.ImprovementText5;

                    // The level is recomputed with the single-reference flag false, so it depends
                    // only on the merged count. Two findings with one distinct empty cell each
                    // give a CellCount of 2 and the higher level.
                    finding.Level = GetFindingLevel(referencedEmptyCells, false);
                    finding.CellRanges = cellRanges;
                    finding.ReferencedEmptyCells = referencedEmptyCells.ToList();
                }

                return finding;
            });
    }

    private string GetLocationText(CellRangeCollection formulaCells, CellRangeCollection referencedEmptyCells)
    {
        string text;
        var isSingleCellFormula = formulaCells.CellCount == 1;
        // Picks one of six templates from two tests: whether the formula covers a single cell, and
        // whether there is exactly one empty cell, at most five empty ranges (Count), or more. For
        // example, a one-cell formula whose 12 empty cells form three ranges gets LocationText2,
        // while six ranges give LocationText3.
        if (isSingleCellFormula && referencedEmptyCells.CellCount == 1)
            text = ReferenceToEmptyCellTexts.LocationText1;
        else if (isSingleCellFormula && referencedEmptyCells.Count <= 5)
            text = ReferenceToEmptyCellTexts.LocationText2;
        else if (isSingleCellFormula)
            text = ReferenceToEmptyCellTexts.LocationText3;
        else if (referencedEmptyCells.CellCount == 1)
            text = ReferenceToEmptyCellTexts.LocationText4;
        else if (referencedEmptyCells.Count <= 5)
            text = ReferenceToEmptyCellTexts.LocationText5;
        else
            text = ReferenceToEmptyCellTexts.LocationText6;

        // Every placeholder is replaced, whichever template was chosen. Links are flagged when an
        // empty cell lies on a different sheet than the first formula cell.
        return text
            .Replace("{EmptyCellCount}", referencedEmptyCells.CellCount.ToString())
            .Replace("{RangeOrRanges}", formulaCells.Count == 1 ? "range" : "ranges")
            .Replace("{{EmptyCellsList}}",
                referencedEmptyCells.ToPrettyCommas(cellRange =>
                    RalbevelLink.GoToCell(_workbook, cellRange,
                            cellRange.Worksheet != formulaCells.FirstCell.Worksheet)
                        .ToString())
            ).Replace("{{EmptyCellsTable}}",
                FindingTextHelper.CreateTable(referencedEmptyCells, ["Referenced empty cells"],
                    cellRange =>
                    [
                        RalbevelLink.GoToCell(_workbook, cellRange, cellRange.Worksheet != formulaCells.FirstCell.Worksheet)
                            .ToString()
                    ]
                ));
    }

    private string GetImprovementText(CellRangeCollection formulaCells, CellRangeCollection referencedEmptyCells,
        bool isSingleCellReference)
    {
        // The first empty cell's link is built up front, but only the two one-cell templates
        // insert it.
        var cellRange = referencedEmptyCells.FirstCell;
        var emptyCell =
            RalbevelLink.GoToCell(_workbook, cellRange, cellRange.Worksheet != formulaCells.First().Worksheet)
                .ToString();
        if (isSingleCellReference && referencedEmptyCells.CellCount == 1)
            return ReferenceToEmptyCellTexts.ImprovementText1
                .Replace("{{EmptyCell}}", emptyCell);
        if (isSingleCellReference)
            return ReferenceToEmptyCellTexts.ImprovementText2;
        if (referencedEmptyCells.CellCount == 1)
            return ReferenceToEmptyCellTexts.ImprovementText3
                .Replace("{{EmptyCell}}", emptyCell);
        return ReferenceToEmptyCellTexts.ImprovementText4;
    }

    private static FindingLevel GetFindingLevel(CellRangeCollection referencedEmptyCells, bool isSingleCellReference)
    {
        // The result is Observation only when at most one empty cell was found and the formula is
        // not a lone reference. For example, =A1 pointing at an empty A1 gets the higher level.
        return referencedEmptyCells.CellCount <= 1 && !isSingleCellReference
            ? FindingLevel.Observation
            : FindingLevel.Weakness;
    }

    private static string GetDescriptionText()
    {
        return ReferenceToEmptyCellTexts.DescriptionText;
    }
}
