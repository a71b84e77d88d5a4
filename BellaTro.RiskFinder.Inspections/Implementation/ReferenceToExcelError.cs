/*
 * Reports formulas whose result is an Excel error and that read from a cell, table range or
 * defined name that itself carries an error. Run expands the analysis's error ranges to single
 * cells and keeps each cell that has a formula and at least one erroneous reference. It then
 * groups the kept cells by worksheet and formula signature into findings, and fills each finding's
 * level and texts. Findings are produced lazily as the caller enumerates them.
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

public class ReferenceToExcelError : CellInspection
{
    public override int Id => 69;

    public override string Name => "Reference to Excel Error";

    public override InspectionCategory Category => InspectionCategory.ExcelErrors;

    public ReferenceToExcelError(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    /// <summary>
    /// Per-cell record gathered before grouping; ErrorReferences holds only the references that
    /// GetErrorReferences kept for that cell.
    /// </summary>
    private class ReferenceToExcelErrorResult : ICellResult
    {
        public WorksheetFormula Formula { get; set; }
        
        public CellRange Location { get; set; }
        
        public string ErrorType { get; set; }

        public List<IReference> ErrorReferences { get; set; }
    }

    public override IEnumerable<Finding> Run()
    {
        var results = new List<ReferenceToExcelErrorResult>();
        // Each error entry may span several cells, so it is flattened to single cells; cells with
        // no formula are skipped below.
        var cellsWithError = _analysis.Cells.CellError.SelectMany(x => x.GetAllCells());

        foreach (var cell in cellsWithError)
        {
            var formula = _analysis.GetFormula(cell);
            if (formula == null) continue;

            var errorReferences = GetErrorReferences(_workbook, _analysis, cell).ToList();
            // An error cell none of whose references point at errors produces no result here.
            if (!errorReferences.Any()) continue;

            results.Add(new ReferenceToExcelErrorResult
            {
                Formula = formula,
                Location = cell,
                ErrorType = ExcelError.GetErrorType(_workbook.GetCell(cell)),
                ErrorReferences = errorReferences,
            });
        }

        // GenerateFindings sets ErrorCount, FormulaRanges and ErrorReferences first, and the text
        // builders below read those values.
        foreach (var finding in GenerateFindings(results))
        {
            finding.InspectionId = Id;
            finding.Level = GetFindingLevel();
            finding.DescriptionText = GetDescriptionText();
            finding.LocationText = GetLocationText(finding);
            finding.ImprovementText = GetImprovementText(finding);

            yield return finding;
        }
    }
    
    /// <summary>
    /// Cell and table references qualify when any cell in their range is classified as an error. A
    /// defined name qualifies when its workbook RefersTo text contains #REF!. Other reference kinds
    /// are never yielded.
    /// </summary>
    public static IEnumerable<IReference> GetErrorReferences(Workbook workbook, ExcelAnalysis analysis, CellRange cell)
    {
        var references = analysis.GetReferences(cell);
        foreach (var reference in references)
        {
            switch (reference)
            {
                case CellReference cellReference:
                    if (analysis.HasCellsWith(CellClassification.Error, cellReference.CellRange)) yield return cellReference;
                    break;

                case DefinedNameReference definedName:
                    var workbookDefinedNames = workbook.Worksheets.Names[definedName.GetFullName()];
                    if (workbookDefinedNames.RefersTo.Contains("#REF!")) yield return definedName;
                    break;

                case TableReference tableReference:
                    if (analysis.HasCellsWith(CellClassification.Error, tableReference.CellRange)) yield return tableReference;
                    break;
            }
        }
    }

    private IEnumerable<ReferenceToExcelErrorFinding> GenerateFindings(List<ReferenceToExcelErrorResult> results)
    {
        // All error cells on one sheet with the same formula signature become a single finding, so
        // nine error cells from one signature give one finding, not nine.
        var groupedGetReferenceToExcelErrorResults = results.GroupBy(x => (x.Formula.Worksheet, x.Formula.Signature));
        foreach (var groupedReferenceToExcelErrorResults in groupedGetReferenceToExcelErrorResults)
        {
            var errorTypes = groupedReferenceToExcelErrorResults.Select(x => x.ErrorType).Distinct().ToList();
            // ErrorCount is later the sum of CellCount over these non-overlapping ranges, so no
            // cell is counted twice.
            var errorRanges = groupedReferenceToExcelErrorResults.Select(x => x.Location).GetNonOverlappingRanges().ToList();

            // Formula text, highlights and error references come from the group's first result
            // only; the formula is rendered for the first cell of the first error range.
            var worksheetFormula = groupedReferenceToExcelErrorResults.First().Formula;
            var errorReferences = groupedReferenceToExcelErrorResults.First().ErrorReferences;
            var (errorFormula, formulaAnalyzer) = worksheetFormula.GetLocationFormula(errorRanges.First().GetFirstCell(), _workbook);
            var formulaHighlights = FormulaHighlighter.GetReferenceHighlights(formulaAnalyzer, errorReferences.Select(x => x.ReferenceIndex));

            // Keeps only the formula locations that overlap an error range; GetLocationText
            // compares their total cell count with ErrorCount.
            var formulaRanges = groupedReferenceToExcelErrorResults.Select(x => x.Formula).Distinct()
                .SelectMany(x => x.Locations).Where(x => errorRanges.Any(y => x.Overlaps(y))).ToList();

            yield return new ReferenceToExcelErrorFinding
            {
                CellRanges = errorRanges,
                Formula = errorFormula,
                FormulaHighlights = formulaHighlights,
                ErrorTypes = errorTypes,
                ErrorCount = errorRanges.Sum(x => x.CellCount),
                ErrorReferences = errorReferences,
                FormulaRanges = formulaRanges
            };
        }
    }
    
    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return ReferenceToExcelErrorTexts.DescriptionText;
    }

    /// <summary>
    /// Picks one of four templates. A single error cell uses the first. Errors filling every cell
    /// of the overlapping formula ranges use the second. Otherwise up to five ranges are linked
    /// inline, and more than five go into a table. Example: ErrorCount 4 with two formula ranges of
    /// 3 cells each (sum 6) selects the inline list.
    /// </summary>
    private string GetLocationText(ReferenceToExcelErrorFinding finding)
    {
        string text;
        if (finding.ErrorCount == 1)
        {
            text = ReferenceToExcelErrorTexts.LocationText1;
        }
        else  if (finding.ErrorCount == finding.FormulaRanges.Sum(x => x.CellCount))
        {
            text = ReferenceToExcelErrorTexts.LocationText2
                .Replace("{ThisThese}", finding.FormulaRanges.Count == 1 ? "this" : "these")
                .Replace("{RangeRanges}", finding.FormulaRanges.Count == 1 ? "range" : "ranges");
        }
        else if (finding.FormulaRanges.Count <= 5)
        {
            text = ReferenceToExcelErrorTexts.LocationText3
                .Replace("{RangeRanges}", finding.FormulaRanges.Count == 1 ? "range" : "ranges")
                .Replace("{{FormulaLocations}}",
                    finding.FormulaRanges.ToPrettyCommas(location => RalbevelLink.GoToCell(_workbook, location).ToString()));
        }
        else
        {
            var headers = new[] { "Formula range" };
            Func<CellRange, string[]> rowGenerator = cellRange => new[] { RalbevelLink.GoToCell(_workbook, cellRange).ToString() };
            text = ReferenceToExcelErrorTexts.LocationText4
                .Replace("{{FormulaLocationsTable}}",
                    FindingTextHelper.CreateTable(finding.FormulaRanges, headers, rowGenerator));
        }

        // Placeholders shared by all four templates are filled last; each error type is bolded and
        // the types are comma-joined.
        return text
            .Replace("{ErrorCount}", finding.ErrorCount.ToString())
            .Replace("{ErrorTypes}", finding.ErrorTypes.ToPrettyCommas(x => $"**{x}**"));
    }

    /// <summary>
    /// Builds one link per offending reference. A cell reference adds its cell count. A defined
    /// name links to the defined-names view and counts as one. A table reference adds a link and
    /// count for each error cell inside the table. The counts only choose singular or plural
    /// wording.
    /// </summary>
    private string GetImprovementText(ReferenceToExcelErrorFinding finding)
    {
        var text = finding.ErrorCount == 1 
            ? ReferenceToExcelErrorTexts.ImprovementText1 
            : ReferenceToExcelErrorTexts.ImprovementText2;
        
        var cellsOrDefinedNames = new List<string>();
        
        var cellCount = 0;
        var definedNameCount = 0;
        foreach (var errorReference in finding.ErrorReferences)
        {
            switch (errorReference)
            {
                case CellReference cellReference:
                    cellsOrDefinedNames.Add(RalbevelLink.GoToCell(_workbook, cellReference.CellRange).ToString());
                    cellCount += cellReference.CellRange.CellCount;
                    break;

                case DefinedNameReference definedName:
                    cellsOrDefinedNames.Add(RalbevelLink.OpenDefinedNames(_workbook).ToString(definedName.Name));
                    definedNameCount += 1;
                    break;

                case TableReference tableReference:
                    foreach (var cell in _analysis.GetCellsWith(CellClassification.Error, tableReference.CellRange))
                    {
                        cellsOrDefinedNames.Add(RalbevelLink.GoToCell(_workbook, cell).ToString());
                        cellCount += cell.CellCount;
                    }
                    break;
            }
        }
        
        var explanationList = new List<string>();
        // Example: cellCount 3 and definedNameCount 1 give the phrases "cells" and "defined name".
        if (cellCount > 0) explanationList.Add(cellCount == 1 ? "cell" : "cells");
        if (definedNameCount > 0) explanationList.Add(definedNameCount == 1 ? "defined name" : "defined names");

        // CellRanges is never empty, since every group holds at least one result.
        var firstCellWithErrorReference = finding.CellRanges[0].GetFirstCell();
        // The double-brace placeholder must be replaced before the single-brace one, because
        // "{CellOrDefinedName}" occurs inside "{{CellOrDefinedName}}". The reverse order would
        // leave stray braces around the inserted text.
        return text
            .Replace("{{CellOrDefinedName}}", cellsOrDefinedNames.ToPrettyCommas())
            .Replace("{CellOrDefinedName}", explanationList.ToPrettyCommas())
            .Replace("{{FirstCellWithErrorReference}}", RalbevelLink.GoToCell(_workbook, firstCellWithErrorReference).ToString());
    }
}
