/*
 * Reports cells the analysis flagged as sensitive data, producing one finding per block region
 * that contains any of them. Run expands each flagged range to its block regions, then collects
 * two kinds of results for each region: typed values (card, document, email, IBAN, phone numbers)
 * and keyword cells. Each kind is grouped into consecutive runs that carry a description. Both
 * lists are sorted by start row and feed the location text, the finding's cell ranges and its
 * FoundData and FoundKeywords. Run is an iterator, so no analysis work happens until the findings
 * are enumerated.
 */
#region

using System;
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

public partial class SensitiveData(Workbook workbook, ExcelAnalysis analysis) : CellInspection(workbook, analysis)
{
    public override int Id => 56;
    public override string Name => "Sensitive Data";
    public override InspectionCategory Category => InspectionCategory.DataIssues;

    public override IEnumerable<Finding> Run()
    {
        // The set merges regions reached from several flagged ranges, so each region yields one
        // finding. The two lookups collect results under that same region key.
        var locations = new HashSet<CellRange>();
        var foundData = new MultiLookup<CellRange, SensitiveDataResult>();
        var foundKeywords = new MultiLookup<CellRange, SensitiveDataResult>();
        foreach (var sensitiveData in _analysis.Cells.SensitiveData)
        {
            var regions = CellRangeHelper.GetBlockRegions(sensitiveData, _analysis);
            foreach (var region in regions)
            {
                locations.Add(region);
                // A flagged range can span several block regions, so only its intersection with
                // the current region is searched and filed under that region.
                foundData.Add(region, GetSensitiveData(region.Intersect(sensitiveData)));
                foundKeywords.Add(region, GetSensitiveKeywords(region.Intersect(sensitiveData)));
            }
        }

        foreach (var location in locations)
        {
            // Data and keyword results are sorted by start row separately. cellRanges then merges
            // both and sorts again, so the links run top to bottom.
            var foundDataList = foundData[location].OrderBy(x => x.Location.StartRow).ToList();
            var foundKeywordList = foundKeywords[location].OrderBy(x => x.Location.StartRow).ToList();
            var cellRanges = foundDataList.Select(x => x.Location)
                .Concat(foundKeywordList.Select(x => x.Location))
                .OrderBy(x => x.StartRow)
                .ToList();

            yield return new SensitiveDataFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(location, foundDataList, foundKeywordList),
                ImprovementText = GetImprovementText(),
                CellRanges = cellRanges,
                FoundData = foundDataList.Select(x => (x.Location, x.Description)).ToList(),
                FoundKeywords = foundKeywordList.Select(x => (x.Location, x.Description)).ToList()
            };
        }
    }

    /// <summary>
    /// Checks every classification in SensitiveDataTypes over the range and keys each matching
    /// single cell by its type name. GroupByConsecutiveCells then merges runs of one type into a
    /// range that has that name as its description.
    /// </summary>
    private IEnumerable<SensitiveDataResult> GetSensitiveData(CellRange cellRange)
    {
        var foundSensitiveData = new MultiLookup<string, CellRange>();
        foreach (var (sensitiveDataType, cellClassification) in SensitiveDataTypes)
        {
            var cellsWithClassification = _analysis
                .GetCellsWith(cellClassification, cellRange)
                .SelectMany(x => x.GetAllCells());

            foreach (var cell in cellsWithClassification)
                foundSensitiveData.Add(sensitiveDataType, cell);
        }

        return foundSensitiveData.GroupByConsecutiveCells()
            .Select(item =>
            {
                var (range, description) = item;
                // Multi-cell runs get plural names: "Email address" becomes "Email addresses" and
                // "IBAN number" becomes "IBAN numbers". Single cells keep the singular form that
                // GetSensitiveDataTypeArticle matches.
                if (range.CellCount > 1)
                    description = description.Replace("number", "numbers").Replace("address", "addresses");

                return new SensitiveDataResult(range, description);
            });
    }

    private IEnumerable<SensitiveDataResult> GetSensitiveKeywords(CellRange cellRange)
    {
        var keywords = new MultiLookup<string, CellRange>();
        foreach (var cell in _analysis.GetCellsWith(CellClassification.SensitiveDataKeyword, cellRange)
                     .SelectMany(x => x.GetAllCells()))
        {
            var value = _workbook.GetValue(cell).Trim().StripPunctuation();
            // The match is a keyword that contains the cleaned cell text, not the other way round,
            // ignoring case. The first such entry in SensitiveDataKeywords wins, so list order
            // decides ties.
            var keyword = InspectionConstants.SensitiveDataKeywords.FirstOrDefault(x =>
                x.IndexOf(value, StringComparison.OrdinalIgnoreCase) != -1);
            keywords.Add(keyword, cell);
        }

        return keywords.GroupByConsecutiveCells()
            .Select(item => new SensitiveDataResult(item.Item1, item.Item2));
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Observation;
    }

    private string GetDescriptionText()
    {
        return SensitiveDataTexts.DescriptionText;
    }

    private string GetLocationText(CellRange location, List<SensitiveDataResult> foundData,
        List<SensitiveDataResult> foundKeywords)
    {
        string text;
        // Chooses the wording. One single-cell keyword with no data gets the first text, and one
        // single-cell data item with no keywords gets the second. Anything else, including any mix
        // of data and keywords, gets the table text.
        if (foundData.Count == 0 && foundKeywords.Count == 1 && foundKeywords[0].Location.CellCount == 1)
        {
            text = SensitiveDataTexts.LocationText1
                .Replace("{Keyword}", foundKeywords[0].Description);
        }
        else if (foundKeywords.Count == 0 && foundData.Count == 1 && foundData[0].Location.CellCount == 1)
        {
            // Example: a single email cell gives "an email address", because the article is chosen
            // from the singular type name before it is lowercased.
            text = SensitiveDataTexts.LocationText2
                .Replace("{DataValue}", _workbook.GetValue(foundData[0].Location))
                .Replace("{SensitiveDataType}",
                    GetSensitiveDataTypeArticle(foundData[0].Description) + foundData[0].Description.ToLower());
        }
        else
        {
            text = SensitiveDataTexts.LocationText3
                .Replace("{{SensitiveDataTable}}", GetSensitiveDataTable(foundData, foundKeywords));
        }

        // The region link is substituted after the branch choice, whichever text was picked.
        var rangeText = RalbevelLink.GoToCell(_workbook, location, true).ToString();
        return text.Replace("{{SensitiveDataRange}}", rangeText);
    }

    private string GetImprovementText()
    {
        return SensitiveDataTexts.ImprovementText;
    }

    /// <summary>
    /// Builds one three-column table row: the cell link, the value and the description.
    /// </summary>
    private string[] GetSensitiveDataRowCells((CellRange Location, string Value, string Description) sensitiveData)
    {
        var cellReference = RalbevelLink.GoToCell(_workbook, sensitiveData.Location, true).ToString();
        var value = sensitiveData.Value;
        var description = sensitiveData.Description;
        return [cellReference, value, description];
    }

    private string GetSensitiveDataTypeArticle(string sensitiveDataType)
    {
        // Only these two exact names take "an". A pluralized or lowercased name would get "a".
        return new[] { "Email address", "IBAN number" }.Contains(sensitiveDataType) ? "an " : "a ";
    }

    private class SensitiveDataResult(CellRange location, string description)
    {
        public CellRange Location { get; } = location;
        public string Description { get; } = description;
    }

    /// <summary>
    /// The keys double as user-facing descriptions. GetSensitiveDataTypeArticle matches them
    /// exactly and GetSensitiveData pluralizes them by text replacement, so renaming a key affects
    /// both.
    /// </summary>
    private static readonly Dictionary<string, CellClassification> SensitiveDataTypes =
        new()
        {
            { "Credit card number", CellClassification.SensitiveDataCreditcard },
            { "Document number", CellClassification.SensitiveDataDocument },
            { "Email address", CellClassification.SensitiveDataEmail },
            { "IBAN number", CellClassification.SensitiveDataIban },
            { "Phone number", CellClassification.SensitiveDataPhone }
        };
}
