/*
 * Yields one finding for each worksheet whose visibility is Hidden. The finding records the
 * worksheet name rather than cell ranges. The location and improvement texts insert that name, and
 * the improvement text adds a button linking to the sheet with the label "Unhide this worksheet".
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class HiddenWorksheet : WorksheetInspection
{
    public override int Id => 27;
    public override string Name => "Hidden Worksheet";
    public override InspectionCategory Category => InspectionCategory.HiddenInformation;

    public HiddenWorksheet(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run(Worksheet worksheet)
    {
        // This is an equality test, so a sheet set to VeryHidden does not match and gets no
        // finding here.
        if (worksheet.VisibilityType == VisibilityType.Hidden)
        {
            HiddenWorksheetFinding finding = new HiddenWorksheetFinding();
            finding.InspectionId = Id;
            finding.Level = GetFindingLevel();
            finding.DescriptionText = GetDescriptionText();
            finding.LocationText = GetLocationText(worksheet.Name);
            finding.ImprovementText = GetImprovementText(worksheet.Name);
            finding.Worksheet = worksheet.Name;
            yield return finding;
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return $"{HiddenWorksheetTexts.DescriptionText}";
    }

    private string GetLocationText(string worksheet)
    {
        return HiddenWorksheetTexts.LocationText.Replace("{Worksheet}", worksheet);
    }

    private string GetImprovementText(string worksheet)
    {
        return HiddenWorksheetTexts.ImprovementText
            .Replace("{Worksheet}", worksheet)
            .Replace("{{UnhideWorksheetButton}}", RalbevelLink.GoToWorksheet(_workbook, worksheet).ToString("Unhide this worksheet", isButton: true));
    }
}
