using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Tables;
using Range = Aspose.Cells.Range;

namespace BellaTro.RiskFinder.Analysis.Utility;

/// <summary>
/// Extensions to objects in the Aspose.Cells library.
/// </summary>
[ExcludeFromCodeCoverage]
public static class AsposeExtensions
{
    /// <summary>
    /// Only the top-left cell of the range is read.
    /// </summary>
    public static string GetFormula(this Workbook workbook, CellRange location) =>
        workbook.Worksheets[location.Worksheet].Cells[location.StartRow, location.StartColumn].Formula;

    public static string GetValue(this Workbook workbook, CellRange cell) =>
        workbook.Worksheets[cell.Worksheet].Cells[cell.StartRow, cell.StartColumn].StringValue;

    public static Cell GetCell(this Workbook workbook, CellRange cell) =>
        workbook.Worksheets[cell.Worksheet].Cells[cell.StartRow, cell.StartColumn];

    public static CellRange ToCellRange(this CellArea cellArea, string worksheet) =>
        new CellRange(worksheet, cellArea.StartRow, cellArea.StartColumn, cellArea.EndRow, cellArea.EndColumn);

    public static CellRange GetCellRange(this Shape shape) =>
        new CellRange(shape.Worksheet.Name, shape.UpperLeftRow, shape.UpperLeftColumn, shape.LowerRightRow,
                      shape.LowerRightColumn);

    public static Range Range(this Worksheet sheet, int startRow, int startColumn, int endRow, int endColumn)
    {
        // Both ends are inclusive, so rows 2 to 4 give a rowCount of 3.
        var rowCount = endRow - startRow + 1;
        var columnCount = endColumn - startColumn + 1;
        return sheet.Cells.CreateRange(startRow, startColumn, rowCount, columnCount);
    }

    /// <summary>
    /// Tries an exact name lookup first, then a match against the column name with surrounding
    /// whitespace trimmed. The argument itself is not trimmed.
    /// </summary>
    public static ListColumn? GetColumn(this ListColumnCollection columns, string name) => columns[name] ??
        columns.Find(x => x.Name.Trim().Equals(name));

    /// <summary>
    /// A SheetIndex above zero is read as a one-based sheet position. Any other value returns null.
    /// </summary>
    public static string? GetScope(this Name name, Workbook workbook) =>
        name.SheetIndex > 0 ? workbook.Worksheets[name.SheetIndex - 1].Name : null;

    /// <summary>
    /// Returns the value of a defined name as either a single value when the name refers to a single cell, or a
    /// concatenated string of all values when the name refers to a cell range.
    /// </summary>
    public static string? GetValue(this Name name)
    {
        // Normal name definitions, non-array formula. Formats that coerce to valid Excel ranges are dereferenced.
        const string refersToArea = @"^=('[^'\[\]]{1,31}'|[A-Za-z0-9_]{1,31})!(\$?(?:[A-Z]{1,2}|[A-W][A-Z]{1,2}|X[A-E][A-Z]|XF[A-D])\$?[1-9]{1}[0-9]{0,7}|\$?(?:[A-Z]{1,2}|[A-W][A-Z]{1,2}|X[A-E][A-Z]|XF[A-D])\$?[1-9]{1}[0-9]{0,7}:\$?(?:[A-Z]{1,2}|[A-W][A-Z]{1,2}|X[A-E][A-Z]|XF[A-D])\$?[1-9]{1}[0-9]{0,7})+$";
        // Constants accepted are TRUE, FALSE, a plain number or a double-quoted string.
        const string refersToNonArea = @"^=(TRUE|FALSE|-?\d*\.?\d+|"".*"")$";

        // Only a RefersTo that matches refersToArea is resolved through GetRange. Every other form
        // leaves range null.
        var range = Regex.IsMatch(name.RefersTo, refersToArea, RegexOptions.Compiled) ? name.GetRange() : null;

        return range switch
        {
            // If multiple cells, concatenate the values.
            { RowCount: > 1 } or { ColumnCount: > 1 } =>
                $"{{{string.Join(',', GetValues(range, 10).Select(x => $"\"{x}\""))}}}",

            // If single value, return the value;
            { } => range.GetCellOrNull(0, 0)?.StringValue,

            // For name definitions that do not reference a range, dereference the value directly. Because Aspose.NET
            // does not have an easy way to do so, do some manual string manipulation.
            _ => name.RefersTo.Contains("#REF!")
                     ? "#REF!" // If reference error, return range error
                     : Regex.IsMatch(name.RefersTo, refersToNonArea, RegexOptions.Compiled)
                         ? name.RefersTo.TrimStart('=').Trim('"') // Valid constant value, take value directly from RefersTo
                         : "{...}" // Invalid constant, array formula or other complex formula name
        };
    }

    /// <summary>
    /// Reads in row-major order, and empty cells give null entries. A null limit reads every cell.
    /// </summary>
    public static List<string?> GetValues(this Range range, int? limit = null)
    {
        var values = new List<string?>();

        for (var r = 0; r < range.RowCount; r++)
        {
            for (var c = 0; c < range.ColumnCount; c++)
            {
                // Checked before the next cell is added, so "..." appears only when at least one
                // cell is left over. The list then holds limit + 1 entries.
                if (limit != null && values.Count == limit)
                {
                    values.Add("...");
                    return values;
                }

                values.Add(range.GetCellOrNull(r, c)?.StringValue);
            }
        }

        return values;
    }

    /// <summary>
    /// Returns true if the defined name is built-in – e.g. '_FilterDatabase', '_xlnm.Print_Area'
    /// </summary>
    public static bool IsBuiltInDefinedName(this Name definedName) => !definedName.IsVisible ||
                                                                      definedName.Text.StartsWith("_xlfn.") ||
                                                                      definedName.Text.StartsWith("_xlnm.") ||
                                                                      definedName.Text.StartsWith("wrn.") ||
                                                                      definedName.Text.StartsWith("Slicer_") ||
                                                                      definedName.Text.Equals("Print_Area") ||
                                                                      definedName.Text.Equals("Print_Titles") ||
                                                                      definedName.Text.EndsWith("_FilterDatabase") ||
                                                                      definedName.Text.EndsWith("!Criteria");
}
