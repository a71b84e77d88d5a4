using System;
using System.Collections.Generic;
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    /// <summary>
    /// Scans a boolean cell map row by row and turns horizontal runs of true cells into rectangular
    /// ranges (islands). The coast holds the islands that the next row can still attach to.
    /// </summary>
    public class CellRangeExtractor
    {
        private readonly CellRangeMap _map;

        private readonly int _startRow;
        private readonly int _startColumn;
        private readonly int _endRow;
        private readonly int _endColumn;

        private CellRangeGrouping _method;
        private List<CellRange> _coast;
        /// <summary>
        /// The coast holds the same instances as the islands list. Extending a coast entry
        /// therefore also changes the result.
        /// </summary>
        private List<CellRange> _islands;

        /// <summary>
        /// Rows whose single cell was kept apart from a wider range directly above it, in Bundled
        /// mode only.
        /// </summary>
        private HashSet<int> _splitRows;

        /// <summary>
        /// Create cell range extractor by providing a cell range map.
        /// </summary>
        public CellRangeExtractor(CellRangeMap map)
        {
            _map = map;
            _startRow = 0;
            _startColumn = 0;
            // Covers the whole map. The end bounds are inclusive.
            _endRow = map.RowCount - 1;
            _endColumn = map.ColumnCount - 1;
        }

        /// <summary>
        /// Create cell range extractor by providing a cell range map and a subrange from this map.
        /// </summary>
        public CellRangeExtractor(CellRangeMap map, CellRange cellRange)
        {
            _map = map;
            // The start is taken as given while the ends are clamped to the map. A start beyond
            // the map scans nothing and yields no ranges.
            _startRow = cellRange.StartRow;
            _startColumn = cellRange.StartColumn;
            _endRow = Math.Min(cellRange.EndRow, map.RowCount - 1);
            _endColumn = Math.Min(cellRange.EndColumn, map.ColumnCount - 1);
        }

        /// <summary>
        /// Extract all cell ranges from the cell range map based on grouping method.
        /// </summary>
        public List<CellRange> GetCellRanges(CellRangeGrouping method)
        {
            // State is rebuilt on each call, so the extractor can be reused. A list returned
            // earlier is not changed by a later call.
            _method = method;
            _coast = new List<CellRange>();
            _islands = new List<CellRange>();
            _splitRows = new HashSet<int>();

            CollectIslands();
            return _islands;
        }

        /// <summary>
        /// Special case for the cell range extractor that was used on DataFrames which does not extract single rows
        /// from half-completed preceding cell ranges on the row below it, if that row consists of a single cell. However,
        /// in a lot of places we do want this behavior for formulas, so that function now tracks which these "split rows" are
        /// when calling GetCellRanges(CellRangeGrouping.Bundled, out HashSet<int> splitRows), SplitRows will then
        /// be filled with all rows that contained a single cell that was put in a seperate CellRange because of the
        /// row that preceded it.
        ///
        /// Use case: In formulas, it is quite common to have a single row that contains a total, followed by a single
        /// cell which contains a total as well. With conventional extraction these are grouped together into a single
        /// CellRange, which is pretty useless since it is not spatially placed like a table. With this extraction method
        /// these cells are properly seperated, while still permitting a(n empty) cell above. When the cell range extraction
        /// should not be like this, for example with datatables, the main cellrangeextractor will also remove any cell ranges
        /// that contain bits of non-cells. It basically only retains CellRanges that consist of a rectangle (possibly with
        /// "holes" in it).
        /// </summary>
        public List<CellRange> GetCellRanges(CellRangeGrouping method, out HashSet<int> splitRows)
        {
            // RemoveEnclosedIslands must run after collection, because extending can leave earlier
            // islands reaching past rows that later ranges cover.
            GetCellRanges(method);

            // Remove CellRanges that fall completely within a previously named CellRange
            // Because of the previous "enlarge" behavior, there are cases where the EndRow is greater than
            // the previously analyzed row, where the enlarging has not bounded the next column. These cases need
            // to be removed when only retaining top level (largest) ranges only.
            RemoveEnclosedIslands();

            // This is the live set from the last call. It is replaced, not cleared, on the next
            // call.
            splitRows = _splitRows;
            return _islands;
        }

        /// <summary>
        /// Group rows into (for the most part) separate cell ranges. Cell ranges can be containing other cell ranges.
        /// </summary>
        private void CollectIslands()
        {
            CellRange island = null;
            // Holds the state of the previous cell in the row. Only transitions open or close a
            // range.
            var isLand = false;

            for (int row = _startRow; row <= _endRow; row++)
            {
                int column;
                for (column = _startColumn; column <= _endColumn; column++)
                {
                    var newIsLand = _map.GetValue(row, column);
                    if (newIsLand == isLand) continue;

                    // A switch has happened, meaning this is either the start of a new cell range or the end of the
                    // current cell range
                    if (newIsLand)
                    {
                        island = new CellRange(_map.Worksheet, row, column);
                    }
                    else
                    {
                        // The run ended at the previous column.
                        island.EndColumn = column - 1;
                        Add(island);
                        island = null;
                    }
                    isLand = newIsLand;
                }
                // If this row ended with land, it needs to be "closed" with a switch. After this is done a new range
                // (the rows below this one) can be started.
                if (island != null)
                {
                    // After the inner loop, column is _endColumn + 1, so a run that reaches the
                    // right edge ends at _endColumn.
                    island.EndColumn = column - 1;
                    Add(island);
                    island = null;
                }

                // At the end of each row start with the assumption that there is "water" to the left
                isLand = false;
            }
        }

        /// <summary>
        /// Select method for adding a CellRange.
        /// </summary>
        private void Add(CellRange cellRange)
        {
            // A grouping value other than these two adds nothing, so every range would be dropped.
            switch (_method)
            {
                case CellRangeGrouping.Separate:
                    AddSeparate(cellRange);
                    break;
                case CellRangeGrouping.Bundled:
                    AddBundled(cellRange);
                    break;
            }
        }

        /// <summary>
        /// Add CellRange by separating the new range from a preceding CellRange.
        /// </summary>
        private void AddSeparate(CellRange cellRange)
        {
            // Look at islands from the coast from low to high column index as an approach a.k.a. we are going from the
            // lowest row to the top, from low to high column index
            //
            // Remove islands from the coast when the end row is outside of scope of consecutive rows being analyzed
            // For example: when the new cell range is (5,5:10) and the current coast is (1:2,1), then the range
            // is removed from the coast. This is because it is impossible to extend a range by a fork if the rows
            // don't overlap like this.
            for (int i = _coast.Count - 1; i >= 0; i--)
            {
                // Walks the coast from newest to oldest. An island that ends two or more rows
                // above the new range can never touch it again and is dropped for good. For
                // example, a new range at row 5 drops coast entries ending at row 3 or earlier.
                var coastCell = _coast[i];
                if (coastCell.EndRow < cellRange.StartRow - 1)
                {
                    // Removing while iterating backwards keeps the lower indexes valid.
                    _coast.RemoveAt(i);
                    continue;
                }

                // Add to existing CellRange
                if (TryExtendIslandByCutting(coastCell, cellRange)) return;
            }

            // Add cell range to islands and the coast
            _islands.Add(cellRange);
            // The same instance goes into both lists, so later extensions show up in the result.
            _coast.Add(cellRange);
        }

        /// <summary>
        /// Add CellRange by second method.
        /// </summary>
        private void AddBundled(CellRange cellRange)
        {
            // This case is needed, because if we are extending a cell range, and a column is added that has a single
            // cell in the next row (which belongs to this new CellRange), we would loose that definition. This case
            // keeps track of exactly that situation.
            var extendableIslands = new List<CellRange>();

            // A single cell directly below the start column of the oldest coast range, when that
            // range is wider than one column, marks its row as split. Example: coast[0] spans
            // columns 2 to 5 ending at row 7, and a cell at row 8, column 2 records row 8. Any
            // other range starting on a recorded row clears the mark again.
            if (cellRange.CellCount == 1 &&
                _coast.Count > 0 &&
                cellRange.StartColumn == _coast[0].StartColumn &&
                cellRange.StartRow == _coast[0].EndRow + 1 &&
                _coast[0].ColumnCount > 1)
            {
                // We need to split this range with the previous one, but only if we continue anywy
                _splitRows.Add(cellRange.StartRow);
            }
            else if (_splitRows.Contains(cellRange.StartRow))
            {
                // If we overlap, and we had put a split for this row, we don't need it anymore
                _splitRows.Remove(cellRange.StartRow);
            }

            // Analyze the cells that are reachable at the coast from low to high column index
            for (int i = _coast.Count - 1; i >= 0; i--)
            {
                var coastCell = _coast[i];
                // Same pruning as in AddSeparate. Every other coast island that touches the new
                // range is grown by TryExtendIslandByBounding and collected.
                if (coastCell.EndRow < cellRange.StartRow - 1)
                {
                    _coast.RemoveAt(i);
                    continue;
                }

                // Try to add the new cell range to the last added cellrange
                if (TryExtendIslandByBounding(coastCell, cellRange))
                {
                    // The new cell range fits within the coastCell, therefore, it extends the coast cell
                    extendableIslands.Add(coastCell);
                }
            }

            // When there are no extendable cell ranges, add a new CellRange to the islands and the coast
            if (extendableIslands.Count == 0)
            {
                // When some island was extended, cellRange itself is never stored; its area lives
                // on inside that island.
                _islands.Add(cellRange);
                _coast.Add(cellRange);
                return;
            }

            // Revolt against mitosis: lands become one big super continent
            while (extendableIslands.Count > 1)
            {
                // From previous extendable islands one is chosen as the base for all possible forks
                extendableIslands[0].Expand(extendableIslands[1]);
                // Expand the two ranges to the same size
                _islands.Remove(extendableIslands[1]);
                // Each further extendable island is folded into the first. The absorbed one leaves
                // both lists, so it cannot be matched again.
                _coast.Remove(extendableIslands[1]);
                extendableIslands.RemoveAt(1);
            }
        }

        /// <summary>
        /// Create a new cell range from the overlap of these ranges if the new range would enclose the whole existing
        /// island. When this is the case, seperate the cell ranges as much as possible.
        /// </summary>
        /// <returns>Boolean indicating whether the island was extended (true) or not (false).</returns>
        private bool TryExtendIslandByCutting(CellRange island, CellRange cellRange)
        {
            // Determine whether the current cell range is connected to the new cell range. If this is not the case,
            // the cell range will never be able to expland and be part of this island.
            if (cellRange.EndColumn < island.StartColumn || cellRange.StartColumn > island.EndColumn)
            {
                // Only column overlap counts here. Ranges that merely sit side by side are not
                // joined, unlike in bounding mode.
                return false;
            }

            // Create the overlapping cell range from both cells to determine if they can expand
            // Use this to extend cell range to overlap with cell range or not
            var startColumn = Math.Max(island.StartColumn, cellRange.StartColumn);
            var endColumn = Math.Min(island.EndColumn, cellRange.EndColumn);
            // The overlap spans from the island's top row to the new range's bottom row, within
            // the shared columns. Example: island row 1, columns 1 to 3 (3 cells) and new range
            // row 2, columns 1 to 3 (3 cells) give 6 cells, which exceeds both, so the island is
            // extended.
            var overlap = new CellRange(island.Worksheet, island.StartRow, startColumn, cellRange.EndRow, endColumn);

            // Check whether overlap is larger than original ranges (an extention must always be able to fit into one
            // of them)
            var overlapCellCount = overlap.CellCount;
            // Example: island rows 1 to 3, columns 1 to 4 (12 cells) and new range row 4, columns
            // 2 to 6 (5 cells) give a 12-cell overlap. That is not larger than the island, so
            // nothing is extended.
            if (overlapCellCount > island.CellCount && overlapCellCount > cellRange.CellCount)
            {
                // Enclosed new cell range into a large island when overlap is big enough
                Extend(island, cellRange, startColumn, endColumn);
                return true;
            }

            return false;

        }
        /// <summary>
        /// Create a new cellrange from the bounding of these cells.
        /// </summary>
        /// <returns>Boolean indicating whether the island was extended (true) or not (false).</returns>
        private bool TryExtendIslandByBounding(CellRange island, CellRange cellRange)
        {
            // Checks whether the current cell and the cell range are not conflicting, or when they can be merged.
            // When this is not the case, cell range will never be able to qualify as an extension to this cell
            if (cellRange.EndColumn + 1 < island.StartColumn || cellRange.StartColumn - 1 > island.EndColumn)
            {
                // Ranges in adjacent columns also qualify, so a run touching the island only
                // diagonally is merged as well.
                return false;
            }

            // Extend island by increasing the column width of this cell and by increasing the end row
            island.StartColumn = Math.Min(island.StartColumn, cellRange.StartColumn);
            island.EndColumn = Math.Max(island.EndColumn, cellRange.EndColumn);
            // EndRow is assigned, not maximised. Ranges arrive in increasing row order, so
            // cellRange.EndRow is never below the island's end.
            island.EndRow = cellRange.EndRow;
            return true;
        }

        /// <summary>
        /// Get all new cell ranges out of an island enclosing a cell range, where the overlapping range is the "eye" of the cell,
        /// for example an X would be "/\/" "\" "/\/" and the overlap range the open eye -> "o" (and all the islands may contain
        /// more cells and form a large island. Extend the island by adding the new cell ranges and by increasing the size
        /// of the overlapping cell range by the new cell range.
        /// </summary>
        private void Extend(CellRange island, CellRange cellRange, int fromColumn, int toColumn)
        {
            // No overlap for this part
            if (island.StartColumn < fromColumn)
            {
                // Split overlapping core cells range left from overlap
                var rangeOverlapCore1 = new CellRange(
                    island.Worksheet,
                    island.StartRow,
                    island.StartColumn,
                    island.EndRow,
                    fromColumn - 1);
                // The island's columns left of the overlap keep the island's rows and become an
                // island of their own.
                _islands.Add(rangeOverlapCore1);
                _coast.Add(rangeOverlapCore1);
            }
            // No overlap for this part
            if (island.EndColumn > toColumn)
            {
                // Split overlapping core cells range right from overlap
                var rangeOverlapCore3 = new CellRange(
                    island.Worksheet,
                    island.StartRow,
                    toColumn + 1,
                    island.EndRow,
                    island.EndColumn);
                _islands.Add(rangeOverlapCore3);
                _coast.Add(rangeOverlapCore3);
            }

            // Parts of the new range outside the overlap re-enter Add, which may attach them to
            // other coast islands or cut again.
            if (cellRange.StartColumn < fromColumn)
            {
                // Split overlapping cells range left from overlap
                var rangeOverlap1Result = new CellRange(
                    cellRange.Worksheet,
                    cellRange.StartRow,
                    cellRange.StartColumn,
                    cellRange.EndRow,
                    fromColumn - 1);
                // We need to go through the add-function again, since the separation has concequences for both
                // the cell ranges that are removed or that are added.
                Add(rangeOverlap1Result);
            }
            if (cellRange.EndColumn > toColumn)
            {
                // Split overlapping cells range right from overlap
                var rangeOverlap3Result = new CellRange(
                    cellRange.Worksheet,
                    cellRange.StartRow,
                    toColumn + 1,
                    cellRange.EndRow,
                    cellRange.EndColumn);
                // We need to go through the add-function again, since the separation has concequences for both
                // the cell ranges that are removed or that are added.
                Add(rangeOverlap3Result);
            }

            // Extend the island
            island.EndRow = cellRange.EndRow;
            // The island is narrowed last, because the split-off pieces above read its original
            // columns and rows.
            island.StartColumn = fromColumn;
            island.EndColumn = toColumn;
        }

        /// <summary>
        /// Remove all the cell ranges that are fully enclosed by another cell range and are thus placed earlier in
        /// the islands list.
        /// </summary>
        private void RemoveEnclosedIslands()
        {
            // Each island is compared only with its immediate predecessor. An enclosed island
            // separated from its container by another entry is kept.
            for (int i = 1; i < _islands.Count; i++)
            {
                if (_islands[i-1].Contains(_islands[i]))
                {
                    _islands.RemoveAt(i);
                    // Stepping back re-checks the entry that moved into this index against the
                    // same predecessor.
                    i--;
                }
            }
        }
    }
}
