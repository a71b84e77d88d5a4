/*
 * Flags a formula that names its own worksheet in a reference, such as Sheet1!A1 inside Sheet1.
 * Run pairs each parser reference with its parse node and keeps the references that point at the
 * formula's own sheet and are neither 3D ranges nor external. It emits one finding per formula,
 * with the matching nodes highlighted. Aggregate groups findings by formula similarity, attaches a
 * prompt suggestion built from the whole group to the group's first finding, then merges the
 * group.
 */
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using XLParser;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class CurrentSheetReference : FormulaInspection
{
    public override int Id => 61;
    public override string Name => "Current Sheet Reference";
    public override InspectionCategory Category => InspectionCategory.ReferenceIssues;
    protected override string PromptWorkflowText => DirectWorkflowTexts.PromptWorkflowText;
    protected override string PromptChangeReportText => DirectWorkflowTexts.PromptChangeReportText;

    public CurrentSheetReference(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

    public override IEnumerable<Finding> Run(WorksheetFormula formula)
    {
        // Zip pairs references and parse nodes by position and stops at the shorter sequence, so
        // both lists must come out in the same order. A reference counts only if its sheet is the
        // formula's own sheet, it has no LastWorksheet (so a 3D range like Sheet1:Sheet3!A1 is
        // skipped) and it has no FileName (so references to other workbooks are skipped).
        var references = formula.ParsedFormula.ParserReferences().Zip(formula.ParsedFormula.References()).Where(x => x.First.Worksheet == formula.Worksheet && string.IsNullOrEmpty(x.First.LastWorksheet) && string.IsNullOrEmpty(x.First.FileName)).ToList();
        if (references.Any())
        {
            // Only the second element of each pair, the parse node, is needed to mark the spans in
            // the formula text.
            var highlights = FormulaHighlighter.GetNodeHighlights(references.Select(x => x.Second));

            // At most one finding per formula, however many self-references it holds.
            yield return new CurrentSheetReferenceFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(),
                ImprovementText = GetImprovementText(formula.Worksheet),
                CellRanges = formula.Locations.ToList(),
                Formula = formula.FormulaA1,
                FormulaHighlights = highlights,
            };
        }
    }

    public override IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        var aggregator = _aggregation.ByFormulaSimilarity();
        foreach (var findingGroup in aggregator.Group(findings))
        {
            // The prompt covers every finding in the group and is set on the group's first finding
            // before Merge combines the group into one finding.
            findingGroup.First.PromptSuggestion = GetPromptSuggestion(findingGroup.Findings);
            yield return aggregator.Merge(findingGroup);
        }
    }

    #region Texts
    private FindingLevel GetFindingLevel() => FindingLevel.Observation;
    private string GetDescriptionText() => CurrentSheetReferenceTexts.DescriptionText;
    private string GetLocationText() => CurrentSheetReferenceTexts.LocationText;

    private string GetImprovementText(string worksheet)
    {
        // Builds the text a user would search for to remove the prefix, quoting names that contain
        // a space: "Q1 Data" gives 'Q1 Data'! and "Sales" gives Sales!.
        var findWhat = worksheet.Contains(' ') ? $"'{worksheet}'!" : $"{worksheet}!";
        return CurrentSheetReferenceTexts.ImprovementText
            .Replace("{{Worksheet}}", RalbevelLink.GoToWorksheet(_workbook, worksheet).ToString())
            .Replace("{FindWhat}", findWhat);
    }

    /// <summary>
    /// Collects the cell ranges of all given findings and makes one prompt group per worksheet;
    /// Cast throws if any finding is not a CurrentSheetReferenceFinding.
    /// </summary>
    private PromptSuggestion GetPromptSuggestion(IEnumerable<Finding> findings)
    {
        return new PromptSuggestion
        {
            WorkflowText = PromptWorkflowText,
            ChangeReportText = PromptChangeReportText,
            ReportColumns = CurrentSheetReferenceTexts.PromptReportColumns,
            TaskText = CurrentSheetReferenceTexts.PromptTaskText,
            Label = "Remove current sheet references",
            Groups = findings
                    .Cast<CurrentSheetReferenceFinding>().SelectMany(finding => finding.CellRanges)
                    .GroupBy(cellRange => cellRange.Worksheet)
                    .Select(GetPromptGroup).ToList()
        };
    }

    private PromptGroup GetPromptGroup(IGrouping<string, CellRange> group)
    {
        // The group heading is the sheet name in bold, and each range becomes an item that uses
        // the bold range text for both strings and carries its cell count.
        return new PromptGroup("**" + group.Key + "**", group.Select(cellRange => new PromptItem($"**{cellRange}**", $"**{cellRange}**", true)
            {
                CellCount = cellRange.CellCount
            }
        ).ToList());
    }
    #endregion

    /// <summary>
    /// Builds the same prompt that Aggregate builds for each group, but over whatever list of
    /// findings the caller passes.
    /// </summary>
    public override PromptSuggestion GetInspectionPromptSuggestion(List<Finding> findings)
    {
        return GetPromptSuggestion(findings);
    }
}

public class CurrentSheetReferenceFinding : FormulaFinding
{
    public List<CellReference> References { get; set; }
}
