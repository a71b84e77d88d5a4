using Aspose.Cells;

namespace BellaTro.SourceInspector.Analysis.Utility;

/// <summary>
/// Helper class to manage cell ranges.
/// </summary>
public static class CellRangeHelper {
    /// <summary>
    /// Returns the given cell ranges as a collection of non-overlapping ranges.
    /// </summary>
    /// <param name="cellRanges">Cell ranges</param>
    public static IEnumerable<CellRange> GetNonOverlappingRanges(IEnumerable<CellRange> cellRanges) {
        // The collection initializer passes the whole sequence to a single Add call of
        // CellRangeCollection.
        return new CellRangeCollection { cellRanges };
    }
}
