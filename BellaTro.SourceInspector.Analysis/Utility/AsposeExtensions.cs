/*
 * Bridges Aspose.Cells objects and the analysis's CellRange type. It converts areas, tables,
 * shapes and pivot table ranges to CellRange, reads a range's formula or values back from the
 * workbook, and describes defined names. Multi-cell values are rendered as a brace list of quoted
 * strings, capped by GetValues, which appends "..." once the limit is reached.
 */
using System.Text.RegularExpressions;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;
using Aspose.Cells.Tables;
using Range = Aspose.Cells.Range;

namespace BellaTro.SourceInspector.Analysis.Utility;

public static class AsposeExtensions
{
    public static string? GetFormula(this Workbook workbook, CellRange location)
    {
        // Only the top-left cell of the range is read.
        return workbook.Worksheets[location.Worksheet].Cells[location.StartRow, location.StartColumn].Formula;
    }

    public static string GetValue(this Workbook workbook, CellRange location)
    {
        if (location.CellCount > 1)
        {
            var valueRange = Range(workbook.Worksheets[location.Worksheet], location.StartRow, location.StartColumn, location.EndRow, location.EndColumn);
            // Capped at three values: a 2x2 range holding a, b, c, d gives {"a","b","c","..."}.
            return "{" + string.Join(',', valueRange.GetValues(3).Select(x => $"\"{x}\"")) + "}";
        }

        return workbook.Worksheets[location.Worksheet].Cells[location.StartRow, location.StartColumn].StringValue;
    }

    public static Cell? GetCell(this Workbook workbook, CellRange cell)
    {
        return workbook.Worksheets[cell.Worksheet].Cells[cell.StartRow, cell.StartColumn];
    }

    public static CellRange ToCellRange(this CellArea cellArea, string worksheet)
    {
        return new CellRange(worksheet, cellArea.StartRow, cellArea.StartColumn, cellArea.EndRow, cellArea.EndColumn);
    }

    public static CellRange ToCellRange(this ListObject table, string worksheet)
    {
        return new CellRange(worksheet, table.StartRow, table.StartColumn, table.EndRow, table.EndColumn);
    }

    public static CellRange GetCellRange(this Shape shape)
    {
        return new CellRange(shape.Worksheet.Name, shape.UpperLeftRow, shape.UpperLeftColumn, shape.LowerRightRow, shape.LowerRightColumn);
    }

    public static Range Range(this Worksheet sheet, int startRow, int startColumn, int endRow, int endColumn)
    {
        // Bounds are inclusive, so rows 2 to 4 give a height of 3.
        int rows = endRow - startRow + 1;
        int columns = endColumn - startColumn + 1;

        return sheet.Cells.CreateRange(startRow, startColumn, rows, columns);
    }

    public static ListColumn? GetColumn(this ListColumnCollection columns, string name)
    {
        // Falls back to matching each column name after trimming it, for names stored with
        // surrounding spaces.
        return columns[name] ?? columns.Find(x => x.Name.Trim().Equals(name));
    }

    public static string? GetScope(this Name name, Workbook workbook)
    {
        // A SheetIndex of zero or less means workbook scope. Otherwise the index is one-based, so
        // index 2 reads Worksheets[1].
        return name.SheetIndex <= 0 ? null : workbook.Worksheets[name.SheetIndex - 1].Name;
    }

    public static string GetValue(this Name name)
    {
        // Only a RefersTo that is a single sheet-qualified cell or area reference is resolved to a
        // range; anything else leaves range null.
        var range = Regex.IsMatch(name.RefersTo, @"^=('[^'\[\]]{1,31}'|[A-Za-z0-9_]{1,31})!(\$?(?:[A-Z]{1,2}|[A-W][A-Z]{1,2}|X[A-E][A-Z]|XF[A-D])\$?[1-9]{1}[0-9]{0,7}|\$?(?:[A-Z]{1,2}|[A-W][A-Z]{1,2}|X[A-E][A-Z]|XF[A-D])\$?[1-9]{1}[0-9]{0,7}:\$?(?:[A-Z]{1,2}|[A-W][A-Z]{1,2}|X[A-E][A-Z]|XF[A-D])\$?[1-9]{1}[0-9]{0,7})+$", RegexOptions.Compiled) ?
            name.GetRange() : null;
        // With a null range the product is null and the comparison is false, so control falls
        // through.
        if (range?.RowCount * range?.ColumnCount > 1)
            return "{" + string.Join(',', range.GetValues(10).Select(x => $"\"{x}\"")) + "}";
        if (range != null)
            return range.GetCellOrNull(0, 0)?.StringValue;
        // Broken references give "#REF!". A boolean, number or quoted-string literal is returned
        // without '=' and quotes, so ="abc" gives abc. Any other expression gives "{...}".
        return name.RefersTo.Contains("#REF!") ? "#REF!" : Regex.IsMatch(name.RefersTo, "^=(TRUE|FALSE|-?\\d*\\.?\\d+|\".*\")$", RegexOptions.Compiled) ? name.RefersTo.TrimStart('=').Trim('"') : "{...}";
    }

    public static List<string?> GetValues(this Range range, int? limit = null)
    {
        var result = new List<string?>();
        for (int rowOffset = 0; rowOffset < range.RowCount; rowOffset++)
        {
            for (int columnOffset = 0; columnOffset < range.ColumnCount; columnOffset++)
            {
                // Checked before each add, so with limit 3 the list holds three values then "...",
                // four entries in all.
                if (limit != null && result.Count == limit)
                {
                    result.Add("...");
                    return result;
                }

                result.Add(range.GetCellOrNull(rowOffset, columnOffset)?.StringValue);
            }
        }

        return result;
    }

    public static bool IsBuiltInDefinedName(this Name definedName)
    {
        // Hidden names, and names with these reserved prefixes, suffixes or exact texts, count as
        // built-in.
        return !definedName.IsVisible ||
               definedName.Text.StartsWith("_xlfn.") ||
               definedName.Text.StartsWith("_xlnm.") ||
               definedName.Text.StartsWith("wrn.") ||
               definedName.Text.StartsWith("Slicer_") ||
               definedName.Text.Equals("Print_Area") ||
               definedName.Text.Equals("Print_Titles") ||
               definedName.Text.EndsWith("_FilterDatabase") ||
               definedName.Text.EndsWith("!Criteria");
    }

    public static IEnumerable<(string Name, CellRange CellRange)> GetPivotTables(this Workbook workbook, CellRange cellRange)
    {
        foreach (PivotTable pivotTable in workbook.Worksheets[cellRange.Worksheet].PivotTables)
        {
            var pivotRange = pivotTable.TableRange1.ToCellRange(cellRange.Worksheet);
            // Only pivot tables whose TableRange1 overlaps the given range on that sheet are
            // yielded, lazily.
            if (pivotRange.Overlaps(cellRange))
                yield return (pivotTable.Name, pivotRange);
        }
    }
}
