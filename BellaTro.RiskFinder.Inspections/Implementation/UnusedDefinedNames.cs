/*
 * Reports defined names that the analysis does not mark as used, gathered into a single
 * workbook-level finding. Run keeps only names that have a RefersTo value, are not built in, and
 * are not recorded as used under their text and scope. The location text embeds the count and a
 * table of these names. The improvement text embeds a link that opens the Name Manager.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class UnusedDefinedNames(Workbook workbook, ExcelAnalysis analysis) : WorkbookInspection(workbook, analysis)
{
    public override int Id => 21;

    public override string Name => "Unused Defined Names";

    public override InspectionCategory Category => InspectionCategory.ReferenceIssues;

    public override IEnumerable<Finding> Run()
    {
        // The name's scope is passed along with its text, so the usage check is made for each text
        // and scope pair rather than for the text alone.
        var unusedDefinedNames = _workbook.Worksheets.Names
            .Where(name => name.RefersTo != null
                           && !name.IsBuiltInDefinedName()
                           && !_analysis.DefinedNames.IsUsed(name.Text, name.GetScope(_workbook)))
            .ToList();

        // There is no finding when the workbook has no names or every name is used; otherwise
        // exactly one finding, marked as a singleton, lists every unused name.
        if (unusedDefinedNames.Any())
            yield return new UnusedDefinedNamesFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DisplayLocation = Path.GetFileName(_workbook.FileName),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(unusedDefinedNames),
                ImprovementText = GetImprovementText(),
                IsSingleton = true,
                UnusedDefinedNames = unusedDefinedNames.Select(name => name.Text).ToList()
            };
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Observation;
    }

    private string GetDescriptionText()
    {
        return Texts.UnusedDefinedNamesTexts.DescriptionText;
    }

    private string GetLocationText(List<Name> unusedDefinedNames)
    {
        // One name picks the singular text and any other count the plural; with 3 names,
        // {UnusedDefinedNameCount} becomes "3" and the table lists all three.
        string text = unusedDefinedNames.Count == 1
            ? Texts.UnusedDefinedNamesTexts.LocationText1
            : Texts.UnusedDefinedNamesTexts.LocationText2;

        return text.Replace("{UnusedDefinedNameCount}", unusedDefinedNames.Count.ToString())
            .Replace("{{UnusedDefinedNamesTable}}", FindingTextHelper.CreateDefinedNamesTable(_workbook, unusedDefinedNames));
    }

    private string GetImprovementText()
    {
        return Texts.UnusedDefinedNamesTexts.ImprovementText
            .Replace("{{OpenNameManagerButton}}", RalbevelLink.OpenDefinedNames(_workbook).ToString("Open Name Manager", true));
    }
}
