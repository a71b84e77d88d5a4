/*
 * Looks for hidden rows on one worksheet at a time and yields at most one finding per sheet. The
 * zero-based indexes of hidden rows are grouped into consecutive runs, and each run becomes a
 * whole-row range such as "3:5" on that sheet. The level and location text are fixed. The
 * improvement text chooses a wording for a single hidden row or for several, and embeds a button
 * that opens the worksheet.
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

public class HiddenRows : WorksheetInspection
{
    public override int Id => 26;
    public override string Name => "Hidden Rows";
    public override InspectionCategory Category => InspectionCategory.HiddenInformation;

    public HiddenRows(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run(Worksheet worksheet)
    {
        // Row.Index is zero-based, which is why each index is converted with RowIndexToName below
        // before the range address is built.
        var hiddenRowIndexes = worksheet.Cells.Rows.Cast<Row>()
            .Where(row => row.IsHidden)
            .Select(row => row.Index)
            .ToList();

        // A sheet with no hidden rows yields nothing, so the finding never holds an empty range
        // list.
        if (hiddenRowIndexes.Any())
        {
            List<CellRange> hiddenRows = new List<CellRange>();
            // Each tuple supplies the start and end indexes of one run; start 2 and end 4 become
            // the names "3" and "5" and the address "3:5".
            foreach (var consecutiveRange in hiddenRowIndexes.GetConsecutiveRanges())
            {
                int startRow = consecutiveRange.Item1;
                int endRow = consecutiveRange.Item2;
                string startRowName = CellsHelper.RowIndexToName(startRow);
                string endRowName = CellsHelper.RowIndexToName(endRow);
                CellRange cellRange = new CellRange(worksheet.Name, $"{startRowName}:{endRowName}");
                hiddenRows.Add(cellRange);
            }

            HiddenRowsFinding finding = new HiddenRowsFinding();
            finding.InspectionId = Id;
            finding.Level = GetFindingLevel();
            finding.DescriptionText = GetDescriptionText();
            finding.LocationText = GetLocationText();
            finding.ImprovementText = GetImprovementText(hiddenRows, worksheet.Name);
            finding.CellRanges = hiddenRows;
            yield return finding;
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Observation;
    }

    private string GetDescriptionText()
    {
        return HiddenRowsTexts.DescriptionText;
    }

    private string GetLocationText()
    {
        return HiddenRowsTexts.LocationText;
    }

    private string GetImprovementText(List<CellRange> hiddenRows, string worksheet)
    {
        string template;
        // The singular template is used only for exactly one range covering exactly one row; a
        // single range such as "3:5" still gets the plural wording.
        if (hiddenRows.Count == 1 && hiddenRows[0].RowCount == 1)
        {
            template = HiddenRowsTexts.ImprovementText1;
        }
        else
        {
            template = HiddenRowsTexts.ImprovementText2;
        }

        // The button label puts the worksheet name in double asterisks, so the name is rendered
        // bold.
        return template.Replace("{{OpenWorksheetButton}}", RalbevelLink.GoToWorksheet(_workbook, worksheet).ToString($"Open worksheet **{worksheet}**", isButton: true));
    }
}
