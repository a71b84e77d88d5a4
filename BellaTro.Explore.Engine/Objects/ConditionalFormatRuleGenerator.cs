/*
 * Reads every conditional formatting rule in an Aspose.Cells workbook and turns each into a
 * ConditionalFormatRule record, grouped by worksheet name. GetObjects walks each worksheet's
 * conditional formatting blocks and pairs every rule in a block with all of that block's cell
 * areas. GenerateConditionalFormatRule builds the record, using GetDescription for readable text
 * and GetFormulas for candidate formulas. Once all sheets are read, NormalizePriorities renumbers
 * priorities within each sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;
using Worksheet = Aspose.Cells.Worksheet;

namespace BellaTro.Explore.Engine.Objects;

public class ConditionalFormatRuleGenerator
{
    /// <summary>
    /// Workbook supplied by the caller; GetObjects only reads it and never modifies it.
    /// </summary>
    private readonly Workbook _workbook;

    public ConditionalFormatRuleGenerator(Workbook workbook)
    {
        _workbook = workbook;
    }

    /// <summary>
    /// Returns rules keyed by worksheet name. A rule of an unsupported type or operator throws, so
    /// the whole call fails rather than skipping that rule.
    /// </summary>
    public MultiLookup<string, ConditionalFormatRule> GetObjects()
    {
        var results = new MultiLookup<string, ConditionalFormatRule>();

        foreach (Worksheet worksheet in _workbook.Worksheets)
        {
            foreach (var conditionalFormatting in worksheet.ConditionalFormattings)
            {
                // Lazily indexes the rules in the block; it is enumerated only once, in the loop
                // below.
                var rules = Enumerable
                    .Range(0, conditionalFormatting.Count)
                    .Select(i => conditionalFormatting[i]);

                // Materialised because the same area list is shared by every rule in the block and
                // read again in the catch block.
                var areas = Enumerable
                    .Range(0, conditionalFormatting.RangeCount)
                    .Select(i => conditionalFormatting.GetCellArea(i))
                    .ToList();

                foreach (var rule in rules)
                {
                    try
                    {
                        results.Add(worksheet.Name, GenerateConditionalFormatRule(rule, areas, worksheet));
                    }
                    catch (Exception e)
                    {
                        // Adds the sheet name and the block's ranges, for example "Sheet1!A1:B3",
                        // to the exception, then rethrows it with its original stack trace.
                        e.Data["ErrorMessage"] = "Error at conditional format rule " + worksheet.Name + "!" +
                            string.Join(", ", areas.Select(CellUtility.GetCellAddress));
                        throw;
                    }
                }
            }
        }

        // Runs only after every sheet is collected, because renumbering needs all of a sheet's
        // rules at once.
        NormalizePriorities(results);

        return results;
    }

    /// <summary>
    /// CellCount adds up the area sizes using inclusive bounds. For example, rows 2 to 4 and
    /// columns 0 to 1 give (1+4-2)*(1+1-0) = 6 cells. Formulas keep only non-null values that start
    /// with '='. Literal thresholds, such as a plain number from a colour scale, are dropped.
    /// </summary>
    private static ConditionalFormatRule GenerateConditionalFormatRule(FormatCondition condition, List<CellArea> areas, Worksheet worksheet)
    {
        return new ConditionalFormatRule
        {
            Worksheet = worksheet.Name,
            CellRanges = string.Join(", ", areas.Select(CellUtility.GetCellAddress)),
            CellCount = areas.Sum(area => (1 + area.EndRow - area.StartRow) * (1 + area.EndColumn - area.StartColumn)),
            Description = GetDescription(condition),
            Priority = condition.Priority,
            StopIfTrue = condition.StopIfTrue,
            Formulas = GetFormulas(condition).Where(formula => formula != null && formula.StartsWith('=')).ToList()
        };
    }

    /// <summary>
    /// Builds text close to the wording of Excel's rule manager. Any type or operator not listed
    /// throws ArgumentOutOfRangeException, which GetObjects tags and rethrows.
    /// </summary>
    private static string GetDescription(FormatCondition condition)
    {
        switch (condition.Type)
        {
            case FormatConditionType.CellValue:
                // The ?. makes a missing formula appear as empty text in the message instead of
                // throwing. TrimStart removes every leading '=', not just the first one.
                var formula1 = condition.Formula1?.TrimStart('=');
                var formula2 = condition.Formula2?.TrimStart('=');

                return condition.Operator switch
                {
                    OperatorType.Between => $"Cell Value between {formula1} and {formula2}",
                    OperatorType.Equal => $"Cell Value = {formula1}",
                    OperatorType.GreaterThan => $"Cell Value > {formula1}",
                    OperatorType.GreaterOrEqual => $"Cell Value >= {formula1}",
                    OperatorType.LessThan => $"Cell Value < {formula1}",
                    OperatorType.LessOrEqual => $"Cell Value <= {formula1}",
                    OperatorType.None => "",
                    OperatorType.NotBetween => $"Cell Value not between {formula1} and {formula2}",
                    OperatorType.NotEqual => $"Cell Value <> {formula1}",
                    _ => throw new ArgumentOutOfRangeException("Operator", condition.Operator, "Unknown operator")
                };
            case FormatConditionType.Expression:
                // Returned as stored, leading '=' included, unlike the CellValue branch.
                return condition.Formula1;
            case FormatConditionType.ColorScale:
                return "Graded Color Scale";
            case FormatConditionType.DataBar:
                return "Data Bar";
            case FormatConditionType.IconSet:
                return "Icon Set";
            case FormatConditionType.Top10:
                // For example, IsBottom false, Rank 10 and IsPercent true give "Top 10%".
                return (condition.Top10.IsBottom ? "Bottom " : "Top ") + condition.Top10.Rank + (condition.Top10.IsPercent ? "%" : "");
            case FormatConditionType.UniqueValues:
                return "Unique Values";
            case FormatConditionType.DuplicateValues:
                return "Duplicate Values";
            case FormatConditionType.ContainsText:
                return "Cell Value contains '" + condition.Text + "'";
            case FormatConditionType.NotContainsText:
                return "Cell Value does not contain '" + condition.Text + "'";
            case FormatConditionType.BeginsWith:
                return "Cell Value begins with '" + condition.Text + "'";
            case FormatConditionType.EndsWith:
                return "Cell Value ends with '" + condition.Text + "'";
            case FormatConditionType.ContainsBlanks:
                return "Cell contains a blank value";
            case FormatConditionType.NotContainsBlanks:
                return "Cell does not contain a blank value";
            case FormatConditionType.ContainsErrors:
                return "Cell contains an error";
            case FormatConditionType.NotContainsErrors:
                return "Cell does not contain an error";
            case FormatConditionType.TimePeriod:
                return condition.TimePeriod switch
                {
                    TimePeriodType.Today => "Today",
                    TimePeriodType.Yesterday => "Yesterday",
                    TimePeriodType.Tomorrow => "Tomorrow",
                    TimePeriodType.Last7Days => "Last 7 days",
                    TimePeriodType.ThisMonth => "This month",
                    TimePeriodType.LastMonth => "Last month",
                    TimePeriodType.NextMonth => "Next month",
                    TimePeriodType.ThisWeek => "This week",
                    TimePeriodType.LastWeek => "Last week",
                    TimePeriodType.NextWeek => "Next week",
                    TimePeriodType.ThisYear => "This year",
                    TimePeriodType.LastYear => "Last year",
                    TimePeriodType.NextYear => "Next year",
                    _ => throw new ArgumentOutOfRangeException("TimePeriod", condition.TimePeriod, "Unknown time period")
                };
            case FormatConditionType.AboveAverage:
                // A StdDev of 0 means a plain average comparison. Otherwise the value is shown,
                // for example StdDev 2 with IsAboveAverage false gives "2 std dev below Average".
                return condition != null && (condition.AboveAverage.StdDev == 0) && condition.AboveAverage.IsAboveAverage ? "Above Average" :
                    condition != null && (condition.AboveAverage.StdDev == 0) && !condition.AboveAverage.IsAboveAverage ? "Below Average" :
                    $"{condition.AboveAverage.StdDev} std dev {(condition.AboveAverage.IsAboveAverage ? "above" : "below")} Average";
            default:
                throw new ArgumentOutOfRangeException("Type", condition.Type, "Unknown conditional format rule type");
        }
    }

    /// <summary>
    /// Lazy iterator that yields raw candidate values, nulls included.
    /// GenerateConditionalFormatRule filters them. The checks are separate ifs, so a CellValue rule
    /// yields both Formula1 and Formula2, and a ContainsText rule yields Formula1 and then Text.
    /// </summary>
    private static IEnumerable<string> GetFormulas(FormatCondition condition)
    {
        var rule = condition;

        if (new[]
        {
            FormatConditionType.CellValue, FormatConditionType.Expression, FormatConditionType.ContainsText, FormatConditionType.NotContainsText, FormatConditionType.BeginsWith, FormatConditionType.EndsWith
        }.Contains(rule.Type))
        {
            yield return rule.Formula1;
        }

        if (rule.Type == FormatConditionType.CellValue)
        {
            yield return rule.Formula2;
        }

        if (rule.Type == FormatConditionType.ColorScale)
        {
            // A missing cfvo or value yields null rather than throwing; the caller filters the
            // null out.
            yield return rule.ColorScale.MinCfvo?.Value?.ToString();
            yield return rule.ColorScale.MidCfvo?.Value?.ToString();
            yield return rule.ColorScale.MaxCfvo?.Value?.ToString();
        }

        if (rule.Type == FormatConditionType.DataBar)
        {
            yield return rule.DataBar.MinCfvo?.Value?.ToString();
            yield return rule.DataBar.MaxCfvo?.Value?.ToString();
        }

        if (rule.Type == FormatConditionType.IconSet)
        {
            // Yields one entry for each threshold in the icon set, however many icons it has.
            foreach (var cfvo in rule.IconSet.Cfvos)
            {
                yield return cfvo.Value?.ToString();
            }
        }

        if (rule.Type == FormatConditionType.ContainsText)
        {
            yield return rule.Text;
        }
    }

    /// <summary>
    /// Modifies the rule objects in place. Within each sheet, the rules are sorted by their
    /// workbook priority and given 1, 2, 3 and so on. For example, priorities 3, 7 and 12 become 1,
    /// 2 and 3. OrderBy is stable, so rules with equal priorities keep their collection order and
    /// still get distinct numbers.
    /// </summary>
    private static void NormalizePriorities(MultiLookup<string, ConditionalFormatRule> rulesBySheet)
    {
        foreach (var sheetName in rulesBySheet.Keys)
        {
            // The counter restarts for each sheet, so numbering is independent per worksheet.
            var counter = 1;

            foreach (var rule in rulesBySheet[sheetName].OrderBy(x => x.Priority))
            {
                rule.Priority = counter;
                counter++;
            }
        }
    }
}
