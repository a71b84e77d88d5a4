/*
 * Tracks which cells of one worksheet belong to a set, using a bit grid sized to the sheet that is
 * allocated only when the first cell or range is added. Adding marks bits and counts only cells
 * not already marked, so CellCount is the number of distinct marked cells. Overlap queries walk a
 * range's cells, and GetOverlapWith hands the map to CellRangeExtractor to turn the marked cells
 * inside a range into rectangles.
 */
using System.Collections;
using Aspose.Cells;
using BellaTro.SourceInspector.Analysis.Utility;

namespace BellaTro.SourceInspector.Analysis;

public class CellRangeMap
{
    private BitArray2D? _map = null;

    public string Worksheet { get; }
    public int RowCount { get; }
    public int ColumnCount { get; }
    public int CellCount { get; private set; }

    public CellRangeMap(Worksheet worksheet)
        : this(worksheet.Name, worksheet.Cells.MaxDataRow + 1, worksheet.Cells.MaxDataColumn + 1)
    {
    }

    public CellRangeMap(string worksheet, int rowCount, int columnCount)
    {
        Worksheet = worksheet;
        // Counts of zero or less become one, so the grid always has at least one cell.
        RowCount = Math.Max(rowCount, 1);
        ColumnCount = Math.Max(columnCount, 1);
        CellCount = 0;
    }

    private void Initialize()
    {
        _map = new BitArray2D(RowCount, ColumnCount);
    }

    private IEnumerable<(int Row, int Column)> GetCells(CellRange cellRange)
    {
        int maxRow = RowCount - 1;
        int maxColumn = ColumnCount - 1;
        return cellRange.GetCells(maxRow, maxColumn);
    }

    internal bool GetValue(int row, int column)
    {
        // Precondition: a cell or range has been added first, otherwise the grid is still null.
        return _map![row, column];
    }

    public void AddCell(Cell cell)
    {
        if (_map == null)
            Initialize();
        // A cell beyond the grid's bounds makes the bit array throw IndexOutOfRangeException.
        if (!_map![cell.Row, cell.Column])
        {
            _map[cell.Row, cell.Column] = true;
            CellCount++;
        }
    }

    public void AddCellRange(CellRange cellRange)
    {
        if (_map == null)
            Initialize();

        foreach (var (row, column) in GetCells(cellRange))
        {
            if (!_map![row, column])
            {
                _map[row, column] = true;
                CellCount++;
            }
        }
    }

    public bool HasOverlapWith(CellRange cellRange)
    {
        if (_map == null)
            return false;

        foreach (var (row, column) in GetCells(cellRange))
        {
            if (_map[row, column])
                return true;
        }

        return false;
    }

    public List<CellRange> GetOverlapWith(CellRange cellRange)
    {
        if (_map == null)
            return new List<CellRange>();

        return new CellRangeExtractor(this, cellRange).GetCellRanges(CellRangeGrouping.Separate);
    }

    public CellRange GetDimensions()
    {
        return new CellRange(Worksheet, 0, 0, RowCount - 1, ColumnCount - 1);
    }

    public override string ToString()
    {
        return $"CellRangeMap: {GetDimensions()}";
    }
}
