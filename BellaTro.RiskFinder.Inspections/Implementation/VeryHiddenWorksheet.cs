/*
 * Per-worksheet check that reports a Risk when a sheet's visibility is VeryHidden; sheets that are
 * visible or only Hidden yield nothing. The sheet name goes into the location text, the
 * improvement text and the finding's Worksheet field. The improvement text also gets a link to
 * that sheet.
 */
using System.Collections.Generic;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VeryHiddenWorksheet : WorksheetInspection
{
    public override int Id => 31;
    public override string Name => "Very Hidden Worksheet";
    public override InspectionCategory Category => InspectionCategory.HiddenInformation;

    public VeryHiddenWorksheet(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run(Worksheet worksheet)
    {
        if (worksheet.VisibilityType is VisibilityType.VeryHidden)
        {
            yield return new VeryHiddenWorksheetFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(worksheet.Name),
                ImprovementText = GetImprovementText(worksheet.Name),
                Worksheet = worksheet.Name
            };
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Risk;
    }

    private string GetDescriptionText()
    {
        return VeryHiddenWorksheetTexts.DescriptionText;
    }

    /// <summary>
    /// Every {Worksheet} placeholder in the text is replaced by the sheet name.
    /// </summary>
    private string GetLocationText(string worksheet)
    {
        return VeryHiddenWorksheetTexts.LocationText
            .Replace("{Worksheet}", worksheet);
    }

    /// <summary>
    /// Both placeholders are filled; the button link is built by GoToWorksheet for this sheet name
    /// and labelled "Unhide this worksheet".
    /// </summary>
    private string GetImprovementText(string worksheet)
    {
        return VeryHiddenWorksheetTexts.ImprovementText
            .Replace("{Worksheet}", worksheet)
            .Replace("{{UnhideWorksheetButton}}",
                RalbevelLink.GoToWorksheet(_workbook, worksheet).ToString("Unhide this worksheet", true));
    }
}
