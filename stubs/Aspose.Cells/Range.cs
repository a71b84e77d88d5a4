// Replacement for Aspose.Cells (a commercial library that cannot be had here): a rectangular range of cells of
// one worksheet, with A1 address parsing.
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Aspose.Cells
{
    public class Range
    {
        internal Range(Worksheet worksheet, int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            Worksheet = worksheet;
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public Worksheet Worksheet { get; }

        public int FirstRow { get; }

        public int FirstColumn { get; }

        public int RowCount { get; }

        public int ColumnCount { get; }

        /// <summary>The defined name (or table name) the range was found by, else null.</summary>
        public string Name { get; set; }

        /// <summary>The A1 address without sheet ("B2:F12", or "B2" for one cell).</summary>
        public string Address
        {
            get
            {
                var first = CellsHelper.CellIndexToName(FirstRow, FirstColumn);
                return RowCount == 1 && ColumnCount == 1
                    ? first
                    : first + ":" + CellsHelper.CellIndexToName(FirstRow + RowCount - 1, FirstColumn + ColumnCount - 1);
            }
        }

        /// <summary>The absolute, sheet-qualified reference with '=' ("=Sheet1!$B$2:$F$12").</summary>
        public string RefersTo
        {
            get
            {
                var first = Absolute(FirstRow, FirstColumn);
                var text = RowCount == 1 && ColumnCount == 1
                    ? first
                    : first + ":" + Absolute(FirstRow + RowCount - 1, FirstColumn + ColumnCount - 1);
                return "=" + AreaParser.QuoteSheetName(Worksheet.Name) + "!" + text;
            }
        }

        private static string Absolute(int row, int column) =>
            "$" + CellsHelper.ColumnIndexToName(column) + "$" + CellsHelper.RowIndexToName(row);

        /// <summary>The cell at an offset from the range's first cell.</summary>
        public Cell this[int rowOffset, int columnOffset] => Worksheet.Cells[FirstRow + rowOffset, FirstColumn + columnOffset];

        /// <summary>The cell at an offset from the first cell, or null when that cell does not exist.</summary>
        public Cell GetCellOrNull(int rowOffset, int columnOffset)
        {
            var cell = this[rowOffset, columnOffset];
            return cell.Npoi == null ? null : cell;
        }

        public void SetStyle(Style style)
        {
            var npoiStyle = StyleConverter.Write(Worksheet.Workbook, style);
            ForEachCell(c => c.NpoiOrCreate().CellStyle = npoiStyle);
        }

        /// <summary>Applies the attributes of the style that the flag selects, keeping each cell's other formatting.</summary>
        public void ApplyStyle(Style style, StyleFlag flag)
        {
            ForEachCell(c =>
            {
                var current = c.GetStyle();
                if (flag.FontBold)
                {
                    current.Font.IsBold = style.Font.IsBold;
                }
                if (flag.FontColor)
                {
                    current.Font.Color = style.Font.Color;
                }
                if (flag.HorizontalAlignment)
                {
                    current.HorizontalAlignment = style.HorizontalAlignment;
                }
                c.SetStyle(current);
            });
        }

        /// <summary>Draws a border of the given line style and colour around the range.</summary>
        public void SetOutlineBorders(CellBorderType borderStyle, Color borderColor)
        {
            ForEachCell(c =>
            {
                var style = c.GetStyle();
                var changed = false;
                void Set(BorderType type)
                {
                    style.Borders[type].LineStyle = borderStyle;
                    style.Borders[type].Color = borderColor;
                    changed = true;
                }
                if (c.Row == FirstRow) Set(BorderType.TopBorder);
                if (c.Row == FirstRow + RowCount - 1) Set(BorderType.BottomBorder);
                if (c.Column == FirstColumn) Set(BorderType.LeftBorder);
                if (c.Column == FirstColumn + ColumnCount - 1) Set(BorderType.RightBorder);
                if (changed)
                {
                    c.SetStyle(style);
                }
            });
        }

        private void ForEachCell(Action<Cell> action)
        {
            for (var r = 0; r < RowCount; r++)
            {
                for (var c = 0; c < ColumnCount; c++)
                {
                    action(this[r, c]);
                }
            }
        }
    }

    /// <summary>Parsing of A1 areas and references.</summary>
    internal static class AreaParser
    {
        private const int MaxRow = 1048575;
        private const int MaxColumn = 16383;

        private static readonly Regex Part = new(@"^\$?(?<col>[A-Za-z]{1,3})?\$?(?<row>\d+)?$", RegexOptions.Compiled);

        /// <summary>A reference to one area, sheet-qualified ("Sheet1!$A$1:$B$2", "'My sheet'!A1") or not.</summary>
        private static readonly Regex Reference = new(
            @"^(?:(?:'(?<qs>(?:[^']|'')+)'|(?<s>[^'!\[\]:]+))!)?(?<area>\$?[A-Za-z]{0,3}\$?\d*(?::\$?[A-Za-z]{0,3}\$?\d*)?)$", RegexOptions.Compiled);

        /// <summary>"A1", "A1:C5", "$A$1:$C$5", "A:C" (whole columns), "1:3" (whole rows).</summary>
        internal static CellArea Parse(string address)
        {
            var parts = address.Trim().Split(':');
            var (r1, c1) = ParsePart(parts[0]);
            var (r2, c2) = parts.Length > 1 ? ParsePart(parts[1]) : (r1, c1);
            var startRow = r1 ?? 0;
            var endRow = r2 ?? MaxRow;
            var startColumn = c1 ?? 0;
            var endColumn = c2 ?? MaxColumn;
            return CellArea.CreateCellArea(Math.Min(startRow, endRow), Math.Min(startColumn, endColumn),
                Math.Max(startRow, endRow), Math.Max(startColumn, endColumn));
        }

        private static (int? row, int? column) ParsePart(string text)
        {
            var m = Part.Match(text.Trim());
            if (!m.Success || (!m.Groups["col"].Success && !m.Groups["row"].Success))
            {
                throw new CellsException(ExceptionType.InvalidData, $"Invalid cell reference: {text}");
            }
            int? column = m.Groups["col"].Success ? CellsHelper.ColumnNameToIndex(m.Groups["col"].Value) : null;
            int? row = m.Groups["row"].Success ? CellsHelper.RowNameToIndex(m.Groups["row"].Value) : null;
            return (row, column);
        }

        /// <summary>A sheet name as a formula writes it (quoted when needed).</summary>
        internal static string QuoteSheetName(string name) =>
            Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_.]*$") && !Regex.IsMatch(name, @"^[A-Za-z]{1,3}\d+$")
                ? name
                : "'" + name.Replace("'", "''") + "'";

        /// <summary>Whether the text is a place in a workbook named with its sheet, such as "'Details'!A2:J40".</summary>
        internal static bool IsSheetQualified(string text)
        {
            var m = Reference.Match(text);
            return m.Success && m.Groups["area"].Value.Length > 0 && (m.Groups["qs"].Success || m.Groups["s"].Success);
        }

        /// <summary>
        /// Resolves a reference text such as "=Sheet1!$A$1:$B$2" or "='My sheet'!A1" to a range of this workbook;
        /// null when it is not a plain reference to one area of an existing sheet.
        /// </summary>
        internal static Range Resolve(Workbook workbook, string reference, Worksheet defaultSheet)
        {
            if (string.IsNullOrWhiteSpace(reference))
            {
                return null;
            }
            var text = reference.Trim().TrimStart('=').Trim();
            var m = Reference.Match(text);
            if (!m.Success || m.Groups["area"].Value.Length == 0)
            {
                return null;
            }
            var sheet = m.Groups["qs"].Success ? workbook.Worksheets[m.Groups["qs"].Value.Replace("''", "'")]
                : m.Groups["s"].Success ? workbook.Worksheets[m.Groups["s"].Value]
                : defaultSheet;
            if (sheet == null)
            {
                return null;
            }
            CellArea area;
            try
            {
                area = Parse(m.Groups["area"].Value);
            }
            catch (CellsException)
            {
                return null;
            }
            return new Range(sheet, area.StartRow, area.StartColumn, area.EndRow - area.StartRow + 1, area.EndColumn - area.StartColumn + 1);
        }
    }
}
