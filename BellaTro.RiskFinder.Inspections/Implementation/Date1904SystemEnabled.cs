/*
 * Reports a workbook that uses the 1904 date system, as one singleton finding for the whole file.
 * Severity and advice depend on whether the analysis counted any date-time cells. With dates
 * present the finding is a Risk, otherwise a Weakness, and each case gets its own improvement
 * text.
 */
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class Date1904SystemEnabled : WorkbookInspection
{
    public override int Id => 4;
    public override string Name => "Date 1904 System Enabled";
    public override InspectionCategory Category => InspectionCategory.FileAndSettings;

    public Date1904SystemEnabled(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

    public override IEnumerable<Finding> Run()
    {
        // A workbook that does not use the 1904 date system yields no finding.
        if (_workbook.Settings.Date1904)
        {
            var containsDateCells = _analysis.Cells.DateTimeCellCount > 0;
            yield return new Date1904SystemEnabledFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(containsDateCells),
                DisplayLocation = Path.GetFileName(_workbook.FileName),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(),
                ImprovementText = GetImprovementText(containsDateCells),
                IsSingleton = true,
                ContainsDateCells = containsDateCells
            };
        }
    }

    #region Texts
    private FindingLevel GetFindingLevel(bool containsDateCells) => containsDateCells ? FindingLevel.Risk : FindingLevel.Weakness;
    private string GetDescriptionText() => Date1904SystemEnabledTexts.DescriptionText;

    private string GetLocationText()
    {
        // The placeholder is replaced by a link labelled "Open options in Excel" that opens the
        // advanced section of the options.
        return Date1904SystemEnabledTexts.LocationText
            .Replace("{{OpenAdvancedOptionsButton}}", RalbevelLink.OpenOptions(_workbook, section: "advanced").ToString("Open options in Excel"));
    }

    private string GetImprovementText(bool containsDateCells)
    {
        return containsDateCells ? Date1904SystemEnabledTexts.ImprovementText1 : Date1904SystemEnabledTexts.ImprovementText2;
    }
    #endregion
}

public class Date1904SystemEnabledFinding : WorkbookFinding
{
    /// <summary>
    /// Records whether date-time cells existed when the finding was made, matching the level and
    /// the text chosen in Run.
    /// </summary>
    public bool ContainsDateCells { get; set; }
}
