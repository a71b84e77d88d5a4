/*
 * Flags formula references that cover only part of a uniform row or column run of a table block,
 * and suggests extending them to the block's full height or width. Run takes each plain cell
 * reference of every formula cell and gets an expected range from FindExpectedRange, which is
 * memoized per referenced range. FindExpectedRange picks the block part that contains the
 * reference and accepts it only if every covered column or row holds uniform data or one shared
 * formula. Candidates are dropped by overlap, lookup and empty-cell rules, then turned into
 * findings. Aggregate merges similar-formula findings and attaches a prompt suggestion built from
 * their referenced/expected pairs.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class LongerCellReferenceExpected : FormulaInspection
    {
        /// <summary>
        /// A reference is only considered if it spans at least this many rows or columns. A1:B2 is
        /// ignored at once, while A1:A3 can be checked. InspectReferenceInBlock also requires this
        /// length in the direction being extended.
        /// </summary>
        private const int MinimumRangeLength = 3;
        /// <summary>
        /// Ratio of referenced to expected cell count below which a result counts as small. A
        /// finding made only of small results gets the lower level.
        /// </summary>
        private const double SmallRangeFraction = 0.5;

        /// <summary>
        /// Shared by all Run calls on this instance and keyed by CellRange equality. Null results
        /// are stored too, so ranges that produce no expectation are not analysed again.
        /// </summary>
        private readonly Dictionary<CellRange, CellRange> _cache;

        public override int Id => 63;
        public override string Name => "Longer Cell Reference Expected";
        public override InspectionCategory Category => InspectionCategory.ReferenceIssues;

        public LongerCellReferenceExpected(Workbook workbook, ExcelAnalysis analysis)
            : base(workbook, analysis)
        {
            _cache = new Dictionary<CellRange, CellRange>();
        }

        /// <summary>
        /// Each reference in each formula cell is checked on its own, so one formula cell can
        /// produce several results before GenerateFindings groups them.
        /// </summary>
        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            var results = new List<LongerCellReferenceExpectedResult>();
            foreach (var cellRange in formula.Cells)
            {
                foreach (var reference in formula.References[cellRange].OfType<CellReference>())
                {
                    var referencedRange = reference.CellRange;
                    // ContainsKey is used instead of a null check because null is a valid cached
                    // answer meaning "nothing expected".
                    if (!_cache.ContainsKey(referencedRange))
                    {
                        _cache[referencedRange] = FindExpectedRange(referencedRange);
                    }
                    var expectedRange = _cache[referencedRange];
                    // A formula cell lying inside the range it would have to reference is not
                    // flagged, and neither is a reference that the exclusion rules accept as
                    // intended.
                    if (expectedRange is null
                        || cellRange.Overlaps(expectedRange)
                        || ShouldExcludeReference(reference, expectedRange, formula, cellRange))
                    {
                        continue;
                    }

                    results.Add(new LongerCellReferenceExpectedResult
                    {
                        Location = cellRange,
                        ReferenceIndex = reference.ReferenceIndex,
                        ReferencedRange = referencedRange,
                        ExpectedRange = expectedRange,
                    });
                }
            }
            return GenerateFindings(results, formula);
        }

        public override IEnumerable<Finding> Aggregate(List<Finding> findings)
        {
            var aggregator = _aggregation.ByFormulaSimilarity(null);
            foreach (var group in aggregator.Group(findings))
            {
                // The suggestion is computed from every finding in the group and stored on the
                // group's first finding before the merge.
                group.First.PromptSuggestion = GetPromptSuggestion(group.Findings);
                yield return aggregator.Merge(group);
            }
        }

        /// <summary>
        /// Returns null unless the reference is a 2D range, belongs to exactly one block part, and
        /// its columns or rows are uniform across that part. Otherwise it returns the reference
        /// stretched to that part's rows or columns.
        /// </summary>
        public CellRange FindExpectedRange(CellRange referencedRange)
        {
            if (referencedRange.RowCount < MinimumRangeLength && referencedRange.ColumnCount < MinimumRangeLength)
            {
                return null;
            }

            // Only analyze 2D-references
            // Row and column reference tend to cause many false positives, and are rare enough otherwise
            if (referencedRange.IsRowReference || referencedRange.IsColumnReference)
            {
                return null;
            }

            var block = DetermineBlock(referencedRange);
            if (block == null)
                return null;

            return InspectReferenceInBlock(block, referencedRange);
        }

        private Block DetermineBlock(CellRange referencedRange)
        {
            // If the analysis returns zero blocks or several blocks for the range, no expectation
            // is made.
            var blocks = _analysis.GetBlocks(referencedRange, false).ToList();
            if (blocks.Count != 1)
                return null;
            var block = blocks.First();
            // Parts are tried in a fixed order: data region, top header, left header, bottom
            // footer, right footer, then the whole block. The first part that fully contains the
            // reference decides the extent, so a reference spanning a header and data falls back
            // to the whole block.
            if (block.DataRegion != null && block.DataRegion.Contains(referencedRange))
                return block.DataRegion;
            if (block.TopHeader != null && block.TopHeader.Contains(referencedRange))
                return block.TopHeader;
            if (block.LeftHeader != null && block.LeftHeader.Contains(referencedRange))
                return block.LeftHeader;
            if (block.BottomFooter != null && block.BottomFooter.Contains(referencedRange))
                return block.BottomFooter;
            if (block.RightFooter != null && block.RightFooter.Contains(referencedRange))
                return block.RightFooter;
            if (block.Contains(referencedRange))
                return block;
            return null;
        }

        private CellRange InspectReferenceInBlock(Block block, CellRange referencedRange)
        {
            // Vertical extension is tried first. Horizontal extension is only reached when the
            // reference is not shorter than the block or a column fails the check. Example: block
            // B2:D20 with reference C5:C10; if column C is uniform, the result is C2:C20.
            if (referencedRange.RowCount < block.RowCount && referencedRange.RowCount >= MinimumRangeLength)
            {
                bool allSimilar = true;

                for (int column = referencedRange.StartColumn; column <= referencedRange.EndColumn; column++)
                {
                    // Columns is indexed relative to the block's first column. The reference lies
                    // inside the block because DetermineBlock checked containment.
                    var series = block.Columns[column - block.StartColumn];
                    if(!SimilarCells(series))
                    {
                        allSimilar = false;
                        break;
                    }
                }

                if (allSimilar)
                {
                    // The reference keeps its own columns and takes only the block's first and
                    // last row.
                    return referencedRange.Copy(startRow: block.StartRow, endRow: block.EndRow);
                }
            }

            if (referencedRange.ColumnCount < block.ColumnCount && referencedRange.ColumnCount >= MinimumRangeLength)
            {
                bool allSimilar = true;

                for (int row = referencedRange.StartRow; row <= referencedRange.EndRow; row++)
                {
                    // Rows is indexed relative to the block's first row, mirroring the column case
                    // above.
                    var series = block.Rows[row - block.StartRow];
                    if(!SimilarCells(series))
                    {
                        allSimilar = false;
                        break;
                    }
                }

                if (allSimilar)
                {
                    // The reference keeps its own rows and takes the block's first and last
                    // column.
                    return referencedRange.Copy(startColumn: block.StartColumn, endColumn: block.EndColumn);
                }
            }

            return null;
        }

        private bool SimilarCells(BlockSeries series)
        {
            // Any series type other than Data or Formula is never similar, so a single such column
            // or row blocks the extension.
            switch (series.CellType)
            {
                case BlockSeriesType.Data:
                    // Value cells need the same style and a data type
                    return series.DataType != BlockSeriesType.Mixed && series.Styles.Count == 1;
                case BlockSeriesType.Formula:
                    // If they have the same formula they should be similar
                    return series.Formulas.Count == 1;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true when the shorter reference looks deliberate. The checks apply only in the
        /// dimension where the expected range is larger, then the empty-cell check applies in every
        /// case.
        /// </summary>
        public bool ShouldExcludeReference(CellReference reference, CellRange expectedRange, WorksheetFormula formula, CellRange formulaCell)
        {
            var referencedRange = reference.CellRange;

            bool columnMismatch = expectedRange.ColumnCount > referencedRange.ColumnCount;
            bool rowMismatch = expectedRange.RowCount > referencedRange.RowCount;
        

            // First criterium: lookup functions
            if(columnMismatch)
            {
                // A range with an absolute start and a relative end, such as $B2:D2, grows as the
                // formula is copied, so its short extent is taken as intended.
                if (reference.IsAbsoluteStartColumn && !reference.IsAbsoluteEndColumn)
                {
                    return true;
                }
                if (formula.UniqueOperations.Contains("VLOOKUP"))
                {
                    var ids = formula.FormulaParts
                    .Where(x => x.FunctionName == "VLOOKUP")
                    .SelectMany(x => x.ReferenceIndices);
                    // The reference is excluded only if it is one of the argument references of a
                    // VLOOKUP call in this formula. Other references in the same formula are still
                    // checked.
                    if (formula.References[formulaCell].GetByIndex(ids).Contains(reference))
                    {
                        return true;
                    }
                }
            }
            if (rowMismatch)
            {
                // Same anchored-start rule as for columns, applied to rows, such as B$2:B5.
                if (reference.IsAbsoluteStartRow && !reference.IsAbsoluteEndRow)
                {
                    return true;
                }
                if (formula.UniqueOperations.Contains("HLOOKUP"))
                {
                    var ids = formula.FormulaParts
                    .Where(x => x.FunctionName == "HLOOKUP")
                    .SelectMany(x => x.ReferenceIndices);
                    if (formula.References[formulaCell].GetByIndex(ids).Contains(reference))
                    {
                        return true;
                    }
                }
            }


            // Except yields the parts of the expected range that the reference leaves out. If
            // every such part has cells classified as empty, the reference is treated as covering
            // all real data.
            var differences = expectedRange.Except(referencedRange);
            if (differences.All(cellRange => _analysis.HasCellsWith(CellClassification.Empty, cellRange)))
            {
                return true;
            }


            return false;
        }

        private IEnumerable<Finding> GenerateFindings(List<LongerCellReferenceExpectedResult> allResults, WorksheetFormula formula)
        {
            foreach (var group in InspectionHelper.GroupCellResults(allResults))
            {
                var cellRange = group.Key;
                // Only results whose Location equals that of the group's first result are kept for
                // this finding.
                var results = group
                    .Where(x => x.Location.Equals(group.First().Location))
                    .ToList();
                // Sets remove duplicate indices and duplicate referenced/expected pairs when the
                // same reference occurs more than once.
                var referenceIndices = results.Select(x => x.ReferenceIndex).ToHashSet();
                var referenceRanges = results
                    .Select(x => (x.ReferencedRange, x.ExpectedRange))
                    .ToHashSet();


                // The displayed formula and its highlights are taken from the first cell of the
                // range.
                var (cellFormula, formulaAnalyzer) = formula.GetLocationFormula(cellRange.GetFirstCell(), _workbook);
                var highlights = FormulaHighlighter.GetReferenceHighlights(formulaAnalyzer, referenceIndices);

                var finding = new LongerCellReferenceExpectedFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(results),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(results),
                    ImprovementText = GetImprovementText(results),
                    CellRanges = new List<CellRange>() { cellRange },
                    Formula = cellFormula,
                    FormulaHighlights = highlights,
                    ReferencedRanges = referenceRanges.Select(x => x.ReferencedRange).ToList(),
                    ExpectedRanges = referenceRanges.Select(x => x.ExpectedRange).ToList(),
                };

                yield return finding;
            }
        }

        /// <summary>
        /// Any one result that is not small raises the whole finding. Example: C5:C10 (6 cells)
        /// against C2:C20 (19 cells) gives 6/19 ≈ 0.32, which is small.
        /// </summary>
        private FindingLevel GetFindingLevel(List<LongerCellReferenceExpectedResult> results)
        {
            if (results.All(x => x.IsSmallRange()))
                return FindingLevel.Observation;
            return FindingLevel.Weakness;
        }

        private string GetDescriptionText()
        {
            return LongerCellReferenceExpectedTexts.DescriptionText;
        }

        /// <summary>
        /// In each link, the last argument is true when the range is on a different worksheet than
        /// the formula cell.
        /// </summary>
        private string GetLocationText(List<LongerCellReferenceExpectedResult> results)
        {
            // If multiple referenced ranges are found (rare) then we show a table
            if (results.Count != 1)
            {
                string[] columns = { "Referenced range", "Expected range" };
                Func<LongerCellReferenceExpectedResult, string[]> renderer = x => new string[]
                {
                    RalbevelLink.GoToCell(_workbook, x.ReferencedRange, x.ReferencedRange.Worksheet != x.Location.Worksheet).ToString(),
                    RalbevelLink.GoToCell(_workbook, x.ExpectedRange, x.ExpectedRange.Worksheet != x.Location.Worksheet).ToString(),
                };
                return LongerCellReferenceExpectedTexts.LocationText2.Replace("{{ReferencedRangesTable}}", FindingTextHelper.CreateTable(results, columns, renderer));
            }
            else
            {
                var result = results[0];
                var referencedRange = RalbevelLink.GoToCell(_workbook, result.ReferencedRange, result.ReferencedRange.Worksheet != result.Location.Worksheet).ToString();
                var newReferenceRange = RalbevelLink.GoToCell(_workbook, result.ExpectedRange, result.ExpectedRange.Worksheet != result.Location.Worksheet).ToString();
                return LongerCellReferenceExpectedTexts.LocationText1.Replace("{{ReferencedRange}}", referencedRange).Replace("{{ExpectedRange}}", newReferenceRange);
            }
        }

        private string GetImprovementText(List<LongerCellReferenceExpectedResult> results)
        {
            // Several results share one generic text; the range-specific templates below need a
            // single result.
            if (results.Count > 1)
            {
                return LongerCellReferenceExpectedTexts.ImprovementText1;
            }

            string template;
            var result = results[0];
            // Small ranges take precedence. Otherwise, text 3 covers a reference with the same
            // columns and top row that ends too early, text 4 one that starts too late with the
            // same bottom row, and text 5 every other shape, including horizontal extension.
            if (result.IsSmallRange())
            {
                template = LongerCellReferenceExpectedTexts.ImprovementText2;
            }
            else if (result.ReferencedRange.StartColumn == result.ExpectedRange.StartColumn && result.ReferencedRange.EndColumn == result.ExpectedRange.EndColumn
                    && result.ReferencedRange.StartRow == result.ExpectedRange.StartRow && result.ReferencedRange.EndRow < result.ExpectedRange.EndRow)
            {
                template = LongerCellReferenceExpectedTexts.ImprovementText3;
            }
            else if (result.ReferencedRange.StartColumn == result.ExpectedRange.StartColumn && result.ReferencedRange.EndColumn == result.ExpectedRange.EndColumn
                    && result.ReferencedRange.StartRow > result.ExpectedRange.StartRow && result.ReferencedRange.EndRow == result.ExpectedRange.EndRow)
            {
                template = LongerCellReferenceExpectedTexts.ImprovementText4;
            }
            else
            {
                template = LongerCellReferenceExpectedTexts.ImprovementText5;
            }

            var referencedRange = RalbevelLink.GoToCell(_workbook, result.ReferencedRange, result.ReferencedRange.Worksheet != result.Location.Worksheet).ToString();
            var newReferenceRange = RalbevelLink.GoToCell(_workbook, result.ExpectedRange, result.ExpectedRange.Worksheet != result.Location.Worksheet).ToString();
            return template.Replace("{{ReferencedRange}}", referencedRange).Replace("{{ExpectedRange}}", newReferenceRange);
        }

        /// <summary>
        /// Every location of the finding is combined with every referenced/expected pair. Zip
        /// matches the pairs by position, and both lists come from the same set in
        /// GenerateFindings.
        /// </summary>
        private IEnumerable<(CellRange Location, CellRange ReferencedRange, CellRange ExpectedRange)> GetReferences(LongerCellReferenceExpectedFinding finding)
        {
            foreach (var cellRange in finding.CellRanges)
            {
                foreach (var (referencedRange, expectedRange) in finding.ReferencedRanges.Zip(finding.ExpectedRanges))
                {
                    yield return (cellRange, referencedRange, expectedRange);
                }
            }
        }

        /// <summary>
        /// Builds one prompt group per referenced/expected pair, with one item for each location
        /// using that pair and carrying its cell count.
        /// </summary>
        private PromptGroup GetPromptGroup(IGrouping<(CellRange referencedRange, CellRange expectedRange), CellRange> group)
        {
            var (referenced, expected) = group.Key;
            return new PromptGroup($"**{referenced}** (expected: **{expected}**)", items: group.Select(cellRange => new PromptItem($"At **{cellRange}**, the reference **{referenced}** (expected: **{expected}**).", $"**{cellRange}**", true)
            {
                CellCount = cellRange.CellCount
            }).ToList());
        }

        private PromptSuggestion GetPromptSuggestion(IEnumerable<Finding> findings)
        {
            // Tuple items are location, referenced range and expected range, which is why the
            // grouping below keys on Item2 and Item3 and collects Item1.
            IEnumerable<(CellRange, CellRange, CellRange)> allReferences =
                findings.Cast<LongerCellReferenceExpectedFinding>()
                .SelectMany(GetReferences);
            return new PromptSuggestion
            {
                WorkflowText = PromptWorkflowText,
                ChangeReportText = PromptChangeReportText,
                ReportColumns = LongerCellReferenceExpectedTexts.PromptReportColumns,
                TaskText = LongerCellReferenceExpectedTexts.PromptTaskText,
                Label = "Extend cell references",
                Groups = allReferences
                .GroupBy(
                    key => (referencedRange: key.Item2, expectedRange: key.Item3),
                    element => element.Item1)
                .Select(GetPromptGroup).ToList(),
                ItemsFormat = PromptItemsFormat.List,
            };
        }

        /// <summary>
        /// Per-reference candidate collected in Run. ReferenceIndex ties it back to the formula
        /// text for highlighting.
        /// </summary>
        private class LongerCellReferenceExpectedResult : ICellResult
        {
            public CellRange Location { get; set; }
            public int ReferenceIndex { get; set; }
            public CellRange ReferencedRange { get; set; }
            public CellRange ExpectedRange { get; set; }

            public bool IsSmallRange()
            {
                // The cast to double avoids integer division. Without it, any ratio below 1 would
                // become 0 and every range would count as small.
                return ((double)ReferencedRange.CellCount) / ExpectedRange.CellCount < SmallRangeFraction;
            }
        }
    }
}
