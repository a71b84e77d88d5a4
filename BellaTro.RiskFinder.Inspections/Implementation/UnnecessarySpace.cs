/*
 * Reports text cells with superfluous spaces, producing one finding per block region. Run gathers
 * the UnnecessarySpace-classified cells of each region into one collection and reads their values.
 * From those values it derives a shared space type (start, end, middle, multiple or mixed), the
 * total count of extra spaces and how many of the cells are referenced. These figures choose the
 * finding level and the location wording. The kinds of cells present choose the improvement text.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

#endregion

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class UnnecessarySpace(Workbook workbook, ExcelAnalysis analysis) : CellInspection(workbook, analysis)
{
    public override int Id => 57;
    public override string Name => "Unnecessary Space";
    public override InspectionCategory Category => InspectionCategory.DataIssues;

    public override IEnumerable<Finding> Run()
    {
        // Keyed by region, so that flagged ranges falling into the same block region share one
        // collection and produce one finding.
        var locationCollections = new Dictionary<CellRange, CellRangeCollection>();
        foreach (var unnecessarySpace in _analysis.Cells.UnnecessarySpace)
        {
            var regions = CellRangeHelper.GetBlockRegions(unnecessarySpace, _analysis);
            foreach (var region in regions)
            {
                if (!locationCollections.ContainsKey(region))
                    locationCollections[region] = new CellRangeCollection();

                locationCollections[region].Add(_analysis.GetCellsWith(
                    CellClassification.UnnecessarySpace, region));
            }
        }

        foreach (var locations in locationCollections.Values)
        {
            var allCells = locations.SelectMany(x => x.GetAllCells()).ToList();
            var allValues = allCells.Select(cell => _workbook.GetValue(cell)).ToList();
            var unnecessarySpaceType = GetUnnecessarySpaceType(allValues);
            var unnecessarySpaceCount = GetUnnecessarySpaceCount(allValues);
            // Counts the cells in the collection for which References.IsReferenced holds. Any such
            // cell raises the level to Weakness and selects the referenced wordings below.
            var referencedCellCount = locations.Sum(x => x.GetAllCells().Count(cell => _analysis.References.IsReferenced(cell)));
            yield return new UnnecessarySpaceFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(referencedCellCount),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(locations, unnecessarySpaceType, unnecessarySpaceCount, referencedCellCount),
                ImprovementText = GetImprovementText(locations),
                CellRanges = locations.ToList(),
                UnnecessarySpaceCount = unnecessarySpaceCount,
                UnnecessarySpaceType = unnecessarySpaceType,
            };
        }
    }

    /// <summary>
    /// Expects at least one value. Returns the shared type when every value classifies the same,
    /// and returns Mixed as soon as one value differs.
    /// </summary>
    private UnnecessarySpaceType GetUnnecessarySpaceType(List<string> values)
    {
        var first = GetUnnecessarySpaceType(values[0]);
        for (var i = 1; i < values.Count; i++)
        {
            if (GetUnnecessarySpaceType(values[i]) != first)
                return UnnecessarySpaceType.Mixed;
        }

        return first;
    }

    /// <summary>
    /// Examples: " a" is StartSpace, "a " is EndSpace, " a " and "a  b " are MultipleSpaces, and "a
    /// b" is MiddleSpaces. Text with neither a leading nor a trailing space is classed as
    /// MiddleSpaces without further checks.
    /// </summary>
    private UnnecessarySpaceType GetUnnecessarySpaceType(string input)
    {
        if (input.StartsWith(" "))
        {
            if (!input.EndsWith(" ") && !input.Contains("  "))
                return UnnecessarySpaceType.StartSpace;
            return UnnecessarySpaceType.MultipleSpaces;
        }
        if (input.EndsWith(" "))
        {
            if (!input.Contains("  "))
                return UnnecessarySpaceType.EndSpace;
            return UnnecessarySpaceType.MultipleSpaces;
        }
        return UnnecessarySpaceType.MiddleSpaces;
    }

    private int GetUnnecessarySpaceCount(List<string> values) => values.Sum(x => GetUnnecessarySpaceCount(x));

    /// <summary>
    /// The extra spaces are all space characters minus the gaps the words need, which is one fewer
    /// than the word count. Example: " a  b " has 4 spaces and 2 words, giving 4 - 2 + 1 = 3. Only
    /// the space character is counted, not tabs.
    /// </summary>
    private int GetUnnecessarySpaceCount(string input)
    {
        var unnecessarySpaces = input.Count(x => x == ' ');
        var necessarySpaces = input.Split(new []{' '}, System.StringSplitOptions.RemoveEmptyEntries).Length;
        return unnecessarySpaces - necessarySpaces + 1;
    }

    private FindingLevel GetFindingLevel(int referencedCellCount) =>
        referencedCellCount > 0 ? FindingLevel.Weakness : FindingLevel.Observation;

    private string GetDescriptionText() => UnnecessarySpaceTexts.DescriptionText;

    private string GetLocationText(CellRangeCollection locations, UnnecessarySpaceType unnecessarySpaceType, int unnecessarySpaceCount, int referencedCellCount)
    {
        string text;
        string PrettyStringId(CellRange cellRange) => RalbevelLink.GoToCell(_workbook, cellRange, false).ToString();
        // Single-cell findings choose their text by whether the type is MultipleSpaces and whether
        // the cell is referenced. Only the multiple-space texts include the count.
        if (locations.CellCount == 1)
        {
            if (unnecessarySpaceType != UnnecessarySpaceType.MultipleSpaces)
            {
                text = referencedCellCount == 0
                    ? UnnecessarySpaceTexts.LocationText1
                    : UnnecessarySpaceTexts.LocationText2;
            }
            else
            {
                text = referencedCellCount == 0
                    ? UnnecessarySpaceTexts.LocationText3
                    : UnnecessarySpaceTexts.LocationText4;

                text = text.Replace("{UnnecessarySpaceCount}", unnecessarySpaceCount.ToString());
            }
        }
        else
        {
            // locations.Count is the number of ranges, not cells. Up to five ranges are listed
            // inline and more go into a table. Within each case, the text depends on whether none,
            // some or all of the cells are referenced.
            if (locations.Count <= 5)
            {
                text = referencedCellCount == 0
                    ? UnnecessarySpaceTexts.LocationText5
                    : referencedCellCount < locations.CellCount
                        ? UnnecessarySpaceTexts.LocationText6
                        : UnnecessarySpaceTexts.LocationText7;
            }
            else
            {
                text = referencedCellCount == 0
                    ? UnnecessarySpaceTexts.LocationText8
                    : referencedCellCount < locations.CellCount
                        ? UnnecessarySpaceTexts.LocationText9
                        : UnnecessarySpaceTexts.LocationText10;

                var columns = new[] { "Unnecesary spaces" };
                string[] CreateTableCells(CellRange cellRange) => [PrettyStringId(cellRange)];

                // Fills the table placeholder with one single-column row holding the link of each
                // range.
                text = text.Replace("{{UnnecessarySpaceTable}}", locations.Count == 1
                    ? locations.ToPrettyCommas(PrettyStringId)
                    : locations.CreateTable(columns, CreateTableCells));
            }

            // This must run before the {AtIn} and {StartEndMiddle} replacements below, because for
            // non-mixed types it inserts those placeholders. Mixed reads simply "in".
            text = text.Replace("{InOrAtInTheStartEndMiddleOf}", unnecessarySpaceType == UnnecessarySpaceType.Mixed ?
                "in" : "{AtIn} the {StartEndMiddle} of");
        }

        // Example: an all-EndSpace collection gives "at the end of". MiddleSpaces, MultipleSpaces
        // and Mixed fall back to "in" and "middle".
        text = text.Replace("{AtIn}",
                unnecessarySpaceType == UnnecessarySpaceType.StartSpace ||
                unnecessarySpaceType == UnnecessarySpaceType.EndSpace
                    ? "at"
                    : "in")
            .Replace("{StartEndMiddle}",
                unnecessarySpaceType switch
                {
                    UnnecessarySpaceType.EndSpace => "end",
                    UnnecessarySpaceType.StartSpace => "start",
                    _ => "middle"
                })
            .Replace("{{CellRanges}}", locations.ToPrettyCommas(PrettyStringId));

        return text;
    }

    private string GetImprovementText(CellRangeCollection locations)
    {
        // Formulas take precedence over constants when choosing the advice. A collection with
        // neither gets the third text.
        var containsFormulas = locations.Any(location => _analysis.HasCellsWith(CellClassification.Formula, location));
        var containsConstants = locations.Any(location => _analysis.HasCellsWith(CellClassification.Data, location));

        if (containsFormulas)
            return UnnecessarySpaceTexts.ImprovementText1;

        if (containsConstants)
            return UnnecessarySpaceTexts.ImprovementText2;

        return UnnecessarySpaceTexts.ImprovementText3;
    }

}
