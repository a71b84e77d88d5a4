/*
 * Records which cells of a worksheet's rectangular area are occupied, as a grid of bits sized when
 * the map is created. The bit grid stays null until the first cell or range is added, and every
 * query treats a null grid as an empty map. CellCount is kept up to date by counting only bits
 * that change from unset to set. Range results are built by CellRangeExtractor, which reads bits
 * back through GetValue.
 */
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis;

/// <summary>
/// A mapping of the cells within the rectangular area of a worksheet.
/// </summary>
public class CellRangeMap
{
    /// <summary>
    /// Null until the first AddCell or AddCellRange, so maps that never receive cells allocate no
    /// bits.
    /// </summary>
    private BitArray2D? _map;

    public string Worksheet { get; }

    public int RowCount { get; }

    public int ColumnCount { get; }

    public int CellCount { get; private set; }

    /// <summary>
    /// Max data indices are zero-based, so adding 1 turns them into counts; the other constructor
    /// then raises any count below 1 to 1.
    /// </summary>
    public CellRangeMap(Worksheet worksheet) : this(worksheet.Name, worksheet.Cells.MaxDataRow + 1, worksheet.Cells.MaxDataColumn + 1)
    {
    }

    public CellRangeMap(string worksheet, int rowCount, int columnCount)
    {
        _map = null;
        Worksheet = worksheet;
        RowCount = System.Math.Max(rowCount, 1);
        ColumnCount = System.Math.Max(columnCount, 1);
        CellCount = 0;
    }

    /// <summary>
    /// Adopts a finished grid and a cell count that the caller has already worked out, so nothing
    /// is recounted here.
    /// </summary>
    private CellRangeMap(BitArray2D map, string worksheet, int rowCount, int columnCount, int cellCount)
    {
        _map = map;
        Worksheet = worksheet;
        RowCount = rowCount;
        ColumnCount = columnCount;
        CellCount = cellCount;
    }

    private void Initialize() => _map = new BitArray2D(RowCount, ColumnCount);

    /// <summary>
    /// Passes the map's last row and column index, so enumeration is limited to the map's own area.
    /// </summary>
    private IEnumerable<(int row, int column)> GetCells(CellRange cellRange) =>
        cellRange.GetCells(RowCount - 1, ColumnCount - 1);

    internal bool GetValue(int row, int column) => _map![row, column];

    public void AddCell(Cell cell)
    {
        if (_map == null)
        {
            Initialize();
        }

        // Only a bit that changes from unset to set is counted, so adding the same cell twice
        // still adds 1 to CellCount. A cell beyond the map's size makes the bit grid throw
        // IndexOutOfRangeException.
        if (!_map![cell.Row, cell.Column])
        {
            _map[cell.Row, cell.Column] = true;
            CellCount++;
        }
    }

    public void AddCellRange(CellRange cellRange)
    {
        if (_map == null)
        {
            Initialize();
        }

        foreach (var (row, column) in GetCells(cellRange))
        {
            if (!_map![row, column])
            {
                _map[row, column] = true;
                CellCount++;
            }
        }
    }

    /// <summary>
    /// Rows or columns past the grid's size return false instead of throwing.
    /// </summary>
    public bool ContainsCell(int row, int column) => _map != null && row < _map.RowCount &&
                                                     column < _map.ColumnCount && _map[row, column];

    public bool ContainsCellRange(CellRange cellRange)
    {
        if (_map == null)
        {
            return false;
        }

        // Stays false when the range yields no cells, so an empty range is never reported as
        // contained.
        var containsAny = false;

        foreach (var (row, column) in GetCells(cellRange))
        {
            if (!_map[row, column])
            {
                return false;
            }

            containsAny = true;
        }

        return containsAny;
    }

    public bool HasOverlapWith(CellRange cellRange)
    {
        if (_map == null)
        {
            return false;
        }

        return GetCells(cellRange).Any(cell => _map[cell.row, cell.column]);
    }

    public List<CellRange> GetOverlapWith(CellRange cellRange) => _map == null
        ? new List<CellRange>()
        : new CellRangeExtractor(this, cellRange).GetCellRanges(CellRangeGrouping.Separate);

    public CellRangeMap GetOverlapWith(CellRangeMap cellRangeMap)
    {
        // When either map is empty, the result is an empty map with the argument's worksheet and
        // size.
        if (_map == null || cellRangeMap._map == null)
        {
            return new CellRangeMap(cellRangeMap.Worksheet, cellRangeMap.RowCount, cellRangeMap.ColumnCount);
        }

        // Both grids must have the same dimensions, or Intersect throws ArgumentException. The
        // result takes this map's worksheet and size, and its count is the number of bits set in
        // the intersection.
        var map = _map.Intersect(cellRangeMap._map);
        return new CellRangeMap(map, Worksheet, RowCount, ColumnCount, map.Count());
    }

    public List<CellRange> GetCellRanges() =>
        _map == null ? new List<CellRange>() : new CellRangeExtractor(this).GetCellRanges(CellRangeGrouping.Separate);

    public List<CellRange> GetCellBlocks()
    {
        if (_map == null)
        {
            return new List<CellRange>();
        }

        var cellRanges = new CellRangeExtractor(this).GetCellRanges(CellRangeGrouping.Bundled, out var splitRows);

        // Only isolated split rows are used, meaning neither the row above nor the row below is
        // also a split row.
        foreach (var splitRow in splitRows.Where(row => !splitRows.Contains(row - 1) && !splitRows.Contains(row + 1)))
        {
            // The split row must lie strictly inside a block, not on its first or last row.
            var cellRangeIndex  = cellRanges.FindIndex(x => splitRow > x.StartRow && splitRow < x.EndRow);

            if (cellRangeIndex != -1)
            {
                var cellRange = cellRanges[cellRangeIndex];
                // The copy is taken before EndRow is shortened, so it keeps the original end. For
                // example, a block covering rows 2–8 split at row 5 becomes rows 2–4 and rows 5–8.
                cellRanges.Insert(cellRangeIndex + 1, cellRange.Copy(startRow: splitRow));
                cellRange.EndRow = splitRow - 1;
            }
        }

        return cellRanges;
    }

    public CellRangeMap CopyInverse()
    {
        // Works on a copy, so this map is left unchanged. An empty map inverts to all bits set.
        var map = _map?.Copy() ?? new BitArray2D(RowCount, ColumnCount);
        map.Inverse();
        // Every cell not in this map is in the result. For example, a 3×4 map holding 5 cells
        // gives 12 − 5 = 7.
        var cellCount = RowCount * ColumnCount - CellCount;
        return new CellRangeMap(map, Worksheet, RowCount, ColumnCount, cellCount);
    }

    public CellRange GetDimensions() => new CellRange(Worksheet, 0, 0, RowCount - 1, ColumnCount - 1);

    public override string ToString() => $"CellRangeMap: {GetDimensions()}";
}
