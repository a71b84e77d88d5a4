/*
 * Finds cells whose content breaks the data validation rule applied to them. Run walks every
 * worksheet's validations in order of each rule's first area. For each area it gathers the invalid
 * cells: blanks when the rule does not ignore blanks, and non-empty cells that Aspose reports as
 * failing validation. Each area with invalid cells yields one finding that carries its own prompt
 * group. Aggregate then folds the findings that belong to one rule into a single finding, joining
 * their ranges and prompt groups.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class DataValidationRuleNotFollowed : CellInspection
{
    public override int Id => 105;
    public override string Name => "Data Validation Rule Not Followed";
    public override InspectionCategory Category => InspectionCategory.DataIssues;
    public DataValidationRuleNotFollowed(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

    public override IEnumerable<Finding> Run()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            // Ordering by the first area's start row, then its start column, makes findings come
            // out in reading order within a sheet.
            foreach (var dataValidation in worksheet.Validations.OrderBy(x => x.Areas[0].StartRow).ThenBy(x => x.Areas[0].StartColumn))
            {
                foreach (var area in dataValidation.Areas.Select(x => x.ToCellRange(worksheet.Name)))
                {
                    var invalidCells = new CellRangeCollection();
                    // When blanks are not allowed, empty cells in the area count as invalid: the
                    // cells the analysis classified as Empty inside the area, plus the parts of
                    // the area that lie outside that map's dimensions.
                    if (!dataValidation.IgnoreBlank)
                    {
                        var legalBlanksMap = _analysis.Worksheets[area.Worksheet].CellMaps[CellClassification.Empty];
                        invalidCells.Add(legalBlanksMap.GetOverlapWith(area));
                        invalidCells.Add(area.Except(legalBlanksMap.GetDimensions()));
                    }

                    // Only cells the analysis classified as NonEmpty are checked against the rule.
                    var otherFilledCellRanges = _analysis.GetCellsWith(CellClassification.NonEmpty, area);
                    foreach ((int row, int col) in otherFilledCellRanges.SelectMany(cellRange => cellRange.GetCells(null, null)))
                    {
                        bool isValid;
                        // If Aspose throws while evaluating a cell against the rule, the cell is
                        // skipped and reported as neither valid nor invalid.
                        try
                        {
                            isValid = worksheet.Cells[row, col].GetValidationValue();
                        }
                        catch
                        {
                            continue;
                        }

                        if (!isValid)
                        {
                            invalidCells.Add(new CellRange(worksheet.Name, row, col));
                        }
                    }

                    // An area with no invalid cells yields nothing.
                    if (invalidCells.CellCount > 0)
                    {
                        var invalidCellRanges = invalidCells.ToList();
                        yield return new DataValidationRuleNotFollowedFinding
                        {
                            InspectionId = Id,
                            Level = GetFindingLevel(),
                            DescriptionText = GetDescriptionText(),
                            LocationText = GetLocationText(invalidCellRanges),
                            ImprovementText = GetImprovementText(invalidCellRanges),
                            PromptSuggestion = GetPromptSuggestion(area, invalidCellRanges),
                            CellRanges = invalidCellRanges,
                        };
                    }
                }
            }
        }
    }

    public override IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        // Combine findings for the same Data Validation Rule
        foreach (var findingGroup in findings.OfType<DataValidationRuleNotFollowedFinding>().GroupBy(x => _workbook.GetCell(x.FirstCellRange).GetValidation().GetHashCode()))
        {
            // The group key is the hash code of the validation found at each finding's first
            // range. The first finding is changed to absorb the ranges and prompt groups of the
            // others, so a rule that spans several areas ends with one prompt group per area.
            var first = findingGroup.First();
            first.CellRanges.AddRange(findingGroup.Skip(1).SelectMany(x => x.CellRanges));
            first.PromptSuggestion.Groups.AddRange(findingGroup.Skip(1).SelectMany(x => x.PromptSuggestion.Groups));
            yield return first;
        }
    }

    #region Texts
    private FindingLevel GetFindingLevel() => FindingLevel.Risk;
    private string GetDescriptionText() => DataValidationRuleNotFollowedTexts.DescriptionText;

    private string GetLocationText(List<CellRange> invalidCells)
    {
        // Run calls this only once invalid cells exist, so First has a range to use, and the link
        // opens the rule at that range.
        var firstCell = invalidCells.First();
        var openButtonText = RalbevelLink.OpenDataValidation(_workbook, firstCell).ToString("Open data validation rule");
        return DataValidationRuleNotFollowedTexts.LocationText.Replace("{{OpenDataValidationRuleButton}}", openButtonText);
    }

    private string GetImprovementText(List<CellRange> invalidCells)
    {
        // Counts cells, not ranges: a single range A1 gives "cell", while one range A1:A3 (3
        // cells) or two single cells give "cells".
        var cellOrCells = invalidCells.Sum(x => x.CellCount) == 1 ? "cell" : "cells";
        return DataValidationRuleNotFollowedTexts.ImprovementText.Replace("{CellOrCells}", cellOrCells);
    }

    /// <summary>
    /// Builds a single group headed by the rule's area that lists each invalid range with its cell
    /// count; Aggregate later appends the groups from the rule's other areas.
    /// </summary>
    private PromptSuggestion GetPromptSuggestion(CellRange ruleArea, List<CellRange> invalidCells) => new()
    {
        WorkflowText = PromptWorkflowText,
        ChangeReportText = PromptChangeReportText,
        ReportColumns = DataValidationRuleNotFollowedTexts.PromptReportColumns,
        TaskText = DataValidationRuleNotFollowedTexts.PromptTaskText,
        Label = "Resolve invalid values",
        Groups = new List<PromptGroup>
        {
            new($"Rule on **{ruleArea}**", invalidCells.Select(cellRange => new PromptItem($"**{cellRange}**", $"**{cellRange}**", true)
                    {
                        CellCount = cellRange.CellCount
                    }
                ).ToList()
            )
        }
    };
    #endregion
}

public class DataValidationRuleNotFollowedFinding : CellFinding
{
}
