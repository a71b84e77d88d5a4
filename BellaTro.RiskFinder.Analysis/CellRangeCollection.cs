/*
 * Keeps a set of rectangular worksheet ranges, called islands, and updates it as ranges are added
 * and removed, cutting rectangles so that overlapping cells are not stored twice where the code
 * can avoid it. Add sends small ranges through a splitting pass that cuts the new range around
 * each island it overlaps. Whole-column references, whole-row references and ranges above the
 * threshold go to AddWithPriority, which keeps the new range whole and trims or drops the existing
 * islands instead. Remove cuts each island that the removed range touches into the leftover
 * rectangles and feeds those back through Add. Both paths depend on CalculateOverlap, which packs
 * which edges of one range fall inside the other into a bit pattern read as CellRangeOverlap,
 * while FirstCell tracks the top-left start seen by Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis
{
    /// <summary>
    /// Indexing and enumeration expose _cellIslands directly, in an order that comes from insertion
    /// and splitting rather than from position on the sheet.
    /// </summary>
    public class CellRangeCollection : IReadOnlyList<CellRange>
    {
        /// <summary>
        /// Ranges added through the small-range path are cut so they do not overlap any island that
        /// was present when they were added.
        /// </summary>
        private readonly List<CellRange> _cellIslands;
        /// <summary>
        /// A range with more cells than this is handled like a whole row or column reference. For
        /// example, a block of 101 rows by 100 columns holds 10100 cells and takes the
        /// AddWithPriority path.
        /// </summary>
        private const int LargeCellRangeThreshold = 10000;

        /// <summary>
        /// Returns the cell that is highest and as left as possible in Excel.
        /// </summary>
        public CellRange FirstCell { get; private set; }

        public int Count => _cellIslands.Count;
        /// <summary>
        /// Summed on every call by walking all islands, so the cost grows with Count.
        /// </summary>
        public int CellCount => _cellIslands.Sum(x => x.CellCount);
        public CellRange this[int index] => _cellIslands[index];

        /// <summary>
        /// FirstCell stays null until the first Add.
        /// </summary>
        public CellRangeCollection()
        {
            _cellIslands = new List<CellRange>();
            FirstCell = null;
        }

        /// <summary>
        /// Recursive: each piece produced by splitting is passed back into Add, so it is checked
        /// against every island again. The method returns as soon as one island has caused a split,
        /// so each call level deals with at most one island.
        /// </summary>
        public void Add(CellRange cellRange)
        {

            // FirstCell moves only when the new range starts in an earlier row, or in the same row
            // and an earlier column. It is updated before any merging, splitting or discarding, so
            // a range later found to lie Within an island can still move it.
            if (FirstCell == null 
                || FirstCell.StartRow > cellRange.StartRow
                || (FirstCell.StartRow == cellRange.StartRow && FirstCell.StartColumn > cellRange.StartColumn))
            {
                // Only the start cell of the range is kept, not the whole range.
                FirstCell = new CellRange(cellRange.Worksheet, cellRange.StartRow, cellRange.StartColumn);
            }

            // Large and whole-line ranges are not split here; AddWithPriority keeps them whole and
            // trims the existing islands instead.
            if (cellRange.IsColumnReference ||
                cellRange.IsRowReference ||
                cellRange.CellCount > LargeCellRangeThreshold)
            {
                AddWithPriority(cellRange);
            }
            else
            {
                // Every branch that changes _cellIslands inside this foreach returns at once, so
                // the enumerator is never advanced after a change.
                foreach (var existingRange in _cellIslands)
                {
                    // Checked before the overlap test. When Extends reports true, the island is
                    // dropped and the Bounding range of the two is added in its place, going
                    // through the full Add logic again.
                    if (cellRange.Extends(existingRange))
                    {
                        _cellIslands.Remove(existingRange);
                        Add(cellRange.Bounding(existingRange));
                        return;
                    }

                    // Edges are inclusive here, so each case below says which part of cellRange
                    // sticks out beyond the island.
                    var overlapType = CalculateOverlap(cellRange, existingRange);
                    switch (overlapType)
                    {
                        case CellRangeOverlap.Within:
                            {
                                // This cell is contained within the existing range thus it is not added.
                                return;
                            }

                        // All four edges of the new range lie outside the island, so it is cut
                        // into a full-width band above, a full-width band below, and right and
                        // left strips limited to the island's rows. Example: an island on rows
                        // 2–3, columns 2–3 and a new range on rows 1–4, columns 1–4 give 4 + 4 + 2
                        // + 2 = 12 cells, which is the 16 cells minus the island's 4.
                        case CellRangeOverlap.Covering:
                            {
                                Add(cellRange.Copy(
                                        endRow: existingRange.StartRow - 1));
                                Add(cellRange.Copy(
                                        startRow: existingRange.EndRow + 1));
                                Add(cellRange.Copy(
                                        startRow: existingRange.StartRow, startColumn: existingRange.EndColumn + 1,
                                        endRow: existingRange.EndRow));
                                Add(cellRange.Copy(
                                    startRow: existingRange.StartRow, endColumn: existingRange.StartColumn - 1,
                                    endRow: existingRange.EndRow));
                                return;
                            }

                        // The columns fit inside the island while the rows run past both its top
                        // and bottom, so only the part above and the part below are kept.
                        case CellRangeOverlap.AcrossHeight:
                            {
                                Add(cellRange.Copy(endRow: existingRange.StartRow - 1));
                                Add(cellRange.Copy(startRow: existingRange.EndRow + 1));
                                return;
                            }

                        // The rows fit inside the island while the columns run past both sides, so
                        // only the left part and the right part are kept.
                        case CellRangeOverlap.AcrossWidth:
                            {
                                Add(cellRange.Copy(endColumn: existingRange.StartColumn - 1));
                                Add(cellRange.Copy(startColumn: existingRange.EndColumn + 1));
                                return;
                            }

                        // Only the rows above the island stick out.
                        case CellRangeOverlap.AcrossTop:
                            {
                                Add(cellRange.Copy(endRow: existingRange.StartRow - 1));
                                return;
                            }

                        // Only the rows below the island stick out.
                        case CellRangeOverlap.AcrossBottom:
                            {
                                Add(cellRange.Copy(startRow: existingRange.EndRow + 1));
                                return;
                            }

                        // The new range covers the island's top rows and runs past both sides.
                        // This gives a full-width band above, plus left and right strips from the
                        // island's top row down to the new range's own bottom.
                        case CellRangeOverlap.CoveringTop:
                            {
                                Add(cellRange.Copy(
                                        endRow: existingRange.StartRow - 1));
                                Add(cellRange.Copy(
                                        startRow: existingRange.StartRow, endColumn: existingRange.StartColumn - 1));
                                Add(cellRange.Copy(
                                        startRow: existingRange.StartRow, startColumn: existingRange.EndColumn + 1));
                                return;
                            }

                        // Mirror of CoveringTop: a full-width band below, plus left and right
                        // strips from the new range's top down to the island's bottom row.
                        case CellRangeOverlap.CoveringBottom:
                            {
                                Add(cellRange.Copy(
                                        startRow: existingRange.EndRow + 1));
                                Add(cellRange.Copy(endRow: existingRange.EndRow, 
                                        endColumn: existingRange.StartColumn - 1));
                                Add(cellRange.Copy(endRow: existingRange.EndRow, 
                                        startColumn: existingRange.EndColumn + 1));
                                return;
                            }

                        // Only the columns to the right of the island stick out.
                        case CellRangeOverlap.AcrossRight:
                            {
                                Add(cellRange.Copy(
                                    startColumn: existingRange.EndColumn + 1));
                                return;
                            }

                        // Only the columns to the left of the island stick out.
                        case CellRangeOverlap.AcrossLeft:
                            {
                                Add(cellRange.Copy(
                                    endColumn: existingRange.StartColumn - 1));
                                return;
                            }

                        // The new range starts inside the island's columns and runs past its right
                        // side, its top and its bottom. This gives a band above, a strip to the
                        // right within the island's rows, and a band below.
                        case CellRangeOverlap.CoveringRight:
                            {
                                Add(cellRange.Copy(
                                        endRow: existingRange.StartRow - 1));
                                Add(cellRange.Copy(
                                        startRow: existingRange.StartRow, 
                                        startColumn: existingRange.EndColumn + 1, 
                                        endRow: existingRange.EndRow));
                                Add(cellRange.Copy(startRow: existingRange.EndRow + 1));
                                return;
                            }

                        // Mirror of CoveringRight on the left side.
                        case CellRangeOverlap.CoveringLeft:
                            {
                                Add(cellRange.Copy(
                                        endRow: existingRange.StartRow - 1));
                                Add(cellRange.Copy(
                                        startRow: existingRange.StartRow, 
                                        endColumn: existingRange.StartColumn - 1, 
                                        endRow: existingRange.EndRow));
                                Add(cellRange.Copy(startRow: existingRange.EndRow + 1));
                                return;
                            }

                        // The new range's top-left corner is inside the island. This keeps the
                        // strip to the right down to the island's bottom row, then the full-width
                        // band below.
                        case CellRangeOverlap.AcrossBottomRight:
                            {
                                Add(cellRange.Copy(
                                    startColumn: existingRange.EndColumn + 1,
                                    endRow: existingRange.EndRow));
                                Add(cellRange.Copy(
                                    startRow: existingRange.EndRow + 1));
                                return;
                            }
                        // The top-right corner is inside the island. This keeps the strip to the
                        // left down to the island's bottom row, then the band below.
                        case CellRangeOverlap.AcrossBottomLeft:
                            {
                                Add(cellRange.Copy(
                                    endRow: existingRange.EndRow, 
                                    endColumn: existingRange.StartColumn - 1));
                                Add(cellRange.Copy(
                                    startRow: existingRange.EndRow + 1));
                                return;
                            }

                        // The bottom-right corner is inside the island. This keeps the band above,
                        // then the strip to the left starting at the island's top row.
                        case CellRangeOverlap.AcrossTopLeft:
                            {
                                Add(cellRange.Copy(
                                    endRow: existingRange.StartRow - 1));
                                Add(cellRange.Copy(
                                    startRow: existingRange.StartRow,
                                    endColumn: existingRange.StartColumn - 1));
                                return;
                            }

                        // The bottom-left corner is inside the island. This keeps the band above,
                        // then the strip to the right starting at the island's top row.
                        case CellRangeOverlap.AcrossTopRight:
                            {
                                Add(cellRange.Copy(
                                        endRow: existingRange.StartRow - 1));
                                Add(cellRange.Copy(
                                        startRow: existingRange.StartRow, 
                                        startColumn: existingRange.EndColumn + 1));
                                return;
                            }
                    }
                }

                // Reached only when the range is Separate from every island and Extends none of
                // them.
                _cellIslands.Add(cellRange);
            }
        }

        /// <summary>
        /// Keeps the large range whole: islands it covers are removed, islands it partly overlaps
        /// are cut back, and the range itself is appended at the end. Walking from the last index
        /// down lets RemoveAt(i) run without shifting the indices still to be visited, and pieces
        /// appended by AddRange sit beyond i, so this loop never visits them again.
        /// </summary>
        private void AddWithPriority(CellRange cellRange)
        {
            // Insert in reverse order, such that the new cell ranges are more easily merged with the large cell ranges already added near the end.
            for (int i = _cellIslands.Count - 1; i >= 0; i--)
            {
                var existingRange = _cellIslands[i];

                // Edges are inclusive here, as in Add.
                switch (CalculateOverlap(cellRange, existingRange))
                {
                    case CellRangeOverlap.Within:
                        {
                            // This cell is contained within the existing range thus it is not added.
                            return;
                        }

                    // The island lies inside the new range, so it is dropped and the loop moves on
                    // to the next lower index.
                    case CellRangeOverlap.Covering:
                        _cellIslands.RemoveAt(i);
                        break;

                    case CellRangeOverlap.Separate:
                        // A separate island matters only when Extends reports true. Both ranges
                        // are then replaced by their Bounding range, which is run through
                        // AddWithPriority again from the end of the list.
                        if (cellRange.Extends(existingRange))
                        {
                            _cellIslands.RemoveAt(i);
                            AddWithPriority(cellRange.Bounding(existingRange));
                            return;
                        }
                        break;

                    // Every partial overlap, meaning any pattern other than Within, Covering or
                    // Separate, lands here.
                    default:

                        // Whole-column and whole-row islands are not cut here. Instead the new
                        // range is split, and each piece re-enters AddWithPriority on its own.
                        if (existingRange.IsColumnReference || existingRange.IsRowReference)
                        {
                            // The newly added range covers a part of an existing entire column or row reference.
                            // Add the cell ranges of the part that it does not cover
                            var cleanedCellRangesForNewRange = cellRange.Except(existingRange);
                            foreach (var cleanedCellRange in cleanedCellRangesForNewRange)
                            {
                                AddWithPriority(cleanedCellRange);
                            }
                            return;
                        }
                        else
                        {
                            // The newly added range overlaps one we have already.
                            _cellIslands.RemoveAt(i);
                            // The island's leftover pieces are appended beyond index i. The loop
                            // then continues, so lower islands are still checked against the new
                            // range.
                            _cellIslands.AddRange(existingRange.Except(cellRange));
                            break;
                        }
                }
            }
            // Reached unless the range was Within an island, was merged, or was split against a
            // whole-line island; in every other case it ends up at the end of the list.
            _cellIslands.Add(cellRange);
        }

        /// <summary>
        /// Ranges are added one at a time in the given order. Splitting depends on what is already
        /// stored, so a different order can produce a different set of islands.
        /// </summary>
        public void Add(IEnumerable<CellRange> cellRanges)
        {
            foreach (var cellRange in cellRanges)
            {
                Add(cellRange);
            }
        }

        /// <summary>
        /// Cuts each island the given range touches down to the rectangles outside it, and the
        /// leftovers go back through Add, which may merge or reroute them. The loop runs downward
        /// for the same index reason as in AddWithPriority.
        /// </summary>
        public void Remove(CellRange cellRange)
        {
            for (int i = _cellIslands.Count - 1; i >= 0; i--)
            {
                // Add calls made for higher indices can merge islands away and shrink the list, so
                // an index still to be visited may no longer exist.
                if (i < _cellIslands.Count)
                {
                    var existingRange = _cellIslands[i];
                    // With includeEdges false, each bit is set only when the island has cells
                    // beyond the removed range on that side. For example, removing rows 1–3 from
                    // an island on rows 1–10 sets no top bit, because nothing of the island lies
                    // above row 1.
                    var overlapType = CalculateOverlap(cellRange, existingRange, false);
                    switch (overlapType)
                    {
                        case CellRangeOverlap.Separate:
                            continue;

                        // The island has cells on all four sides of the removed range. It becomes
                        // a band above, a band below, and left and right strips in the removed
                        // rows, and the method then returns without checking lower indices.
                        case CellRangeOverlap.Within:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endRow: cellRange.StartRow - 1));
                                Add(existingRange.Copy(startRow: cellRange.EndRow + 1));
                                Add(existingRange.Copy(
                                    startRow: cellRange.StartRow, endColumn: cellRange.StartColumn - 1,
                                    endRow: cellRange.EndRow));
                                Add(existingRange.Copy(
                                    startRow: cellRange.StartRow, startColumn: cellRange.EndColumn + 1,
                                    endRow: cellRange.EndRow));
                                return;
                            }

                        // No part of the island remains on any side, so the whole island is
                        // dropped.
                        case CellRangeOverlap.Covering:
                            _cellIslands.RemoveAt(i);
                            continue;

                        // The island extends left and right of the removed range but not above or
                        // below it, so it splits into a left part and a right part.
                        case CellRangeOverlap.AcrossHeight:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endColumn: cellRange.StartColumn - 1));
                                Add(existingRange.Copy(startColumn: cellRange.EndColumn + 1));
                                continue;
                            }

                        // The island extends above and below the removed range but not to either
                        // side, so it splits into a part above and a part below.
                        case CellRangeOverlap.AcrossWidth:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endRow: cellRange.StartRow - 1));
                                Add(existingRange.Copy(startRow: cellRange.EndRow + 1));
                                continue;
                            }

                        // The island remains below and on both sides. This leaves a full-width
                        // band below, plus left and right strips from the island's top down to the
                        // removed range's bottom row.
                        case CellRangeOverlap.AcrossTop:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(startRow: cellRange.EndRow + 1));
                                Add(existingRange.Copy(endRow: cellRange.EndRow,
                                    endColumn: cellRange.StartColumn - 1));
                                Add(existingRange.Copy(endRow: cellRange.EndRow,
                                    startColumn: cellRange.EndColumn + 1));
                                continue;
                            }

                        // Mirror of AcrossTop: a full-width band above, plus left and right strips
                        // from the removed range's top row downward.
                        case CellRangeOverlap.AcrossBottom:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endRow: cellRange.StartRow - 1));
                                Add(existingRange.Copy(startRow: cellRange.StartRow,
                                    endColumn: cellRange.StartColumn - 1));
                                Add(existingRange.Copy(startRow: cellRange.StartRow,
                                    startColumn: cellRange.EndColumn + 1));
                                continue;
                            }

                        // Only the part of the island below the removed range survives.
                        case CellRangeOverlap.CoveringTop:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(startRow: cellRange.EndRow + 1));
                                continue;
                            }

                        // Only the part of the island above the removed range survives.
                        case CellRangeOverlap.CoveringBottom:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endRow: cellRange.StartRow - 1));
                                continue;
                            }

                        // The island remains above, below and to the left only. This leaves a band
                        // above, a strip to the left within the removed rows, and a band below.
                        case CellRangeOverlap.AcrossRight:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endRow: cellRange.StartRow - 1));
                                Add(existingRange.Copy(startRow: cellRange.StartRow,
                                    endColumn: cellRange.StartColumn - 1, endRow: cellRange.EndRow));
                                Add(existingRange.Copy(startRow: cellRange.EndRow + 1));
                                continue;
                            }

                        // Mirror of AcrossRight: a band above, a strip to the right within the
                        // removed rows, and a band below.
                        case CellRangeOverlap.AcrossLeft:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endRow: cellRange.StartRow - 1));
                                Add(existingRange.Copy(startRow: cellRange.StartRow,
                                    startColumn: cellRange.EndColumn + 1, endRow: cellRange.EndRow));
                                Add(existingRange.Copy(startRow: cellRange.EndRow + 1));
                                continue;
                            }

                        // Only the columns of the island to the left of the removed range survive.
                        case CellRangeOverlap.CoveringRight:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endColumn: cellRange.StartColumn - 1));
                                continue;
                            }

                        // Only the columns of the island to the right of the removed range
                        // survive.
                        case CellRangeOverlap.CoveringLeft:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(startColumn: cellRange.EndColumn + 1));
                                continue;
                            }

                        // The island remains above and to the left. This leaves the band above,
                        // and the strip to the left from the removed range's top row to the
                        // island's bottom.
                        case CellRangeOverlap.AcrossBottomRight:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endRow: cellRange.StartRow - 1));
                                Add(existingRange.Copy(startRow: cellRange.StartRow,
                                    endColumn: cellRange.StartColumn - 1));
                                continue;
                            }

                        // The island remains above and to the right. This leaves the band above,
                        // and the strip to the right from the removed range's top row to the
                        // island's bottom.
                        case CellRangeOverlap.AcrossBottomLeft:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endRow: cellRange.StartRow - 1));
                                Add(existingRange.Copy(startRow: cellRange.StartRow,
                                    startColumn: cellRange.EndColumn + 1));
                                continue;
                            }

                        // The island remains to the right and below. This leaves the strip to the
                        // right down to the removed range's bottom row, and the full-width band
                        // below.
                        case CellRangeOverlap.AcrossTopLeft:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(startColumn: cellRange.EndColumn + 1, endRow: cellRange.EndRow));
                                Add(existingRange.Copy(startRow: cellRange.EndRow + 1));
                                continue;
                            }

                        // The island remains to the left and below. This leaves the strip to the
                        // left down to the removed range's bottom row, and the full-width band
                        // below.
                        case CellRangeOverlap.AcrossTopRight:
                            {
                                _cellIslands.RemoveAt(i);
                                Add(existingRange.Copy(endColumn: cellRange.StartColumn - 1, endRow: cellRange.EndRow));
                                Add(existingRange.Copy(startRow: cellRange.EndRow + 1));
                                continue;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Each range is removed in turn, in the given order.
        /// </summary>
        public void Remove(IEnumerable<CellRange> cellRanges)
        {
            foreach (var cellRange in cellRanges)
            {
                Remove(cellRange);
            }
        }
        
        /// <summary>
        /// The four low bits stand for one edge each: 0b1000 top, 0b0100 bottom, 0b0010 left and
        /// 0b0001 right. Separate uses the fifth bit, so it cannot equal any four-bit pattern, and
        /// each of the sixteen four-bit patterns has a member here.
        /// </summary>
        private enum CellRangeOverlap : int
        {
            //Separate:
            Separate = 0b_10000,

            //Embedded
            Within = 0b_01111,

            AcrossTop = 0b_00111,
            AcrossTopLeft = 0b_00101,
            AcrossTopRight = 0b_00110,
            AcrossBottom = 0b_01011,
            AcrossBottomLeft = 0b_01001,
            AcrossBottomRight = 0b_01010,
            AcrossLeft = 0b_01101,
            AcrossRight = 0b_01110,
            AcrossWidth = 0b_01100,

            AcrossHeight = 0b_00011,

            Covering = 0b_00000,
            CoveringTop = 0b_00100,
            CoveringBottom = 0b_01000,
            CoveringLeft = 0b_00001,
            /// <summary>
            /// 0b_0010 is the same value as 0b_00010, the left bit on its own.
            /// </summary>
            CoveringRight = 0b_0010,
        }

        /// <summary>
        /// Calculates the overlap between two cell ranges. This is communicated by binary numbers, where:
        /// 10000 means no overlap
        /// 0000 means a covers b
        /// 1000 means the top edge of a lies within the rows of b
        /// 0100 means the bottom edge of a lies within the rows of b
        /// 0010 means the left edge of a lies within the columns of b
        /// 0001 means the right edge of a lies within the columns of b
        /// 1111 means a is within b.
        /// </summary>
        /// <param name="a">Cell range a.</param>
        /// <param name="b">Cell range b.</param>
        /// <returns>Binary number characterizing the overlap</returns>
        private static CellRangeOverlap CalculateOverlap(CellRange a, CellRange b, bool includeEdges = true)
        {
            // Overlap is tested first, so an all-zero pattern below can only mean Covering and
            // never two ranges with no cells in common.
            var overlaps = a.Overlaps(b);
            if (overlaps == false)
            {
                return CellRangeOverlap.Separate;
            }

            int top, bottom, left, right;
            // Inclusive bounds let an edge that lines up with the other range's edge count as
            // inside. For example, a starting at row 1 against b on rows 1–10 sets the top bit.
            if (includeEdges)
            {
                top = a.StartRow >= b.StartRow && a.StartRow <= b.EndRow ? 0b_1000 : 0;
                bottom = a.EndRow >= b.StartRow && a.EndRow <= b.EndRow ? 0b_0100 : 0;
                left = a.StartColumn >= b.StartColumn && a.StartColumn <= b.EndColumn ? 0b_0010 : 0;
                right = a.EndColumn >= b.StartColumn && a.EndColumn <= b.EndColumn ? 0b_0001 : 0;
            }
            else
            {
                // The strict comparisons mean each bit is set only when b has cells beyond that
                // edge of a.
                top = a.StartRow > b.StartRow && a.StartRow <= b.EndRow ? 0b_1000 : 0;
                bottom = a.EndRow >= b.StartRow && a.EndRow < b.EndRow ? 0b_0100 : 0;
                left = a.StartColumn > b.StartColumn && a.StartColumn <= b.EndColumn ? 0b_0010 : 0;
                right = (a.EndColumn >= b.StartColumn) && (a.EndColumn < b.EndColumn) ? 0b_0001 : 0;
            }
            // Example with inclusive edges: a on rows 5–20, columns 2–3 against b on rows 1–10,
            // columns 1–5 gives top 1000, bottom 0, left 0010 and right 0001. That is 1011,
            // AcrossBottom, and Add then keeps rows 11–20 of a.
            return (CellRangeOverlap)(top | bottom | left | right);
        }
        
        /// <summary>
        /// Hands out the List enumerator itself, which throws if Add or Remove changes the list
        /// during enumeration.
        /// </summary>
        public IEnumerator<CellRange> GetEnumerator()
        {
            return _cellIslands.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            // Shows the number of islands, not CellCount.
            return "Count = " + Count;
        }
    }
}
