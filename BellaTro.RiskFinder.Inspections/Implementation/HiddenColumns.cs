/*
 * Reports the hidden columns of one worksheet as a single finding at a fixed level. Run reads the
 * column entries marked hidden and turns each consecutive run of indexes into a whole-column
 * range. It passes those ranges both to the finding and to the improvement text, which picks a
 * singular or plural message and inserts a link that opens the worksheet.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model.Findings;
namespace BellaTro.RiskFinder.Inspections.Implementation;
public class HiddenColumns : WorksheetInspection
{
    public override int Id => 25;
    public override string Name => "Hidden Columns";
    public override InspectionCategory Category => InspectionCategory.HiddenInformation;

    public HiddenColumns(Aspose.Cells.Workbook workbook, Analysis.Model.ExcelAnalysis analysis)
        : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run(Aspose.Cells.Worksheet worksheet)
    {
        var hiddenColumnIndexes = worksheet.Cells.Columns.Where(x => x.IsHidden).Select(x => x.Index).ToList();

        if (hiddenColumnIndexes.Any())
        {
            var hiddenColumns = new List<CellRange>();
            // Each (first, last) index pair becomes one range, and the indexes are zero-based, so
            // the pair (1, 3) gives B:D and the pair (7, 7) gives H:H.
            foreach (var (firstColumn, lastColumn) in hiddenColumnIndexes.GetConsecutiveRanges())
            {
                var columns = new CellRange(worksheet.Name, Aspose.Cells.CellsHelper.ColumnIndexToName(firstColumn) + ":" + Aspose.Cells.CellsHelper.ColumnIndexToName(lastColumn));
                hiddenColumns.Add(columns);
            }

            yield return new HiddenColumnsFinding()
            {
                InspectionId = this.Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(),
                ImprovementText = GetImprovementText(hiddenColumns, worksheet.Name),
                CellRanges = hiddenColumns
            };
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return Texts.HiddenColumnsTexts.DescriptionText;
    }

    private string GetLocationText()
    {
        return Texts.HiddenColumnsTexts.LocationText;
    }

    private string GetImprovementText(List<CellRange> hiddenColumns, string worksheet)
    {
        string text;
        // The single-column text is used only for one range that is one column wide. Two separate
        // hidden columns, or a range like B:D, take the plural text.
        if (hiddenColumns.Count == 1 && hiddenColumns[0].ColumnCount == 1)
        {
            text = Texts.HiddenColumnsTexts.ImprovementText1;
        }
        else
        {
            text = Texts.HiddenColumnsTexts.ImprovementText2;
        }

        return text.Replace("{{OpenWorksheetButton}}", RalbevelLink.GoToWorksheet(_workbook, worksheet).ToString($"Open worksheet **{worksheet}**", true));
    }
}
public class HiddenColumnsFinding : CellFinding
{
}
