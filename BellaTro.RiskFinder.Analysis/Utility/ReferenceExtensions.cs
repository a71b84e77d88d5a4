using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    /// <summary>
    /// GetCellRanges skips references whose CellRange is null. GetByIndex is lazy, keeps the order
    /// of references, and runs Contains on referenceIndices for each reference.
    /// </summary>
    public static class ReferenceExtensions
    {
        /// <summary>
        ///  Method to stringently extract the cell ranges.
        /// </summary>
        public static IEnumerable<CellRange> GetCellRanges(this IEnumerable<IReference> references) =>
            references.Where(x => x.CellRange != null).Select(x => x.CellRange);

        /// <summary>
        ///  Method to get references by reference index.
        /// </summary>
        public static IEnumerable<IReference> GetByIndex(this IEnumerable<IReference> references,
            IEnumerable<int> referenceIndices) => references.Where(x
            => referenceIndices.Contains(x.ReferenceIndex));
    }
}
