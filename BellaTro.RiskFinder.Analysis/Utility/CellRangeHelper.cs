/*
 * Extension helpers for sets of CellRange. Most of them fill a CellRangeCollection through its
 * collection-initializer Add, trim it with Remove and return it. The others bound, overlap-test,
 * group or sort ranges with LINQ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    /// <summary>
    /// Class containing everything to extract and deal with cell ranges.
    /// </summary>
    public static class CellRangeHelper
    {
        public static IEnumerable<CellRange> GetNonOverlappingRanges(this IEnumerable<CellRange> cellRanges) => new CellRangeCollection { cellRanges };

        /// <summary>
        /// Folds the ranges pairwise with Bounding. An empty sequence makes Aggregate throw
        /// InvalidOperationException, and a single range comes back unchanged.
        /// </summary>
        public static CellRange GetBoundingRanges(this IEnumerable<CellRange> cellRanges) =>
            cellRanges.Aggregate((x1, x2) => x1.Bounding(x2));

        public static bool HasOverlap(this IEnumerable<CellRange> cellRanges1, IEnumerable<CellRange> cellRanges2) => cellRanges1.Any(x => cellRanges2.Any(x.Overlaps));

        /// <summary>
        /// Each key's ranges pass through GetNonOverlappingRanges on their own, so ranges under
        /// different keys may still overlap. Output is ordered by start row only.
        /// </summary>
        public static IEnumerable<(CellRange location, T key)> GroupByConsecutiveCells<T>(this IEnumerable<IGrouping<T, CellRange>> groupedCellRanges) => groupedCellRanges
            .SelectMany(result => GetNonOverlappingRanges(result)
                .Select(location => (location, result.Key)))
            .OrderBy(x => x.location.StartRow);

        public static IEnumerable<CellRange> GetBlockRegions(CellRange location, ExcelAnalysis analysis)
        {
            // The result lists the blocks first, then whatever part of location the collection
            // keeps after those blocks are removed.
            var blocks = analysis.GetBlocks(location, false).ToList();
            var cells = new CellRangeCollection { location };
            cells.Remove(blocks);
            return blocks.Concat(cells);
        }

        public static IEnumerable<CellRange> SortByRowColumn(this IEnumerable<CellRange> cellRanges)
        {
            return cellRanges.OrderBy(x => x.StartRow).ThenBy(x => x.StartColumn);
        }

        public static IEnumerable<CellRange> Except(this IEnumerable<CellRange> cellRanges,
            IEnumerable<CellRange> excludeCellRanges)
        {
            var cellCollection = new CellRangeCollection { cellRanges };
            cellCollection.Remove(excludeCellRanges);
            return cellCollection;
        }
    }
}
