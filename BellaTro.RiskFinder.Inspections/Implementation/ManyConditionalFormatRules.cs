/*
 * Counts every conditional formatting rule on a worksheet and, when there are 25 or more, yields
 * one weakness finding. Its location text embeds the count, the sheet name and a button that opens
 * that sheet's conditional formats. The finding also carries a prompt suggestion built from the
 * shared workflow and report texts plus a task that names the worksheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class ManyConditionalFormatRules : WorksheetInspection
    {
        /// <summary>
        /// Inclusive lower bound: 25 rules give a finding, 24 do not.
        /// </summary>
        private const int ConditionalFormatRulesThreshold = 25;
        
        public override int Id => 15;
        public override string Name => "Many Conditional Format Rules";
        public override InspectionCategory Category => InspectionCategory.Complexity;

        public ManyConditionalFormatRules(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run(Worksheet worksheet)
        {
            // Each conditional formatting entry holds its own collection of rules, so their counts
            // are summed. A sheet with no entries sums to 0 and yields nothing.
            var conditionalFormatRuleCount = worksheet.ConditionalFormattings.Sum(x => x.Count);

            if (conditionalFormatRuleCount >= ConditionalFormatRulesThreshold)
            {
                yield return new ManyConditionalFormatRulesFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(conditionalFormatRuleCount, worksheet.Name),
                    ImprovementText = GetImprovementText(),
                    PromptSuggestion = GetPromptSuggestion(worksheet),
                    Worksheet = worksheet.Name,
                    ConditionalFormatRuleCount = conditionalFormatRuleCount
                };
            }
        }
        
        /// <summary>
        /// The level is fixed and does not rise with the rule count.
        /// </summary>
        private FindingLevel GetFindingLevel()
        {
            return FindingLevel.Weakness;
        }

        private string GetDescriptionText()
        {
            return ManyConditionalFormatRulesTexts.DescriptionText;
        }

        private string GetLocationText(int conditionalFormatRuleCount, string worksheet)
        {
            // Placeholders are replaced in sequence. The button is built from the same worksheet
            // name and labelled with it in bold Markdown.
            return ManyConditionalFormatRulesTexts.LocationText
                .Replace("{ConditionalFormatRuleCount}", conditionalFormatRuleCount.ToString())
                .Replace("{Worksheet}", worksheet)
                .Replace("{{OpenConditionalFormatsButton}}", RalbevelLink.OpenConditionalFormats(_workbook, worksheet).ToString($"Open conditional formats for **{worksheet}**", true));
        }

        private string GetImprovementText()
        {
            return ManyConditionalFormatRulesTexts.ImprovementText;
        }

        /// <summary>
        /// Declared nullable, but it always returns a suggestion; only the task text varies per
        /// worksheet.
        /// </summary>
        private PromptSuggestion? GetPromptSuggestion(Worksheet worksheet)
        {
            string taskText = ManyConditionalFormatRulesTexts.PromptTaskText.Replace("{WorksheetName}", worksheet.Name);
            return new PromptSuggestion
            {
                WorkflowText = PromptWorkflowText,
                ChangeReportText = PromptChangeReportText,
                ReportColumns = ManyConditionalFormatRulesTexts.PromptReportColumns,
                TaskText = taskText
            };
        }
    }

    /// <summary>
    /// Adds the summed rule count to the worksheet finding.
    /// </summary>
    public class ManyConditionalFormatRulesFinding : WorksheetFinding
    {
        public int ConditionalFormatRuleCount { get; set; }
    }
}
