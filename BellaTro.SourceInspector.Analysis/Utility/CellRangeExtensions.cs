/*
 * Geometry helpers for CellRange with inclusive bounds: copying with overrides, bounding and
 * intersecting boxes, subtraction via CellRangeCollection, adjacency and overlap tests, and
 * in-place expansion.
 */
using Aspose.Cells;

namespace BellaTro.SourceInspector.Analysis.Utility;

/// <summary>
/// Some extra utility methods for sets of cells.
/// </summary>
public static class CellRangeExtensions {
    /// <summary>
    /// Copies a cell range.
    /// </summary>
    public static CellRange Copy(this CellRange cellRange, int? startRow = null, int? startColumn = null, int? endRow = null, int? endColumn = null) {
        // Each null argument keeps the source's bound.
        return new CellRange(cellRange.Worksheet, startRow ?? cellRange.StartRow, startColumn ?? cellRange.StartColumn, endRow ?? cellRange.EndRow, endColumn ?? cellRange.EndColumn);
    }

    public static CellRange Bounding(this CellRange a, CellRange b) {
        // The result takes a's worksheet; b's worksheet is not checked.
        return new CellRange(a.Worksheet, Math.Min(a.StartRow, b.StartRow), Math.Min(a.StartColumn, b.StartColumn), Math.Max(a.EndRow, b.EndRow), Math.Max(a.EndColumn, b.EndColumn));
    }

    public static CellRange Intersect(this CellRange a, CellRange b) {
        // Without overlap the start passes the end: rows 0-2 and 5-6 give StartRow 5 and EndRow 2,
        // so test Overlaps first.
        return new CellRange(a.Worksheet, Math.Max(a.StartRow, b.StartRow), Math.Max(a.StartColumn, b.StartColumn), Math.Min(a.EndRow, b.EndRow), Math.Min(a.EndColumn, b.EndColumn));
    }

    public static IEnumerable<CellRange> Except(this CellRange a, CellRange b) {
        var cellRanges = new CellRangeCollection { a };
        cellRanges.Remove(b);
        return cellRanges;
    }

    public static bool Extends(this CellRange a, CellRange b) {
        // True when b sits directly above or below a with the same columns, for example a in rows
        // 0-2 and b in rows 3-5, both over columns 0-1.
        if (((b.StartRow == a.EndRow + 1) || (b.EndRow == a.StartRow - 1)) && (b.StartColumn == a.StartColumn) && (b.ColumnCount == a.ColumnCount))
            return true;
        return ((b.StartColumn == a.EndColumn + 1) || (b.EndColumn == a.StartColumn - 1)) && (b.StartRow == a.StartRow) && (b.RowCount == a.RowCount);
    }

    public static bool Overlaps(this CellRange a, CellRange b) {
        // Bounds are inclusive, so ranges sharing one edge cell overlap; ranges on different
        // sheets never do.
        return (a.Worksheet == b.Worksheet) && ((b.StartColumn <= a.EndColumn) && (b.EndColumn >= a.StartColumn) && (b.StartRow <= a.EndRow) && (b.EndRow >= a.StartRow));
    }

    public static bool Contains(this CellRange a, CellRange b) {
        return (a.Worksheet == b.Worksheet) && (b.StartColumn >= a.StartColumn) && (b.EndColumn <= a.EndColumn) && (b.StartRow >= a.StartRow) && (b.EndRow <= a.EndRow);
    }

    public static void Expand(this CellRange a, CellRange b) {
        // Unlike Bounding, this changes a in place and ignores b's worksheet.
        a.StartRow = Math.Min(a.StartRow, b.StartRow);
        a.StartColumn = Math.Min(a.StartColumn, b.StartColumn);
        a.EndRow = Math.Max(a.EndRow, b.EndRow);
        a.EndColumn = Math.Max(a.EndColumn, b.EndColumn);
    }
}
