/*
 * Reports formula cells that the analysis lists as unlocked, with one finding for each worksheet
 * that has any. Run groups the analysed locations by worksheet name and reads that sheet's
 * protection state from the workbook. It then passes that state to the helpers that choose the
 * finding level and the location text. Findings are yielded lazily, so the workbook and analysis
 * are read only as the caller enumerates.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class UnprotectedFormula(Workbook workbook, ExcelAnalysis analysis) : CellInspection(workbook, analysis)
{
    public override int Id => 45;

    public override string Name => "Unprotected Formula";

    public override InspectionCategory Category => InspectionCategory.VulnerableFormulas;

    public override IEnumerable<Finding> Run()
    {
        // A sheet with no unlocked formula cells produces no group and so no finding; each group
        // key is then used as a worksheet name to index the workbook.
        foreach (var worksheetGroup in _analysis.Cells.UnlockedFormula.GroupBy(location => location.Worksheet))
        {
            string worksheetName = worksheetGroup.Key;
            bool isProtected = _workbook.Worksheets[worksheetName].IsProtected;
            var cellRanges = worksheetGroup.ToList();

            yield return new UnprotectedFormulaFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(isProtected),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(cellRanges, isProtected),
                ImprovementText = GetImprovementText(),
                CellRanges = cellRanges
            };
        }
    }

    private FindingLevel GetFindingLevel(bool isProtected)
    {
        // A protected sheet gives Risk and an unprotected sheet gives Weakness.
        return isProtected ? FindingLevel.Risk : FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return Texts.UnprotectedFormulaTexts.DescriptionText;
    }

    private string GetLocationText(List<CellRange> cellRanges, bool isProtected)
    {
        // Cells are summed across all of the sheet's ranges, so two single-cell ranges give 2 and
        // select a plural text. The four texts cover one cell or many, crossed with protected or
        // not; a sum of 0 matches none of the first three checks and falls through to the last
        // text.
        int cellCount = cellRanges.Sum(x => x.CellCount);

        if (cellCount == 1 && isProtected)
        {
            return Texts.UnprotectedFormulaTexts.LocationText1;
        }

        if (cellCount > 1 && isProtected)
        {
            return Texts.UnprotectedFormulaTexts.LocationText2;
        }

        if (cellCount == 1 && !isProtected)
        {
            return Texts.UnprotectedFormulaTexts.LocationText3;
        }

        return Texts.UnprotectedFormulaTexts.LocationText4;
    }

    private string GetImprovementText()
    {
        return Texts.UnprotectedFormulaTexts.ImprovementText;
    }
}
