/*
 * Raises a single workbook-level finding when the workbook's formula settings have iterative
 * calculation turned on, and nothing otherwise. The finding is marked as a singleton and shows the
 * workbook's file name as its location. Its location text embeds a button that opens the formulas
 * page of Excel's options, while the description and improvement texts are used without any
 * substitution.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class IterativeCalculationEnabled : WorkbookInspection
{
    public override int Id => 11;
    public override string Name => "Iterative Calculation Enabled";
    public override InspectionCategory Category => InspectionCategory.FileAndSettings;

    public IterativeCalculationEnabled(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        if (_workbook.Settings.FormulaSettings.EnableIterativeCalculation)
        {
            IterativeCalculationEnabledFinding finding = new IterativeCalculationEnabledFinding();
            finding.InspectionId = Id;
            finding.Level = GetFindingLevel();
            // Only the file name is shown, with the directory removed, so "reports/Book1.xlsx"
            // displays as "Book1.xlsx".
            finding.DisplayLocation = Path.GetFileName(_workbook.FileName);
            finding.DescriptionText = GetDescriptionText();
            finding.LocationText = GetLocationText();
            finding.ImprovementText = GetImprovementText();
            finding.IsSingleton = true;
            yield return finding;
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Observation;
    }

    private string GetDescriptionText()
    {
        return IterativeCalculationEnabledTexts.DescriptionText;
    }

    private string GetLocationText()
    {
        // The "formulas" argument chooses which options page the button opens.
        return IterativeCalculationEnabledTexts.LocationText.Replace("{{OpenFormulaOptionsButton}}", RalbevelLink.OpenOptions(_workbook, "formulas").ToString("Open options in Excel", isButton: true));
    }

    private string GetImprovementText()
    {
        return IterativeCalculationEnabledTexts.ImprovementText;
    }
}
