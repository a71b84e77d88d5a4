/*
 * Reports cells whose values cannot be seen on screen, with one pass for each cause: number
 * format, conditional format, and font colour matching the fill. Each pass takes its range list
 * from the analysis, drops ranges that sit on a table's header row, groups the rest by worksheet
 * and yields one finding per worksheet. The finding records the cause. The cause and the number of
 * hidden items choose one of nine location templates. The improvement text depends only on the
 * cause and links to the first range.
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

public class InvisibleCellValue : CellInspection
{
    public override int Id => 38;
    public override string Name => "Invisible Cell Value";
    public override InspectionCategory Category => InspectionCategory.HiddenInformation;

    public InvisibleCellValue(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        // The three sequences are joined lazily, so nothing is computed until enumeration, and
        // findings come out in the order number format, conditional format, matching colours.
        return DetectInvisibleCells(CellClassification.InvisibleCellNumberFormat, _analysis.Cells.InvisibleCellNumberFormat )
            .Concat(DetectInvisibleCells(CellClassification.InvisibleCellConditionalFormat, _analysis.Cells.InvisibleCellConditionalFormat ))
            .Concat(DetectInvisibleCells(CellClassification.InvisibleCellMatchingColors, _analysis.Cells.InvisibleCellMatchingColors ));
    }

    private IEnumerable<Finding> DetectInvisibleCells(CellClassification invisibleCellType, List<CellRange> locationsByType)
    {
        // Header ranges are filtered out before grouping, so a worksheet whose only hits are
        // header cells produces no finding.
        var worksheetCategories = locationsByType.Where(location => !IsTableHeader(location)).GroupBy(location => location.Worksheet);
        foreach (var worksheet in worksheetCategories)
        {
            List<CellRange> cellRanges = worksheet.ToList();
            InvisibleCellValueFinding finding = new InvisibleCellValueFinding();
            finding.InspectionId = Id;
            finding.Level = GetFindingLevel();
            finding.DescriptionText = GetDescriptionText();
            finding.LocationText = GetLocationText(cellRanges, invisibleCellType);
            finding.ImprovementText = GetImprovementText(cellRanges, invisibleCellType);
            finding.CellRanges = cellRanges;
            finding.InvisibleCellType = invisibleCellType;
            yield return finding;
        }
    }

    private bool IsTableHeader(CellRange cellRange)
    {
        Aspose.Cells.Tables.ListObject? table = _workbook.GetCell(cellRange).GetTable();
        // A range counts as a header only if its cell belongs to a table that shows a header row
        // and the range starts on the table's first row; only the start row is compared.
        return table is not null && table.ShowHeaderRow && table.StartRow == cellRange.StartRow;
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Observation;
    }

    private string GetDescriptionText()
    {
        return InvisibleCellValueTexts.DescriptionText;
    }

    private string GetLocationText(List<CellRange> cellRanges, CellClassification invisibleCellType)
    {
        string template;
        // The single-cell case is decided by the total cell count, but the "up to five" band
        // counts ranges: one range of 3 cells takes the second template, while six single-cell
        // ranges take the third.
        int cellCount = cellRanges.Sum(x => x.CellCount);

        if (invisibleCellType == CellClassification.InvisibleCellMatchingColors)
        {
            if (cellCount == 1)
            {
                template = InvisibleCellValueTexts.LocationText1;
            }
            else if (cellRanges.Count <= 5)
            {
                template = InvisibleCellValueTexts.LocationText2;
            }
            else
            {
                template = InvisibleCellValueTexts.LocationText3;
            }
        }
        else if (invisibleCellType == CellClassification.InvisibleCellNumberFormat)
        {
            if (cellCount == 1)
            {
                template = InvisibleCellValueTexts.LocationText4;
            }
            else if (cellRanges.Count <= 5)
            {
                template = InvisibleCellValueTexts.LocationText5;
            }
            else
            {
                template = InvisibleCellValueTexts.LocationText6;
            }

            // The format shown comes from the first range's cell style only, so other ranges in
            // the group may use a different custom format.
            template = template.Replace("{NumberFormat}", _workbook.GetCell(cellRanges.First()).GetStyle().Custom);
        }
        else
        {
            if (cellCount == 1)
            {
                template = InvisibleCellValueTexts.LocationText7;
            }
            else if (cellRanges.Count <= 5)
            {
                template = InvisibleCellValueTexts.LocationText8;
            }
            else
            {
                template = InvisibleCellValueTexts.LocationText9;
            }
        }

        // Builds a one-column table headed "Invisible cells" with one linked row per range.
        return template.Replace("{{InvisibleCellsTable}}", FindingTextHelper.CreateTable(cellRanges, new[] { "Invisible cells" }, cellRange => new[] { RalbevelLink.GoToCell(_workbook, cellRange).ToString() }));
    }

    /// <summary>
    /// The conditional-format text is the fallback for any cause other than the two tested here.
    /// </summary>
    private string GetImprovementText(List<CellRange> cellRanges, CellClassification invisibleCellType)
    {
        if (invisibleCellType == CellClassification.InvisibleCellMatchingColors)
        {
            return InvisibleCellValueTexts.ImprovementText1;
        }

        if (invisibleCellType == CellClassification.InvisibleCellNumberFormat)
        {
            return InvisibleCellValueTexts.ImprovementText2
                .Replace("{{OpenNumberFormattingButton}}", RalbevelLink.OpenNumberFormat(_workbook, cellRanges[0]).ToString($"Open number formatting for **{cellRanges[0]}**", isButton: true));
        }

        return InvisibleCellValueTexts.ImprovementText3
            .Replace("{{OpenConditionalFormatRulesButton}}", RalbevelLink.OpenConditionalFormats(_workbook, cellRanges[0]).ToString($"Open conditional formats for **{cellRanges[0]}**", isButton: true));
    }
}
