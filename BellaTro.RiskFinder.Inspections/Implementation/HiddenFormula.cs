/*
 * Turns the ranges that the analysis marked as hidden formulas into findings, one per worksheet,
 * produced lazily as the caller enumerates. Each group's worksheet protection flag is read once.
 * That flag sets the finding level, and together with the number of ranges it picks one of four
 * location templates and one of four improvement templates. Template placeholders are filled with
 * the total cell count and with links to the group's first range and its worksheet, so only the
 * first range is linked directly.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class HiddenFormula : CellInspection
{
    public override int Id => 39;
    public override string Name => "Hidden Formula";
    public override InspectionCategory Category => InspectionCategory.HiddenInformation;

    public HiddenFormula(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        // GroupBy never yields an empty group, so every cellRanges list below has at least one
        // element and the cellRanges[0] lookups in the text methods cannot go out of range.
        foreach (var worksheetLocations in _analysis.Cells.HiddenFormula.GroupBy(location => location.Worksheet))
        {
            string worksheet = worksheetLocations.Key;
            // The flag is read once per worksheet and passed to the level and both text methods,
            // so all three describe the same protection state.
            bool isProtected = _workbook.Worksheets[worksheet].IsProtected;
            List<CellRange> cellRanges = worksheetLocations.ToList();

            HiddenFormulaFinding finding = new HiddenFormulaFinding();
            finding.InspectionId = Id;
            finding.Level = GetFindingLevel(isProtected);
            finding.DescriptionText = GetDescriptionText();
            finding.LocationText = GetLocationText(cellRanges, isProtected);
            finding.ImprovementText = GetImprovementText(cellRanges, isProtected);
            finding.CellRanges = cellRanges;
            yield return finding;
        }
    }

    /// <summary>
    /// Protection lowers the level: an unprotected worksheet gets the first level returned, and a
    /// protected one gets Observation.
    /// </summary>
    private FindingLevel GetFindingLevel(bool isProtected)
    {
        if (!isProtected)
        {
            return FindingLevel.Weakness;
        }

        return FindingLevel.Observation;
    }

    private string GetDescriptionText()
    {
        return HiddenFormulaTexts.DescriptionText;
    }

    private string GetLocationText(List<CellRange> cellRanges, bool isProtected)
    {
        string template;

        // The branch is chosen by the number of ranges, not cells, and by protection; for example,
        // three ranges on a protected sheet fall through to LocationText4.
        if (cellRanges.Count == 1 && !isProtected)
        {
            template = HiddenFormulaTexts.LocationText1;
        }
        else if (cellRanges.Count > 1 && !isProtected)
        {
            template = HiddenFormulaTexts.LocationText2;
        }
        else if (cellRanges.Count == 1 && isProtected)
        {
            template = HiddenFormulaTexts.LocationText3;
        }
        else
        {
            template = HiddenFormulaTexts.LocationText4;
        }

        CellRange firstCellRange = cellRanges[0];

        // The count sums cells across all ranges, so ranges of 1 and 4 cells give "5"; {Range}
        // becomes "range" only when the first range spans more than one cell and is otherwise
        // removed.
        return template
            .Replace("{HiddenFormulaCount}", cellRanges.Sum(x => x.CellCount).ToString())
            .Replace("{Range}", firstCellRange.CellCount > 1 ? "range" : "")
            .Replace("{{HiddenFormulaRange}}", RalbevelLink.GoToCell(_workbook, firstCellRange).ToString())
            .Replace("{{Worksheet}}", RalbevelLink.GoToWorksheet(_workbook, firstCellRange.Worksheet).ToString());
    }

    private string GetImprovementText(List<CellRange> cellRanges, bool isProtected)
    {
        string template;

        if (cellRanges.Count == 1 && !isProtected)
        {
            template = HiddenFormulaTexts.ImprovementText1;
        }
        else if (cellRanges.Count > 1 && !isProtected)
        {
            template = HiddenFormulaTexts.ImprovementText2;
        }
        else if (cellRanges.Count == 1 && isProtected)
        {
            template = HiddenFormulaTexts.ImprovementText3;
        }
        else
        {
            template = HiddenFormulaTexts.ImprovementText4;
        }

        CellRange firstCellRange = cellRanges[0];

        return template
            .Replace("{BothOrAll}", cellRanges.Count == 2 ? "both" : "all " + cellRanges.Count)
            .Replace("{{FirstCellRange}}", RalbevelLink.GoToCell(_workbook, firstCellRange).ToString())
            .Replace("{{Worksheet}}", RalbevelLink.GoToWorksheet(_workbook, firstCellRange.Worksheet).ToString());
    }
}
