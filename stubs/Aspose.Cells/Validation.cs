// Replacement for Aspose.Cells (a commercial library that cannot be had here): the data validation rules of a
// worksheet, read through NPOI, and the check of a cell's value against its rule.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NPOI.SS.Formula;
using NPOI.SS.Formula.Eval;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using DVType = NPOI.SS.UserModel.ValidationType;
using DVOperator = NPOI.SS.UserModel.OperatorType;

namespace Aspose.Cells
{
    /// <summary>
    /// Every property is read-only and is filled once from the NPOI rule. In Aspose.Cells, Type,
    /// Operator, Formula1, Formula2, Value1, Value2, IgnoreBlank, InputMessage and ErrorMessage can
    /// also be set.
    /// </summary>
    public class Validation
    {
        private readonly Worksheet _worksheet;
        private readonly string[] _explicitList;

        internal Validation(Worksheet worksheet, IDataValidation source)
        {
            _worksheet = worksheet;
            var constraint = source.ValidationConstraint;
            Areas = source.Regions.CellRangeAddresses
                .Select(r => CellArea.CreateCellArea(r.FirstRow, r.FirstColumn, Math.Min(r.LastRow, 1048575), Math.Min(r.LastColumn, 16383)))
                .ToArray();
            Type = constraint.GetValidationType() switch
            {
                DVType.INTEGER => ValidationType.WholeNumber,
                DVType.DECIMAL => ValidationType.Decimal,
                DVType.LIST => ValidationType.List,
                DVType.DATE => ValidationType.Date,
                DVType.TIME => ValidationType.Time,
                DVType.TEXT_LENGTH => ValidationType.TextLength,
                DVType.FORMULA => ValidationType.Custom,
                _ => ValidationType.AnyValue,
            };
            Operator = Type is ValidationType.AnyValue or ValidationType.List or ValidationType.Custom
                ? OperatorType.None
                : constraint.Operator switch
                {
                    DVOperator.BETWEEN => OperatorType.Between,
                    DVOperator.NOT_BETWEEN => OperatorType.NotBetween,
                    DVOperator.EQUAL => OperatorType.Equal,
                    DVOperator.NOT_EQUAL => OperatorType.NotEqual,
                    DVOperator.GREATER_THAN => OperatorType.GreaterThan,
                    DVOperator.LESS_THAN => OperatorType.LessThan,
                    DVOperator.GREATER_OR_EQUAL => OperatorType.GreaterOrEqual,
                    DVOperator.LESS_OR_EQUAL => OperatorType.LessOrEqual,
                    _ => OperatorType.None,
                };
            _explicitList = constraint.ExplicitListValues;
            if (Type == ValidationType.List && _explicitList != null)
            {
                // A literal list: its text, without '=' (it is not a formula).
                Formula1 = string.Join(",", _explicitList);
                Value1 = Formula1;
            }
            else
            {
                // An .xls constraint keeps literal numbers as values, not as formula texts.
                var literal = constraint as NPOI.HSSF.UserModel.DVConstraint;
                (Formula1, Value1) = Read(constraint.Formula1 ?? Literal(literal?.Value1));
                if (Operator is OperatorType.Between or OperatorType.NotBetween)
                {
                    (Formula2, Value2) = Read(constraint.Formula2 ?? Literal(literal?.Value2));
                }
            }
            IgnoreBlank = source.EmptyCellAllowed;
            InputMessage = source.PromptBoxText;
            ErrorMessage = source.ErrorBoxText;
        }

        private static string Literal(double? value) =>
            value is { } v && !double.IsNaN(v) ? v.ToString(CultureInfo.InvariantCulture) : null;

        /// <summary>A formula text as (formula with '=', value: number for a literal number, else the formula).</summary>
        private static (string formula, object value) Read(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return (null, null);
            }
            var formula = "=" + text.TrimStart('=');
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return ("=" + number.ToString(CultureInfo.CurrentCulture), number);
            }
            if (text.Length >= 2 && text[0] == '"' && text[^1] == '"')
            {
                return (formula, text.Substring(1, text.Length - 2).Replace("\"\"", "\""));
            }
            return (formula, formula);
        }

        public CellArea[] Areas { get; }

        public ValidationType Type { get; }

        public OperatorType Operator { get; }

        /// <summary>The first formula with '=' (for a literal list its text), or null.</summary>
        public string Formula1 { get; }

        /// <summary>The second formula with '=' (between/not between), or null.</summary>
        public string Formula2 { get; }

        /// <summary>The first value: a number for a literal number, the list text, or the formula text.</summary>
        public object Value1 { get; }

        public object Value2 { get; }

        public bool IgnoreBlank { get; }

        public string InputMessage { get; }

        public string ErrorMessage { get; }

        /// <summary>The first formula as it applies to the given cell (relative references moved from the rule's top-left cell).</summary>
        public string GetFormula1(bool isR1C1, bool isLocal, int row, int column) => AtCell(Formula1, isR1C1, row, column);

        /// <summary>
        /// This method and GetFormula1 both ignore isLocal and return the same text either way.
        /// Aspose.Cells uses isLocal to give the formula with the locale's function names and
        /// separators.
        /// </summary>
        public string GetFormula2(bool isR1C1, bool isLocal, int row, int column) => AtCell(Formula2, isR1C1, row, column);

        private string AtCell(string formula, bool isR1C1, int row, int column)
        {
            if (formula == null || !formula.StartsWith('=') || Areas.Length == 0)
            {
                return formula;
            }
            if (isR1C1)
            {
                return FormulaR1C1.ToR1C1(formula, Areas[0].StartRow, Areas[0].StartColumn);
            }
            return FormulaR1C1.Shift(formula, row - Areas[0].StartRow, column - Areas[0].StartColumn);
        }

        /// <summary>True when the cell's value satisfies the rule.</summary>
        internal bool IsValid(Cell cell)
        {
            var value = cell.Value;
            if (value == null || (value is string s0 && s0.Length == 0))
            {
                return IgnoreBlank || Type == ValidationType.AnyValue;
            }
            switch (Type)
            {
                case ValidationType.AnyValue:
                    return true;
                case ValidationType.Custom:
                    return Evaluate(Formula1, cell) is bool b ? b : Evaluate(Formula1, cell) is double d && d != 0;
                case ValidationType.List:
                    var text = cell.StringValue;
                    return ListValues(cell).Any(v => string.Equals(v, text, StringComparison.OrdinalIgnoreCase)
                        || (value is double dv && double.TryParse(v, NumberStyles.Float, CultureInfo.CurrentCulture, out var lv) && lv == dv));
                case ValidationType.TextLength:
                    return Compare(cell.StringValue.Length, cell);
                default:
                    if (!cell.IsNumericValue)
                    {
                        return false;
                    }
                    var number = cell.DoubleValue;
                    if (Type == ValidationType.WholeNumber && Math.Floor(number) != number)
                    {
                        return false;
                    }
                    if (Type == ValidationType.Time)
                    {
                        number -= Math.Floor(number);
                    }
                    return Compare(number, cell);
            }
        }

        private bool Compare(double number, Cell cell)
        {
            var v1 = ToNumber(Evaluate(Formula1, cell));
            var v2 = ToNumber(Evaluate(Formula2, cell));
            return Operator switch
            {
                OperatorType.Between => number >= v1 && number <= v2,
                OperatorType.NotBetween => number < v1 || number > v2,
                OperatorType.Equal => number == v1,
                OperatorType.NotEqual => number != v1,
                OperatorType.GreaterThan => number > v1,
                OperatorType.LessThan => number < v1,
                OperatorType.GreaterOrEqual => number >= v1,
                OperatorType.LessOrEqual => number <= v1,
                _ => true,
            };
        }

        private static double ToNumber(object value) => value switch
        {
            double d => d,
            bool b => b ? 1 : 0,
            string s when double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out var d) => d,
            _ => double.NaN,
        };

        private IEnumerable<string> ListValues(Cell cell)
        {
            if (_explicitList != null)
            {
                return _explicitList.Select(v => v.Trim());
            }
            var result = EvaluateRaw(Formula1, cell);
            if (result is AreaEval area)
            {
                var values = new List<string>();
                for (var r = 0; r < area.Height; r++)
                {
                    for (var c = 0; c < area.Width; c++)
                    {
                        values.Add(Convert.ToString(EvalConverter.ToValue(area.GetRelativeValue(r, c)), CultureInfo.CurrentCulture));
                    }
                }
                return values;
            }
            return new[] { Convert.ToString(EvalConverter.ToValue(result), CultureInfo.CurrentCulture) };
        }

        private object Evaluate(string formula, Cell cell) => EvalConverter.ToValue(EvaluateRaw(formula, cell));

        private ValueEval EvaluateRaw(string formula, Cell cell)
        {
            if (formula == null)
            {
                return null;
            }
            var text = AtCell(formula, false, cell.Row, cell.Column).TrimStart('=');
            return _worksheet.Workbook.Evaluator().Evaluate(text, new CellReference(_worksheet.Name, cell.Row, cell.Column, false, false));
        }
    }

    public class ValidationCollection : Drawing.ObjectCollection<Validation>
    {
        internal ValidationCollection(Worksheet worksheet)
            : base(() => Read(worksheet))
        {
        }

        private static IEnumerable<Validation> Read(Worksheet worksheet)
        {
            List<IDataValidation> sources;
            try
            {
                sources = worksheet.Npoi.GetDataValidations();
            }
            catch (Exception)
            {
                sources = new List<IDataValidation>();
            }
            return sources.Select(v => new Validation(worksheet, v));
        }
    }
}
