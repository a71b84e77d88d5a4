using Aspose.Cells;

namespace BellaTro.SourceInspector.Analysis.Utility;

/* Implementing a variation of https://stackoverflow.com/a/1138548
 *
 *  Coast
 *    |        .---------------.
 *   .---------------.           \   |       Islands
 *   |    |          |            '--\--------------------.
 *   |   bays        |                \                   |
 *   |               |                 '---------.        |
 *   '---------------'      .-----------------.   \      /
 *                          |        |        |    '--.  /
 *                          |       rocks     |   /   | /
 *                          |                 '--'    |/
 *                sandbanks'-----------------.        /|
 *                                           \      /.  '
 *                                            '----'  '
 */

/// <summary>
/// Extracts cell ranges from a <see cref="CellRangeMap"/> using the so called coastline algorithm.
/// </summary>
public class CellRangeExtractor {
    private readonly CellRangeMap _map;
    private readonly int _startRow, _startColumn, _endRow, _endColumn;
    private CellRangeGrouping _method;
    /// <summary>
    /// The coast holds islands whose last row may still touch the current row. The islands list
    /// holds every result.
    /// </summary>
    private List<CellRange> _coast;
    private List<CellRange> _islands;
    private HashSet<int> _splitRows;

    /// <summary>
    /// Initializes a <see cref="CellRangeExtractor"/>.
    /// </summary>
    public CellRangeExtractor(CellRangeMap map) {
        _map = map;
        _startRow = 0;
        _startColumn = 0;
        _endRow = map.RowCount - 1;
        _endColumn = map.ColumnCount - 1;
    }

    public CellRangeExtractor(CellRangeMap map, CellRange cellRange) {
        _map = map;
        _startRow = cellRange.StartRow;
        _startColumn = cellRange.StartColumn;
        // Only the end is clamped to the map. The start is used as given and must lie inside the
        // map.
        _endRow = Math.Min(cellRange.EndRow, map.RowCount - 1);
        _endColumn = Math.Min(cellRange.EndColumn, map.ColumnCount - 1);
    }

    /// <summary>
    /// Returns all cell ranges.
    /// </summary>
    public List<CellRange> GetCellRanges(CellRangeGrouping method) {
        _method = method;
        _coast = new List<CellRange>();
        _islands = new List<CellRange>();
        _splitRows = new HashSet<int>();
        // Each call resets all state, so one extractor can be run repeatedly.
        CollectIslands();
        return _islands;
    }

    public List<CellRange> GetCellRanges(CellRangeGrouping method, out HashSet<int> splitRows) {
        GetCellRanges(method);
        // Enclosed islands are removed only in this overload.
        RemoveEnclosedIslands();
        splitRows = _splitRows;
        return _islands;
    }

    /// <summary>
    /// Scans row by row. Each horizontal run of marked cells becomes a one-row range, passed to Add
    /// left to right and top to bottom.
    /// </summary>
    private void CollectIslands() {
        CellRange island = null;
        bool wasInside = false;

        for (int row = _startRow; row <= _endRow; row++) {
            int column = _startColumn;
            for (; column <= _endColumn; column++) {
                bool isInside = _map.GetValue(row, column);
                // Only transitions matter: entering a marked cell opens a run, and leaving it
                // closes the run at the previous column.
                if (isInside != wasInside) {
                    if (isInside)
                        island = new CellRange(_map.Worksheet, row, column);
                    else {
                        island.EndColumn = column - 1;
                        Add(island);
                        island = null;
                    }

                    wasInside = isInside;
                }
            }

            // A run reaching the last column is closed here. column is then _endColumn + 1, so
            // EndColumn becomes _endColumn.
            if (island != null) {
                island.EndColumn = column - 1;
                Add(island);
                island = null;
            }

            // Runs never continue from one row into the next.
            wasInside = false;
        }
    }

    private void Add(CellRange cellRange) {
        if (_method == CellRangeGrouping.Separate)
            AddSeparate(cellRange);
        else if (_method == CellRangeGrouping.Bundled)
            AddBundled(cellRange);
    }

    private void AddSeparate(CellRange cellRange) {
        // Iterating backwards lets RemoveAt drop entries without skipping unvisited ones.
        for (int index = _coast.Count - 1; index >= 0; index--) {
            CellRange island = _coast[index];

            // Remove the cell cell range from the coast if the column range does not overlap,
            // not even as a bounding box. No further check needed.
            if (island.EndRow < cellRange.StartRow - 1)
                _coast.RemoveAt(index);
            // if we can extend the island by cutting the cells,
            // the cells from the cell range considered done. (return)
            else if (TryExtendIslandByCutting(island, cellRange))
                return;
        }

        // No island absorbed the run, so it starts a new island.
        _islands.Add(cellRange);
        _coast.Add(cellRange);
    }

    private void AddBundled(CellRange cellRange) {
        var overlap = new List<CellRange>();
        // Marks the row when a single-cell run sits at the first coast island's start column,
        // directly below a wider island. A later run on that row that fails this test clears the
        // mark.
        if ((cellRange.CellCount == 1) && (_coast.Count > 0) && (cellRange.StartColumn == _coast[0].StartColumn) && (cellRange.StartRow == _coast[0].EndRow + 1) && (_coast[0].ColumnCount > 1))
            _splitRows.Add(cellRange.StartRow);
        else if (_splitRows.Contains(cellRange.StartRow))
            _splitRows.Remove(cellRange.StartRow);

        for (int index = _coast.Count - 1; index >= 0; index--) {
            CellRange island = _coast[index];

            // Remove the cell cell range from the coast if the column range does not overlap,
            // not even as a bounding box. No further check needed.
            if (island.EndRow < cellRange.StartRow - 1)
                _coast.RemoveAt(index);
            // if we can extend the island,
            // the other islands need to be checked as well as they could overlap.
            else if (TryExtendIslandByBounding(island, cellRange))
                overlap.Add(island);
        }

        if (overlap.Count == 0) {
            _islands.Add(cellRange);
            _coast.Add(cellRange);
            return;
        }

        // Every touched island already absorbed the run by bounding. The touched islands are
        // merged into the first one, and the run itself is not added separately.
        while (overlap.Count > 1) {
            overlap[0].Expand(overlap[1]);
            _islands.Remove(overlap[1]);
            _coast.Remove(overlap[1]);
            overlap.RemoveAt(1);
        }
    }

    /// <summary>
    /// Merges only if the cut result covers more cells than either part. Island cols 0-3 rows 0-1
    /// (8 cells) and run cols 1-4 row 2 (4 cells) give cols 1-3 rows 0-2 = 9 cells, so they merge.
    /// </summary>
    private bool TryExtendIslandByCutting(CellRange island, CellRange cellRange) {
        // Check again just for sanity.
        if ((cellRange.EndColumn < island.StartColumn) || (cellRange.StartColumn > island.EndColumn))
            return false;
        int overlapFrom = Math.Max(island.StartColumn, cellRange.StartColumn);
        int overlapTo = Math.Min(island.EndColumn, cellRange.EndColumn);
        // We are only interested in not wasting cells, hence true only if bigger.
        var resultRange = new CellRange(island.Worksheet, island.StartRow, overlapFrom, cellRange.EndRow, overlapTo);
        int resultCells = resultRange.CellCount;
        if ((resultCells > island.CellCount) && (resultCells > cellRange.CellCount)) {
            Extend(island, cellRange, overlapFrom, overlapTo);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Extends the island with the cell range without cutting any cells.
    /// </summary>
    private bool TryExtendIslandByBounding(CellRange island, CellRange cellRange) {
        // Check again just for sanity.
        if ((cellRange.EndColumn + 1 < island.StartColumn) || (cellRange.StartColumn - 1 > island.EndColumn))
            return false;
        island.StartColumn = Math.Min(island.StartColumn, cellRange.StartColumn);
        island.EndColumn = Math.Max(island.EndColumn, cellRange.EndColumn);
        // The run is always below the island, so the island grows down to the run's row.
        island.EndRow = cellRange.EndRow;
        return true;
    }

    /// <summary>
    /// Extends the island with the given cell range by cutting it with the overlap.
    /// The cut out parts are added to the islands again.
    /// </summary>
    private void Extend(CellRange island, CellRange cellRange, int fromColumn, int toColumn) {
        // Island columns outside the overlap split off as their own islands spanning the island's
        // old rows.
        if (island.StartColumn < fromColumn) {
            var overlapBefore = new CellRange(island.Worksheet, island.StartRow, island.StartColumn, island.EndRow, fromColumn - 1);
            _islands.Add(overlapBefore);
            _coast.Add(overlapBefore);
        }

        if (island.EndColumn > toColumn) {
            var overlapAfter = new CellRange(island.Worksheet, island.StartRow, toColumn + 1, island.EndRow, island.EndColumn);
            _islands.Add(overlapAfter);
            _coast.Add(overlapAfter);
        }

        // Run parts outside the overlap go through Add again, so they may join another coast
        // island.
        if (cellRange.StartColumn < fromColumn)
            Add(new CellRange(cellRange.Worksheet, cellRange.StartRow, cellRange.StartColumn, cellRange.EndRow, fromColumn - 1));

        if (cellRange.EndColumn > toColumn)
            Add(new CellRange(cellRange.Worksheet, cellRange.StartRow, toColumn + 1, cellRange.EndRow, cellRange.EndColumn));

        // Must come after the splits, which read the island's old columns and rows.
        island.EndRow = cellRange.EndRow;
        island.StartColumn = fromColumn;
        island.EndColumn = toColumn;
    }

    /// <summary>
    /// Removes islands enclosed by other islands, so that flat islands maintain.
    /// </summary>
    private void RemoveEnclosedIslands() {
        // Each island is compared only with the one before it in list order.
        for (int i = 1; i < _islands.Count; i++) {
            if (_islands[i - 1].Contains(_islands[i]))
                _islands.RemoveAt(i);
        }
    }
}
