/*
 * Collects every data validation rule on every worksheet into a lookup keyed by sheet name. Each
 * rule becomes a DataValidationRule with its ranges, cell count, type, a readable condition,
 * formulas and evaluated bounds. GenerateDataValidationRule gathers these through the helpers;
 * GetText is shared for formatting dates and times, and GetFormulaValue evaluates formula bounds
 * against the rule's own sheet. Unknown validation or operator types throw, and GetObjects tags
 * any exception with the sheet and ranges before rethrowing.
 */
using Aspose.Cells;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;
using Worksheet = Aspose.Cells.Worksheet;

namespace BellaTro.Explore.Engine.Objects;

public class DataValidationRuleGenerator
{
    private readonly Workbook _workbook;

    public DataValidationRuleGenerator(Workbook i) { _workbook = i; }

    #region Public Methods

    public MultiLookup<string, DataValidationRule> GetObjects()
    {
        var result = new MultiLookup<string, DataValidationRule>();

        foreach (var sheet in _workbook.Worksheets)
        foreach (var item in sheet.Validations)
            try { result.Add(sheet.Name, GenerateDataValidationRule(item, sheet)); }
            catch (Exception ex)
            {
                // The message joins the addresses of all areas of the failing rule after the sheet
                // name and '!', and the bare throw keeps the original exception and its stack.
                ex.Data["ErrorMessage"] =
                    $"Error at data validation rule {sheet.Name}!{string.Join(", ", item.Areas.Select(CellUtility.GetCellAddress))}";
                throw;
            }

        return result;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Formulas and values are computed first through out parameters, then everything is assembled
    /// in one initializer. The list-rule description and formula extraction index Areas[0], which
    /// throws when a rule has no areas. CellCount sums the inclusive row and column spans of each
    /// area: rows 0 to 3 and columns 0 to 2 give 4 × 3 = 12 cells.
    /// </summary>
    private DataValidationRule GenerateDataValidationRule(Validation i, Worksheet p)
    {
        // Get values
        GetDataValidationFormula(i, out var formula1, out var formula2);
        GetDataValidationValue(i, p, out var value1, out var value2);

        return new DataValidationRule
               {
                   Worksheet =
                       p.Name                                                                   ,
                   CellRanges = string.Join(", ", i.Areas.Select(CellUtility.GetCellAddress)),
                   CellCount = i.Areas.Sum(x => ((1 + x.EndRow - x.StartRow) *
                                                 (1 + x.EndColumn - x.StartColumn))),
                   Type            = GetDataValidationType(i),
                   Description     = GetDataValidationDescription(i),
                   Formula1        = formula1,
                   Formula2        = formula2,
                   Value1          = value1,
                   Value2          = value2,
                   IgnoreBlankCells = i.IgnoreBlank,
                   InputMessage    = i.InputMessage,
                   ErrorMessage    = i.ErrorMessage,
               };
    }

    /// <summary>
    /// One-to-one mapping onto the model enum; any other value throws and aborts the whole
    /// GetObjects call.
    /// </summary>
    private static DataValidationType GetDataValidationType(Validation i)
    {
        return i.Type switch
               {
                   ValidationType.AnyValue    => DataValidationType.AnyValue,
                   ValidationType.WholeNumber => DataValidationType.WholeNumber,
                   ValidationType.Decimal     => DataValidationType.Decimal,
                   ValidationType.List        => DataValidationType.List,
                   ValidationType.Date        => DataValidationType.Date,
                   ValidationType.Time        => DataValidationType.Time,
                   ValidationType.TextLength  => DataValidationType.TextLength,
                   ValidationType.Custom      => DataValidationType.Custom,
                   _ => throw new ArgumentOutOfRangeException(nameof(i.Type), i.Type,
                                                              "Unknown data validation type"),
               };
    }

    private static string? GetDataValidationDescription(Validation i)
    {
        switch (i.Type)
        {
            case ValidationType.AnyValue:
                return null;

            case ValidationType.WholeNumber:
            case ValidationType.Decimal:
            case ValidationType.Date:
            case ValidationType.Time:
            case ValidationType.TextLength:
                // Comparison types describe the operator with their bounds formatted by GetText,
                // so a WholeNumber rule Between 1 and 10 gives "Between 1 and 10".
                // OperatorType.None yields an empty string, and an unlisted operator throws.
                return i.Operator switch
                       {
                           OperatorType.Between            => $"Between {GetText(i.Value1, i.Type)} and {GetText(i.Value2, i.Type)}",
                           OperatorType.Equal              => $"Equal to {GetText(i.Value1, i.Type)}",
                           OperatorType.GreaterThan        => $"Greater than {GetText(i.Value1, i.Type)}",
                           OperatorType.GreaterOrEqual     => $"Greater than or equal to {GetText(i.Value1, i.Type)}",
                           OperatorType.LessThan           => $"Less than {GetText(i.Value1, i.Type)}",
                           OperatorType.LessOrEqual        => $"Less than or equal to {GetText(i.Value1, i.Type)}",
                           OperatorType.None               => "",
                           OperatorType.NotBetween         => $"Not between {GetText(i.Value1, i.Type)} and {GetText(i.Value2, i.Type)}",
                           OperatorType.NotEqual           => $"Not equal to {GetText(i.Value1, i.Type)}",
                           _                               => throw new ArgumentOutOfRangeException()
                       };

            case ValidationType.List:
                // Anchor entire columns/rows to top-left cell of first validation area
                return i.GetFormula1(false, false, i.Areas[0].StartRow, i.Areas[0].StartColumn);

            case ValidationType.Custom:
                // Custom rules describe themselves with the raw Formula1 text.
                return i.Formula1;

            default:
                throw new ArgumentOutOfRangeException(nameof(i.Type), i.Type,
                                                      "Unknown data validation type");
        }
    }

    /// <summary>
    /// Dates and times use the current culture's short date ("d") and long time ("T") patterns. A
    /// double is first converted as a serial date, with false selecting the 1900 date system. Every
    /// other value, including numbers for other types, goes through ToString.
    /// </summary>
    private static string GetText(object i, ValidationType p)
    {
        switch (p)
        {
            case ValidationType.Date when i is DateTime date: return date.ToString("d");
            case ValidationType.Date when i is double d:      return CellsHelper.GetDateTimeFromDouble(d, false).ToString("d");
            case ValidationType.Time when i is DateTime date: return date.ToString("T");
            case ValidationType.Time when i is double d:      return CellsHelper.GetDateTimeFromDouble(d, false).ToString("T");
            default:                                          return i.ToString()!;
        }
    }

    /// <summary>
    /// A formula is kept only when it starts with '=' and is not just '=' followed by the value's
    /// text. For example, Formula1 "=10" with Value1 10 is dropped, while "=$A$1" is kept;
    /// otherwise both outputs stay null.
    /// </summary>
    private static void GetDataValidationFormula(Validation i, out string? formula1, out string? formula2)
    {
        formula1 = null;
        formula2 = null;

        // Ignore external references, hardcoded literal strings and literal number
        if ((i.Formula1?.StartsWith('=') ?? false) & i.Formula1 != $"={i.Value1}")
            // Anchor entire columns/rows to top-left cell of first validation area
            formula1 = i.GetFormula1(false, false, i.Areas[0].StartRow, i.Areas[0].StartColumn);

        // Ignore external references, hardcoded literal strings and literal number
        if ((i.Formula2?.StartsWith('=') ?? false) && i.Formula2 != $"={i.Value2}")
            // Anchor entire columns/rows to top-left cell of first validation area
            formula2 = i.GetFormula2(false, false, i.Areas[0].StartRow, i.Areas[0].StartColumn);
    }

    /// <summary>
    /// Fills the evaluated bounds by type. List rules pass Value1 through unchanged, comparison
    /// types evaluate formula strings or format literals, custom rules keep only an evaluated
    /// formula, and any-value or unlisted types leave both null.
    /// </summary>
    private void GetDataValidationValue(Validation i, Worksheet p, out object? value1, out object? value2)
    {
        value1 = null;
        value2 = null;

        switch (i.Type)
        {
            case ValidationType.AnyValue:
                return;
            case ValidationType.List:
                value1 = i.Value1;
                value2 = null;
                break;

            case ValidationType.WholeNumber:
            case ValidationType.Decimal:
            case ValidationType.Date:
            case ValidationType.Time:
            case ValidationType.TextLength:
                // value1
                if (i.Value1 != null)
                    // Calculate value of formula
                    value1 = (i.Value1 is string s && s.StartsWith('=') ? GetFormulaValue(s, p, i.Type) :
                                  // Get actual value
                                  GetText(i.Value1, i.Type));
                // value2
                if (i.Value2 != null)
                    // Calculate value of formula
                    value2 = (i.Value2 is string s && s.StartsWith('=') ? GetFormulaValue(s, p, i.Type) :
                                  // Get actual value
                                  GetText(i.Value2, i.Type));
                break;
            case ValidationType.Custom:
                // Calculate value of formula
                value1 = (i.Value1 is string c && c.StartsWith('=')) ? GetFormulaValue(c, p, i.Type) : null;
                value2 = null;
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Evaluates the formula in the context of the rule's sheet. If the result is a referred area,
    /// only its top-left value is used, and a null result stays null instead of being formatted.
    /// </summary>
    private static string? GetFormulaValue(string i, Worksheet p, ValidationType x)
    {
        var value = p.CalculateFormula(i);
        if (value is ReferredArea area) value = area.GetValue(0, 0);
        if (value == null) return null;
        return GetText(value, x);
    }

    #endregion
}
