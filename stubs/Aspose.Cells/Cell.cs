// Replacement for Aspose.Cells (a commercial library that cannot be had here): one cell of a worksheet, read and
// written through the NPOI cell at that position (which is made only when the cell is written).
using System;
using System.Globalization;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class Cell
    {
        internal Cell(Worksheet worksheet, int row, int column)
        {
            Worksheet = worksheet;
            Row = row;
            Column = column;
        }

        public Worksheet Worksheet { get; }

        public int Row { get; }

        public int Column { get; }

        /// <summary>The A1 address of the cell.</summary>
        public string Name => CellsHelper.CellIndexToName(Row, Column);

        internal ICell Npoi => Worksheet.Npoi.GetRow(Row)?.GetCell(Column);

        internal ICell NpoiOrCreate()
        {
            var row = Worksheet.Npoi.GetRow(Row) ?? Worksheet.Npoi.CreateRow(Row);
            return row.GetCell(Column) ?? row.CreateCell(Column);
        }

        /// <summary>The type of the value: the cell's own, or the cached result of its formula.</summary>
        private static CellType ValueType(ICell cell) =>
            cell == null ? CellType.Blank : cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;

        private static bool IsDate(ICell cell)
        {
            try
            {
                return DateUtil.IsCellDateFormatted(cell);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public CellValueType Type
        {
            get
            {
                var cell = Npoi;
                return ValueType(cell) switch
                {
                    CellType.Blank => CellValueType.IsNull,
                    CellType.Numeric => IsDate(cell) ? CellValueType.IsDateTime : CellValueType.IsNumeric,
                    CellType.String => cell.CellType != CellType.Formula && string.IsNullOrEmpty(cell.StringCellValue)
                        ? CellValueType.IsNull : CellValueType.IsString,
                    CellType.Boolean => CellValueType.IsBool,
                    CellType.Error => CellValueType.IsError,
                    _ => CellValueType.IsUnknown,
                };
            }
        }

        /// <summary>
        /// The value: null when empty; double, DateTime (date-formatted numbers), string, bool, or the error
        /// literal for an error; for a formula its cached result. Writing stores texts as text (never as formulas).
        /// </summary>
        public object Value
        {
            get
            {
                var cell = Npoi;
                switch (Type)
                {
                    case CellValueType.IsNumeric:
                        return cell.NumericCellValue;
                    case CellValueType.IsDateTime:
                        return DateUtil.GetJavaDate(cell.NumericCellValue, Worksheet.Workbook.Settings.Date1904);
                    case CellValueType.IsString:
                        return cell.StringCellValue;
                    case CellValueType.IsBool:
                        return cell.BooleanCellValue;
                    case CellValueType.IsError:
                        return ErrorLiteral(cell);
                    default:
                        return null;
                }
            }
            set
            {
                if (value == null && Npoi == null)
                {
                    return;
                }
                var cell = NpoiOrCreate();
                Worksheet.Version++;
                if (cell.CellType == CellType.Formula)
                {
                    cell.RemoveFormula();
                }
                switch (value)
                {
                    case null:
                        cell.SetBlank();
                        break;
                    case string s:
                        cell.SetCellValue(s);
                        break;
                    case char c:
                        cell.SetCellValue(c.ToString());
                        break;
                    case bool b:
                        cell.SetCellValue(b);
                        break;
                    case DateTime d:
                        cell.SetCellValue(DateUtil.GetExcelDate(d, Worksheet.Workbook.Settings.Date1904));
                        if (!IsDate(cell))
                        {
                            var style = GetStyle();
                            style.Number = 22;
                            style.Custom = null;
                            SetStyle(style);
                        }
                        break;
                    case byte or sbyte or short or ushort or int or uint or long or ulong or float or double or decimal:
                        cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                        break;
                    default:
                        cell.SetCellValue(Convert.ToString(value, CultureInfo.CurrentCulture));
                        break;
                }
            }
        }

        /// <summary>The error literal of an error cell ("#REF!"); newer errors NPOI has no code for are read from the cell XML.</summary>
        private string ErrorLiteral(ICell cell)
        {
            try
            {
                return ErrorText(cell.ErrorCellValue);
            }
            catch (Exception)
            {
                return Worksheet.CTCell(Row, Column)?.v is { Length: > 0 } v && v.StartsWith('#') ? v : "#UNKNOWN!";
            }
        }

        internal static string ErrorText(byte code)
        {
            try
            {
                return FormulaError.ForInt(code).String;
            }
            catch (Exception)
            {
                return "#UNKNOWN!";
            }
        }

        /// <summary>The text as Excel displays it (number format applied; error literal for errors).</summary>
        public string StringValue
        {
            get
            {
                var cell = Npoi;
                switch (Type)
                {
                    case CellValueType.IsNumeric:
                    case CellValueType.IsDateTime:
                        var style = cell.CellStyle;
                        if (style.DataFormat == 0)
                        {
                            return General(cell.NumericCellValue);
                        }
                        try
                        {
                            return Formatter.FormatRawCellContents(cell.NumericCellValue, style.DataFormat, style.GetDataFormatString() ?? "General",
                                Worksheet.Workbook.Settings.Date1904);
                        }
                        catch (Exception)
                        {
                            return cell.NumericCellValue.ToString(CultureInfo.CurrentCulture);
                        }
                    case CellValueType.IsString:
                        return cell.StringCellValue;
                    case CellValueType.IsBool:
                        return cell.BooleanCellValue ? "TRUE" : "FALSE";
                    case CellValueType.IsError:
                        return ErrorLiteral(cell);
                    default:
                        return "";
                }
            }
        }

        /// <summary>A number in the General format: up to 15 significant digits, scientific from 1E+15 on.</summary>
        private static string General(double value)
        {
            if (value != 0 && Math.Abs(value) >= 1e15)
            {
                return value.ToString("0.#####E+00", CultureInfo.CurrentCulture);
            }
            return value.ToString("G15", CultureInfo.CurrentCulture);
        }

        [ThreadStatic]
        private static DataFormatter _formatter;

        private static DataFormatter Formatter => _formatter ??= new DataFormatter(CultureInfo.CurrentCulture);

        public double DoubleValue => Value switch
        {
            double d => d,
            DateTime d => DateUtil.GetExcelDate(d, Worksheet.Workbook.Settings.Date1904),
            bool b => b ? 1 : 0,
            string s when double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out var d) => d,
            _ => 0,
        };

        public int IntValue => (int)DoubleValue;

        public bool IsNumericValue => Type is CellValueType.IsNumeric or CellValueType.IsDateTime;

        public bool IsErrorValue => Type == CellValueType.IsError;

        public bool IsFormula => Npoi?.CellType == CellType.Formula;

        /// <summary>The A1 formula with its leading '='; null when the cell has no formula.</summary>
        public string Formula
        {
            get
            {
                var cell = Npoi;
                if (cell?.CellType != CellType.Formula)
                {
                    return null;
                }
                try
                {
                    return "=" + Worksheet.Workbook.WithExternalBookNames(cell.CellFormula);
                }
                catch (Exception)
                {
                    return Worksheet.CTCell(Row, Column)?.f?.Value is { } raw ? "=" + Worksheet.Workbook.WithExternalBookNames(raw) : null;
                }
            }
        }

        /// <summary>The formula in relative R1C1 notation (equal for copies of one formula).</summary>
        public string R1C1Formula
        {
            get
            {
                if (Formula is not { } f)
                {
                    return null;
                }
                // The cells of an array formula share the formula of its top-left cell.
                var anchor = IsArrayFormula ? Npoi.ArrayFormulaRange : null;
                return FormulaR1C1.ToR1C1(f, anchor?.FirstRow ?? Row, anchor?.FirstColumn ?? Column);
            }
        }

        public bool IsArrayFormula => Npoi is { CellType: CellType.Formula } c && c.IsPartOfArrayFormulaGroup;

        /// <summary>True for the top-left cell of an array formula.</summary>
        public bool IsArrayHeader => IsArrayFormula && Npoi.ArrayFormulaRange is { } r && r.FirstRow == Row && r.FirstColumn == Column;

        /// <summary>True for a dynamic-array (spilling) formula: its cell carries cell metadata (xlsx).</summary>
        public bool IsDynamicArrayFormula
        {
            get
            {
                if (!IsArrayFormula || Npoi.ArrayFormulaRange is not { } r)
                {
                    return false;
                }
                return Worksheet.CTCell(r.FirstRow, r.FirstColumn)?.cm > 0;
            }
        }

        /// <summary>The picture placed in the cell (xlsx rich value), or null.</summary>
        public byte[] EmbeddedImage => Worksheet.CTCell(Row, Column) is { vm: > 0 } c ? EmbeddedImages.Get(Worksheet.Workbook, c.vm) : null;

        public bool IsMerged => MergedRegion() != null;

        private CellRangeAddress MergedRegion() =>
            Worksheet.Npoi.MergedRegions.FirstOrDefault(r => r.IsInRange(Row, Column));

        /// <summary>The range of the merged area holding this cell, or null.</summary>
        public Range GetMergedRange() => MergedRegion() is { } r
            ? new Range(Worksheet, r.FirstRow, r.FirstColumn, r.LastRow - r.FirstRow + 1, r.LastColumn - r.FirstColumn + 1)
            : null;

        /// <summary>True when the cell has a style of its own (not the default one).</summary>
        public bool IsStyleSet => Npoi is { } c && c.CellStyle.Index != DefaultStyleIndex;

        /// <summary>The style index of unformatted cells: 0 in xlsx, 15 (the default cell XF) in .xls.</summary>
        private short DefaultStyleIndex => Worksheet.Workbook.Npoi is NPOI.HSSF.UserModel.HSSFWorkbook ? (short)15 : (short)0;

        /// <summary>Index of the cell's style in the workbook's style pool (0 = default).</summary>
        public int SharedStyleIndex => Npoi?.CellStyle.Index ?? 0;

        /// <summary>A detached copy of the cell's style.</summary>
        public Style GetStyle()
        {
            var cell = Npoi;
            var style = cell?.CellStyle ?? Worksheet.Npoi.GetColumnStyle(Column) ?? Worksheet.Workbook.Npoi.GetCellStyleAt(0);
            return StyleConverter.Read(Worksheet.Workbook, style);
        }

        public void SetStyle(Style style)
        {
            NpoiOrCreate().CellStyle = StyleConverter.Write(Worksheet.Workbook, style);
        }

        /// <summary>A run of characters of the cell's text, whose font is written with the workbook.</summary>
        public FontSetting Characters(int startIndex, int length)
        {
            var setting = new FontSetting(this, startIndex, length);
            RichTextRuns.For(this).Add(setting);
            return setting;
        }

        /// <summary>The table (list object) that holds this cell, or null.</summary>
        public Tables.ListObject GetTable() => Worksheet.ListObjects.FirstOrDefault(t =>
            Row >= t.StartRow && Row <= t.EndRow && Column >= t.StartColumn && Column <= t.EndColumn);

        /// <summary>The validation rule of this cell (one object per rule), or null.</summary>
        public Validation GetValidation() => Worksheet.Validations.FirstOrDefault(v => v.Areas.Any(a => a.Contains(Row, Column)));

        /// <summary>True when the cell's value satisfies its validation rule (or it has none).</summary>
        public bool GetValidationValue() => GetValidation() is not { } v || v.IsValid(this);

        /// <summary>The evaluated conditional formats of this cell, or null when none applies.</summary>
        public ConditionalFormattingResult GetConditionalFormattingResult() => ConditionalFormattingResult.For(this);
    }
}
