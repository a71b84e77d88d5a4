namespace BellaTro.RiskFinder.Analysis.Utility;

/// <summary>
/// Extensions to the <c>CellRange</c> class.
/// </summary>
public static class CellRangeExtensions
{
    /// <summary>
    /// Returns a range consisting of the single row at the specified zero-based index in the range.
    /// </summary>
    public static CellRange GetRow(this CellRange cellRange, int index)
    {
        // The index is relative to StartRow: a range starting at row 10 with index 2 yields row
        // 12.
        if (index < 0 || index >= cellRange.RowCount)
        {
            throw new ArgumentException("Row index of range.");
        }

        // The copy keeps the worksheet and columns of the source.
        return cellRange.Copy(startRow: cellRange.StartRow + index, endRow: cellRange.StartRow + index);
    }

    /// <summary>
    /// Returns a range consisting of the single column at the specified zero-based index in the range.
    /// </summary>
    public static CellRange GetColumn(this CellRange cellRange, int index)
    {
        if (index < 0 || index >= cellRange.ColumnCount)
        {
            throw new ArgumentException("Column index of range.");
        }

        return cellRange.Copy(startColumn: cellRange.StartColumn + index,
                              endColumn: cellRange.StartColumn + index);
    }

    /// <summary>
    /// Returns true if this range consists of a single row with additional columns.
    /// </summary>
    public static bool IsHorizontalRange(this CellRange cellRange) =>
        cellRange.RowCount == 1 && cellRange.ColumnCount > 1;

    /// <summary>
    /// Returns true if this range consists of a single column with additional rows.
    /// </summary>
    public static bool IsVerticalRange(this CellRange cellRange) =>
        cellRange.ColumnCount == 1 && cellRange.RowCount > 1;

    /// <summary>
    /// Returns true if this range consists of multiple rows and columns.
    /// </summary>
    public static bool IsUniformRange(this CellRange cellRange) => cellRange.RowCount > 1 && cellRange.ColumnCount > 1;

    /// <summary>
    /// Returns true if this range is in the leading position of the container. If the container is uniform – such as in
    /// cases including <c>VLOOKUP</c>, <c>HLOOKUP</c> and <c>MATCH</c> – both the first column (relative to the
    /// orientation of the lookup) and/or the first row are considered leading.
    /// </summary>
    public static bool IsLeading(this CellRange cellRange, CellRange container)
    {
        // Only the start edges are compared. Whether cellRange lies inside container is not
        // checked.
        var columnMatch = cellRange.StartColumn == container.StartColumn;
        var rowMatch = cellRange.StartRow == container.StartRow;

        // A horizontal container leads at its first column.
        if (IsHorizontalRange(container))
        {
            return columnMatch;
        }

        // A vertical container leads at its first row. Any other shape falls through to the final
        // rule: a square accepts either edge, a taller-than-wide container tests the row, and a
        // wider one tests the column. For example, 5 rows by 3 columns tests the start row. A
        // single-cell container counts as square.
        if (IsVerticalRange(container))
        {
            return rowMatch;
        }

        // Special case for range with same number of columns and rows, check either.
        return container.ColumnCount == container.RowCount
                   ? columnMatch || rowMatch
                   : container.ColumnCount <= container.RowCount
                       ? rowMatch
                       : columnMatch; // prioritize column check if evenly divided
    }

    /// <summary>
    /// Returns true if this range is in the trailing position of the container. If the container is uniform – such as
    /// in cases including <c>VLOOKUP</c>, <c>HLOOKUP</c> and <c>MATCH</c> – both the last column (relative to the
    /// orientation of the lookup) and/or the last row are considered trailing.
    /// </summary>
    public static bool IsTrailing(this CellRange cellRange, CellRange container)
    {
        // Mirrors IsLeading on the end edges, using the same shape rules.
        var rowMatch = cellRange.EndRow == container.EndRow;
        var columnMatch = cellRange.EndColumn == container.EndColumn;

        if (IsHorizontalRange(container))
        {
            return columnMatch;
        }

        // A vertical container trails at its last row. Other shapes use the same square, tall and
        // wide split as IsLeading.
        if (IsVerticalRange(container))
        {
            return rowMatch;
        }

        // Special case for range with same number of columns and rows, check either.
        return container.ColumnCount == container.RowCount
                   ? columnMatch || rowMatch
                   : container.ColumnCount <= container.RowCount
                       ? rowMatch
                       : columnMatch; // prioritize column check if evenly divided
    }

    /// <summary>
    /// Make a copy of this object.
    /// </summary>
    public static CellRange Copy(this CellRange cellRange, int? startRow = null, int? startColumn = null,
                                 int? endRow = null, int? endColumn = null) => new CellRange(cellRange.Worksheet,
                                                                                             startRow ??
                                                                                             cellRange.StartRow,
                                                                                             startColumn ??
                                                                                             cellRange.StartColumn,
                                                                                             endRow ?? cellRange.EndRow,
                                                                                             endColumn ??
                                                                                             cellRange.EndColumn);

    /// <summary>
    /// Returns the bounding range, which includes both ranges.
    /// </summary>
    public static CellRange Bounding(this CellRange a, CellRange b) => new CellRange(a.Worksheet,
        Math.Min(a.StartRow, b.StartRow), Math.Min(a.StartColumn, b.StartColumn), Math.Max(a.EndRow, b.EndRow),
        Math.Max(a.EndColumn, b.EndColumn));

    /// <summary>
    /// Returns the intersecting range, which is the common cells of both ranges.
    /// </summary>
    public static CellRange Intersect(this CellRange a, CellRange b) => new CellRange(a.Worksheet,
        Math.Max(a.StartRow, b.StartRow), Math.Max(a.StartColumn, b.StartColumn), Math.Min(a.EndRow, b.EndRow),
        Math.Min(a.EndColumn, b.EndColumn));

    /// <summary>
    /// Returns the difference of this range, which consists of the cells in this range but not in the argument range.
    /// Because this may define multiple disjunct ranges, the return value is an enumerable list.
    /// </summary>
    public static IEnumerable<CellRange> Except(this CellRange a, CellRange b)
    {
        // Splitting the difference into disjoint pieces is left to CellRangeCollection.Remove.
        var cellRanges = new CellRangeCollection { a };
        cellRanges.Remove(b);
        return cellRanges;
    }

    /// <summary>
    /// Returns true if the argument range can be merged with this range to form a single range of the same orientation.
    /// </summary>
    public static bool Extends(this CellRange a, CellRange b) =>
        (b.StartRow == a.EndRow + 1 || b.EndRow == a.StartRow - 1) &&
        b.StartColumn == a.StartColumn && b.ColumnCount == a.ColumnCount ||
        (b.StartColumn == a.EndColumn + 1 || b.EndColumn == a.StartColumn - 1) &&
        b.StartRow == a.StartRow && b.RowCount == a.RowCount;

    /// <summary>
    /// Returns true if this range and the argument range overlaps.
    /// </summary>
    public static bool Overlaps(this CellRange a, CellRange b) => a.Worksheet == b.Worksheet &&
        b.StartColumn <= a.EndColumn && b.EndColumn >= a.StartColumn && b.StartRow <= a.EndRow &&
        b.EndRow >= a.StartRow;

    /// <summary>
    /// Returns true if the argument range is inside this range.
    /// </summary>
    public static bool Contains(this CellRange a, CellRange b) => a.Worksheet == b.Worksheet &&
        b.StartColumn >= a.StartColumn && b.EndColumn <= a.EndColumn && b.StartRow >= a.StartRow &&
        b.EndRow <= a.EndRow;

    /// <summary>
    /// Returns true if the argument range shares a row or column with this range.
    /// </summary>
    public static bool InSameRowOrColumn(this CellRange a, CellRange b) => a.Worksheet == b.Worksheet &&
        (b.EndColumn >= a.StartColumn && b.StartColumn <= a.EndColumn || b.EndRow >= a.StartRow && b.StartRow <= a.EndRow);

    /// <summary>
    /// Modifies this range to be either unchanged if the range is within this range, or expanded to match the argument
    /// range if the range exceeds the borders.
    /// </summary>
    public static void Expand(this CellRange a, CellRange b)
    {
        // Mutates a in place, so every holder of this instance sees the new bounds.
        a.StartRow = Math.Min(a.StartRow, b.StartRow);
        a.StartColumn = Math.Min(a.StartColumn, b.StartColumn);
        a.EndRow = Math.Max(a.EndRow, b.EndRow);
        a.EndColumn = Math.Max(a.EndColumn, b.EndColumn);
    }
}
