/*
 * Reports every hidden defined name in the workbook as one singleton finding, located by the
 * workbook's file name. Run keeps names that are not visible and have a RefersTo value, and stores
 * their text on the finding. It also builds a location text that states their count and embeds a
 * table of them.
 */
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Findings;
using System.IO;
namespace BellaTro.RiskFinder.Inspections.Implementation;
public class HiddenDefinedNames : WorkbookInspection
{
    public override int Id => 10;
    public override string Name => "Hidden Defined Names";
    public override InspectionCategory Category => InspectionCategory.HiddenInformation;

    public HiddenDefinedNames(Aspose.Cells.Workbook workbook, Analysis.Model.ExcelAnalysis analysis)
      : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        // Names whose RefersTo is null are left out, so only hidden names that have a RefersTo
        // value are counted and listed.
        var hiddenDefinedNames = _workbook.Worksheets.Names.Where(name => !name.IsVisible && name.RefersTo != null)
                                                           .ToList();
        if (hiddenDefinedNames.Any())
        {
            yield return new HiddenDefinedNamesFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DisplayLocation = Path.GetFileName(_workbook.FileName),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(hiddenDefinedNames),
                ImprovementText = GetImprovementText(),
                IsSingleton = true,
                HiddenDefinedNames = hiddenDefinedNames.Select(name => name.Text).ToList()
            };
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return Texts.HiddenDefinedNamesTexts.DescriptionText;
    }

    /// <summary>
    /// Exactly one name selects the singular text. Either way, the {HiddenDefinedNameCount} and
    /// {{HiddenDefinedNamesTable}} placeholders are filled, and the table is built from the same
    /// filtered names.
    /// </summary>
    private string GetLocationText(List<Aspose.Cells.Name> hiddenDefinedNames)
    {
        string text;
        if (hiddenDefinedNames.Count == 1)
        {
            text = Texts.HiddenDefinedNamesTexts.LocationText1;
        }
        else
        {
            text = Texts.HiddenDefinedNamesTexts.LocationText2;
        }

        return text.Replace("{HiddenDefinedNameCount}", hiddenDefinedNames.Count.ToString())
            .Replace("{{HiddenDefinedNamesTable}}", FindingTextHelper.CreateDefinedNamesTable(_workbook, hiddenDefinedNames));
    }

    private string GetImprovementText()
    {
        return Texts.HiddenDefinedNamesTexts.ImprovementText;
    }
}
public class HiddenDefinedNamesFinding : WorkbookFinding
{
    /// <summary>
    /// Text of each hidden name, in the order the filtered Names query returned them.
    /// </summary>
    public List<string> HiddenDefinedNames { get; set; }
}
