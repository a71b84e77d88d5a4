// Replacement for Aspose.Cells (a commercial library that cannot be had here): the conditional formats of a
// worksheet (xlsx: read from the sheet XML through NPOI; xls: through NPOI's rule API) and their evaluation per cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NPOI.OpenXmlFormats.Spreadsheet;
using NPOI.SS.Formula;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    /// <summary>The conditional formats of a sheet: one <see cref="FormatConditionCollection"/> per set of ranges.</summary>
    public class ConditionalFormattingCollection : IEnumerable<FormatConditionCollection>
    {
        private readonly List<FormatConditionCollection> _items = new();

        /// <summary>
        /// The formats are read once, when the collection is built, and the collection has no Add,
        /// so no format can be added or changed through it, unlike Aspose.Cells, whose collection
        /// can add formats, areas and conditions.
        /// </summary>
        internal ConditionalFormattingCollection(Worksheet worksheet)
        {
            if (worksheet.Npoi is XSSFSheet xs)
            {
                foreach (var cf in xs.GetCTWorksheet().conditionalFormatting ?? new List<CT_ConditionalFormatting>())
                {
                    var areas = (cf.sqref ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(AreaParser.Parse).ToList();
                    _items.Add(new FormatConditionCollection(areas, cf.cfRule.Select(r => FormatCondition.FromXml(r)).ToList()));
                }
                return;
            }
            var scf = worksheet.Npoi.SheetConditionalFormatting;
            for (var i = 0; i < scf.NumConditionalFormattings; i++)
            {
                var cf = scf.GetConditionalFormattingAt(i);
                var areas = cf.GetFormattingRanges()
                    .Select(r => CellArea.CreateCellArea(r.FirstRow, r.FirstColumn, r.LastRow, r.LastColumn)).ToList();
                var rules = Enumerable.Range(0, cf.NumberOfRules).Select(j => FormatCondition.FromRule(cf.GetRule(j))).ToList();
                _items.Add(new FormatConditionCollection(areas, rules));
            }
        }

        public int Count => _items.Count;

        public FormatConditionCollection this[int index] => _items[index];

        public IEnumerator<FormatConditionCollection> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The rules that apply to one set of ranges.</summary>
    public class FormatConditionCollection
    {
        private readonly List<CellArea> _areas;
        private readonly List<FormatCondition> _conditions;

        internal FormatConditionCollection(List<CellArea> areas, List<FormatCondition> conditions)
        {
            _areas = areas;
            _conditions = conditions;
        }

        public int Count => _conditions.Count;

        public FormatCondition this[int index] => _conditions[index];

        public int RangeCount => _areas.Count;

        public CellArea GetCellArea(int index) => _areas[index];
    }

    /// <summary>
    /// Every property here has a private or internal setter, so a condition can only be read,
    /// unlike Aspose.Cells, where Formula1, Formula2, Operator, Priority and the other settings of
    /// a condition can be set.
    /// </summary>
    public class FormatCondition
    {
        public FormatConditionType Type { get; private set; }

        public OperatorType Operator { get; private set; } = OperatorType.None;

        /// <summary>First formula with '=', or null.</summary>
        public string Formula1 { get; private set; }

        public string Formula2 { get; private set; }

        public int Priority { get; private set; }

        public bool StopIfTrue { get; private set; }

        public string Text { get; private set; }

        public TimePeriodType TimePeriod { get; private set; }

        public Top10 Top10 { get; } = new Top10();

        public AboveAverage AboveAverage { get; } = new AboveAverage();

        public ColorScale ColorScale { get; private set; }

        public DataBar DataBar { get; private set; }

        public IconSet IconSet { get; private set; }

        private static string WithEquals(string formula) => string.IsNullOrEmpty(formula) ? null : "=" + formula.TrimStart('=');

        internal static FormatCondition FromXml(CT_CfRule rule)
        {
            var condition = new FormatCondition
            {
                Priority = rule.priority,
                StopIfTrue = rule.stopIfTrue,
                Text = rule.text,
                Formula1 = WithEquals(rule.formula?.ElementAtOrDefault(0)),
                Formula2 = WithEquals(rule.formula?.ElementAtOrDefault(1)),
            };
            condition.Type = rule.type.ToString() switch
            {
                "cellIs" => FormatConditionType.CellValue,
                "colorScale" => FormatConditionType.ColorScale,
                "dataBar" => FormatConditionType.DataBar,
                "iconSet" => FormatConditionType.IconSet,
                "top10" => FormatConditionType.Top10,
                "uniqueValues" => FormatConditionType.UniqueValues,
                "duplicateValues" => FormatConditionType.DuplicateValues,
                "containsText" => FormatConditionType.ContainsText,
                "notContainsText" => FormatConditionType.NotContainsText,
                "beginsWith" => FormatConditionType.BeginsWith,
                "endsWith" => FormatConditionType.EndsWith,
                "containsBlanks" => FormatConditionType.ContainsBlanks,
                "notContainsBlanks" => FormatConditionType.NotContainsBlanks,
                "containsErrors" => FormatConditionType.ContainsErrors,
                "notContainsErrors" => FormatConditionType.NotContainsErrors,
                "timePeriod" => FormatConditionType.TimePeriod,
                "aboveAverage" => FormatConditionType.AboveAverage,
                _ => FormatConditionType.Expression,
            };
            if (condition.Type == FormatConditionType.CellValue && rule.@operator != null)
            {
                condition.Operator = rule.@operator.Value.ToString() switch
                {
                    "lessThan" => OperatorType.LessThan,
                    "lessThanOrEqual" => OperatorType.LessOrEqual,
                    "equal" => OperatorType.Equal,
                    "notEqual" => OperatorType.NotEqual,
                    "greaterThanOrEqual" => OperatorType.GreaterOrEqual,
                    "greaterThan" => OperatorType.GreaterThan,
                    "between" => OperatorType.Between,
                    "notBetween" => OperatorType.NotBetween,
                    _ => OperatorType.None,
                };
            }
            if (rule.timePeriod != null && Enum.TryParse<TimePeriodType>(rule.timePeriod.Value.ToString(), true, out var period))
            {
                condition.TimePeriod = period;
            }
            condition.Top10.Rank = (int)rule.rank;
            condition.Top10.IsBottom = rule.bottom;
            condition.Top10.IsPercent = rule.percent;
            condition.AboveAverage.IsAboveAverage = rule.aboveAverage;
            condition.AboveAverage.StdDev = rule.stdDev;
            if (rule.colorScale != null)
            {
                var values = rule.colorScale.cfvo.Select(ConditionalFormattingValue.FromXml).ToList();
                condition.ColorScale = new ColorScale
                {
                    MinCfvo = values.FirstOrDefault(),
                    MidCfvo = values.Count > 2 ? values[1] : null,
                    MaxCfvo = values.Count > 1 ? values[^1] : null,
                };
            }
            if (rule.dataBar != null)
            {
                var values = rule.dataBar.cfvo.Select(ConditionalFormattingValue.FromXml).ToList();
                condition.DataBar = new DataBar { MinCfvo = values.FirstOrDefault(), MaxCfvo = values.ElementAtOrDefault(1) };
            }
            if (rule.iconSet != null)
            {
                condition.IconSet = new IconSet();
                condition.IconSet.Cfvos.Items.AddRange(rule.iconSet.cfvo.Select(ConditionalFormattingValue.FromXml));
            }
            return condition;
        }

        internal static FormatCondition FromRule(IConditionalFormattingRule rule)
        {
            var condition = new FormatCondition
            {
                Priority = rule.Priority,
                StopIfTrue = rule.StopIfTrue,
                Text = rule.Text,
                Formula1 = WithEquals(rule.Formula1),
                Formula2 = WithEquals(rule.Formula2),
            };
            var type = rule.ConditionType;
            if (type == ConditionType.CellValueIs)
            {
                condition.Type = FormatConditionType.CellValue;
                condition.Operator = rule.ComparisonOperation switch
                {
                    ComparisonOperator.Between => OperatorType.Between,
                    ComparisonOperator.NotBetween => OperatorType.NotBetween,
                    ComparisonOperator.Equal => OperatorType.Equal,
                    ComparisonOperator.NotEqual => OperatorType.NotEqual,
                    ComparisonOperator.GreaterThan => OperatorType.GreaterThan,
                    ComparisonOperator.LessThan => OperatorType.LessThan,
                    ComparisonOperator.GreaterThanOrEqual => OperatorType.GreaterOrEqual,
                    ComparisonOperator.LessThanOrEqual => OperatorType.LessOrEqual,
                    _ => OperatorType.None,
                };
            }
            else if (type == ConditionType.ColorScale)
            {
                condition.Type = FormatConditionType.ColorScale;
                var values = (rule.ColorScaleFormatting?.Thresholds ?? Array.Empty<IConditionalFormattingThreshold>()).Select(ConditionalFormattingValue.FromThreshold).ToList();
                condition.ColorScale = new ColorScale
                {
                    MinCfvo = values.FirstOrDefault(),
                    MidCfvo = values.Count > 2 ? values[1] : null,
                    MaxCfvo = values.Count > 1 ? values[^1] : null,
                };
            }
            else if (type == ConditionType.DataBar)
            {
                condition.Type = FormatConditionType.DataBar;
                condition.DataBar = new DataBar
                {
                    MinCfvo = ConditionalFormattingValue.FromThreshold(rule.DataBarFormatting?.MinThreshold),
                    MaxCfvo = ConditionalFormattingValue.FromThreshold(rule.DataBarFormatting?.MaxThreshold),
                };
            }
            else if (type == ConditionType.IconSet)
            {
                condition.Type = FormatConditionType.IconSet;
                condition.IconSet = new IconSet();
                condition.IconSet.Cfvos.Items.AddRange((rule.MultiStateFormatting?.Thresholds ?? Array.Empty<IConditionalFormattingThreshold>()).Select(ConditionalFormattingValue.FromThreshold));
            }
            else
            {
                condition.Type = FormatConditionType.Expression;
            }
            return condition;
        }
    }

    public class Top10
    {
        public bool IsBottom { get; internal set; }

        public bool IsPercent { get; internal set; }

        public int Rank { get; internal set; }
    }

    public class AboveAverage
    {
        public bool IsAboveAverage { get; internal set; } = true;

        public int StdDev { get; internal set; }
    }

    public class ColorScale
    {
        public ConditionalFormattingValue MinCfvo { get; internal set; }

        public ConditionalFormattingValue MidCfvo { get; internal set; }

        public ConditionalFormattingValue MaxCfvo { get; internal set; }
    }

    public class DataBar
    {
        public ConditionalFormattingValue MinCfvo { get; internal set; }

        public ConditionalFormattingValue MaxCfvo { get; internal set; }
    }

    public class IconSet
    {
        public ConditionalFormattingValueCollection Cfvos { get; } = new ConditionalFormattingValueCollection();
    }

    /// <summary>A threshold of a colour scale, data bar or icon set.</summary>
    public class ConditionalFormattingValue
    {
        /// <summary>A number, a formula text with '=', or null (minimum/maximum without value).</summary>
        public object Value { get; private set; }

        private static object ToValue(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                ? number
                : "=" + text.TrimStart('=');
        }

        internal static ConditionalFormattingValue FromXml(CT_Cfvo cfvo) => new() { Value = ToValue(cfvo.val) };

        internal static ConditionalFormattingValue FromThreshold(IConditionalFormattingThreshold threshold) => threshold == null
            ? null
            : new() { Value = threshold.Formula != null ? ToValue(threshold.Formula) : threshold.Value };
    }

    public class ConditionalFormattingValueCollection : Drawing.ObjectCollection<ConditionalFormattingValue>
    {
    }

    internal record ConditionalFormattingRule(IConditionalFormattingRule Rule, CellRangeAddress[] Ranges, bool HasFormatting)
    {
        /// <summary>The NPOI rules of a sheet with their ranges, by priority.</summary>
        internal static List<ConditionalFormattingRule> Read(ISheet sheet)
        {
            var scf = sheet.SheetConditionalFormatting;
            var xml = (sheet as XSSFSheet)?.GetCTWorksheet().conditionalFormatting;
            var rules = new List<ConditionalFormattingRule>();
            for (var i = 0; i < scf.NumConditionalFormattings; i++)
            {
                var cf = scf.GetConditionalFormattingAt(i);
                var ranges = cf.GetFormattingRanges();
                for (var j = 0; j < cf.NumberOfRules; j++)
                {
                    // An xlsx rule without a differential format (dxfId) formats nothing.
                    var hasFormatting = xml == null || xml[i].cfRule[j].dxfIdSpecified;
                    rules.Add(new ConditionalFormattingRule(cf.GetRule(j), ranges, hasFormatting));
                }
            }
            return rules.OrderBy(r => r.Rule.Priority).ToList();
        }
    }

    /// <summary>The formatting the conditional formats give a cell (font colour and fill of the first rule by priority that applies and formats).</summary>
    public class ConditionalFormattingResult
    {
        /// <summary>
        /// Only this style is given; the result carries no colour-scale colour, data bar or icon,
        /// unlike Aspose.Cells, whose result also reports those for colour-scale, data-bar and
        /// icon-set rules.
        /// </summary>
        public Style ConditionalStyle { get; private set; }

        internal static ConditionalFormattingResult For(Cell cell)
        {
            var workbook = cell.Worksheet.Workbook;
            var rules = cell.Worksheet.ConditionalFormattingRules
                .Where(r => r.Ranges.Any(a => a.IsInRange(cell.Row, cell.Column)))
                .Select(r => (r.Rule, Anchor: r.Ranges[0], r.HasFormatting));
            foreach (var (rule, anchor, hasFormatting) in rules)
            {
                var font = hasFormatting ? rule.FontFormatting : null;
                var pattern = hasFormatting ? rule.PatternFormatting : null;
                bool applies;
                try
                {
                    applies = Applies(cell, rule, anchor);
                }
                catch (Exception)
                {
                    applies = false;
                }
                if (!applies)
                {
                    continue;
                }
                // Only the font colour and the fill are taken from the rule, so bold, italic,
                // borders and number formats of the rule's format are dropped, unlike
                // Aspose.Cells, whose conditional style carries the whole format of the rule.
                var fontColor = font?.FontColor == null ? System.Drawing.Color.Empty : ColorConverter.FromIColor(workbook, font.FontColor);
                var fill = pattern == null ? System.Drawing.Color.Empty
                    : ColorConverter.FromIColor(workbook, pattern.FillBackgroundColorColor) is { IsEmpty: false } bg ? bg
                    : ColorConverter.FromIColor(workbook, pattern.FillForegroundColorColor);
                if (fontColor.IsEmpty && fill.IsEmpty)
                {
                    if (rule.StopIfTrue)
                    {
                        return null;
                    }
                    continue;
                }
                var style = cell.GetStyle();
                if (!fontColor.IsEmpty)
                {
                    style.Font.Color = fontColor;
                }
                if (!fill.IsEmpty)
                {
                    style.ForegroundColor = fill;
                }
                return new ConditionalFormattingResult { ConditionalStyle = style };
            }
            return null;
        }

        /// <summary>True when the rule's condition holds for the cell (value comparisons, formulas, text and blank/error tests).</summary>
        private static bool Applies(Cell cell, IConditionalFormattingRule rule, CellRangeAddress anchor)
        {
            object Eval(string formula) => formula == null ? null : EvalConverter.ToValue(Evaluate(cell, formula, anchor));
            if (rule.ConditionType == ConditionType.CellValueIs)
            {
                var value = cell.Value;
                var v1 = Eval(rule.Formula1);
                var v2 = Eval(rule.Formula2);
                int Compare(object other)
                {
                    if (value is DateTime d)
                    {
                        value = cell.DoubleValue;
                    }
                    if (value is double a && other is double b)
                    {
                        return a.CompareTo(b);
                    }
                    return string.Compare(Convert.ToString(value, CultureInfo.CurrentCulture), Convert.ToString(other, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase);
                }
                if (value == null)
                {
                    return false;
                }
                return rule.ComparisonOperation switch
                {
                    ComparisonOperator.Between => Compare(v1) >= 0 && Compare(v2) <= 0,
                    ComparisonOperator.NotBetween => Compare(v1) < 0 || Compare(v2) > 0,
                    ComparisonOperator.Equal => Compare(v1) == 0,
                    ComparisonOperator.NotEqual => Compare(v1) != 0,
                    ComparisonOperator.GreaterThan => Compare(v1) > 0,
                    ComparisonOperator.LessThan => Compare(v1) < 0,
                    ComparisonOperator.GreaterThanOrEqual => Compare(v1) >= 0,
                    ComparisonOperator.LessThanOrEqual => Compare(v1) <= 0,
                    _ => false,
                };
            }
            if (rule.ConditionType == ConditionType.Formula)
            {
                return Eval(rule.Formula1) switch
                {
                    bool b => b,
                    double d => d != 0,
                    _ => false,
                };
            }
            if (rule.ConditionType == ConditionType.Filter)
            {
                var text = cell.StringValue;
                var search = rule.Text ?? "";
                return rule.ConditionFilterType switch
                {
                    ConditionFilterType.CONTAINS_TEXT => text.Contains(search, StringComparison.OrdinalIgnoreCase),
                    ConditionFilterType.NOT_CONTAINS_TEXT => !text.Contains(search, StringComparison.OrdinalIgnoreCase),
                    ConditionFilterType.BEGINS_WITH => text.StartsWith(search, StringComparison.OrdinalIgnoreCase),
                    ConditionFilterType.ENDS_WITH => text.EndsWith(search, StringComparison.OrdinalIgnoreCase),
                    ConditionFilterType.CONTAINS_BLANKS => text.Trim().Length == 0,
                    ConditionFilterType.NOT_CONTAINS_BLANKS => text.Trim().Length > 0,
                    ConditionFilterType.CONTAINS_ERRORS => cell.IsErrorValue,
                    ConditionFilterType.NOT_CONTAINS_ERRORS => !cell.IsErrorValue,
                    _ => false,
                };
            }
            // Top 10, above-average, unique, duplicate and date-period rules, and colour scales,
            // data bars and icon sets, never apply here, unlike Aspose.Cells, which evaluates them
            // for the cell.
            return false;
        }

        /// <summary>Evaluates a rule formula (written for the top-left cell of the rule's first range) at the cell.</summary>
        private static NPOI.SS.Formula.Eval.ValueEval Evaluate(Cell cell, string formula, CellRangeAddress anchor)
        {
            var text = FormulaR1C1.Shift("=" + formula.TrimStart('='), cell.Row - anchor.FirstRow, cell.Column - anchor.FirstColumn).Substring(1);
            var result = cell.Worksheet.Workbook.Evaluator().Evaluate(text, new CellReference(cell.Worksheet.Name, cell.Row, cell.Column, false, false));
            return result is NPOI.SS.Formula.Eval.RefEval or NPOI.SS.Formula.Eval.AreaEval
                ? NPOI.SS.Formula.Eval.OperandResolver.GetSingleValue(result, cell.Row, cell.Column)
                : result;
        }
    }
}
