/*
 * Records the style index of each cell in a grid sized by the worksheet dimensions, and counts
 * distinct style indexes.
 */
namespace BellaTro.RiskFinder.Analysis.Model;

public class WorksheetStyles
{
    private readonly HashSet<int> _uniqueStyles;
    private readonly int[,] _lookup;

    /// <summary>
    /// Includes indexes later overwritten in every cell.
    /// </summary>
    public int Count => _uniqueStyles.Count;

    public WorksheetStyles(CellRange worksheetDimensions)
    {
        _uniqueStyles = new HashSet<int>();
        _lookup = new int[worksheetDimensions.RowCount, worksheetDimensions.ColumnCount];
    }

    public void Set(int row, int column, int styleIndex)
    {
        _ = _uniqueStyles.Add(styleIndex);
        _lookup[row, column] = styleIndex;
    }

    public int Get(int row, int column)
    {
        // Out-of-grid cells report style index 0.
        if (row >= _lookup.GetLength(0) || column >= _lookup.GetLength(1))
            return 0;
        return _lookup[row, column];
    }

    public IEnumerable<int> Get(CellRange cellRange)
    {
        // Unlike the other lookups, this returns an entry for every clamped cell, including unset
        // ones.
        return cellRange.GetCells(_lookup.GetLength(0) - 1, _lookup.GetLength(1) - 1).Select(cell => Get(cell.Row, cell.Column));
    }
}
