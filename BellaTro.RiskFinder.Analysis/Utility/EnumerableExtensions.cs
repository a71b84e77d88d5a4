using System.Collections.Generic;
using System.Linq;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Returns the hashcode of the items in the collection in a way that would be the same for 2 collections with
        /// equivalent items in different order.
        /// </summary>
        /// <param name="sequence">Items to get an "unordered" hash code from.</param>
        /// <typeparam name="T">Type of the items in the collection</typeparam>
        public static int GetUnorderedHashCode<T>(this IEnumerable<T> sequence)
        {
            // XOR is order-independent. An empty sequence throws, a null item throws, and an item
            // present twice cancels itself out.
            return sequence
                .Select(item => item.GetHashCode())
                .Aggregate((total, nextCode) => total ^ nextCode);
        }

        /// <summary>
        /// Returns the hashcode of the items in the collection in a way that would be different for 2 collections with
        /// equivalent items in different order.
        /// </summary>
        /// <param name="sequence">Items to get an "ordered" hash code from.</param>
        /// <typeparam name="T">Type of the items in the collection</typeparam>
        public static int GetOrderedHashCode<T>(this IEnumerable<T> sequence)
        {
            // To not have symmetric hash codes, we must use the item's index as a seed
            return sequence
                .Select((item, index) => item.GetHashCode() * index)
                .Aggregate((total, nextCode) => total ^ nextCode);
        }

        /// <summary>
        /// Get "ranges" of consecutive numbers from the source.
        /// </summary>
        public static IEnumerable<(int from, int to)> GetConsecutiveRanges(this IEnumerable<int> source)
        {
            // Enumerates the source once and lazily; an empty source yields nothing.
            using var enumerator = source.GetEnumerator();
            if (!enumerator.MoveNext()) yield break;

            var previous = enumerator.Current;
            var current = (from: previous, to: enumerator.Current);
            while (enumerator.MoveNext())
            {
                // Only a step of exactly +1 extends a group, so [1,2,3,5,4] gives
                // (1,3),(5,5),(4,4), and a repeat splits: [1,1,2] gives (1,1),(1,2).
                if (enumerator.Current - previous == 1)
                {
                    // Current group continues
                    current = (current.from, enumerator.Current);
                }
                else
                {
                    // Start new group
                    yield return current;
                    current = (from: enumerator.Current, to: enumerator.Current);
                }
                previous = enumerator.Current;
            }
            // Final group
            yield return current;
        }

        /// <summary>
        /// Add indexes to items in the source.
        /// </summary>
        public static IEnumerable<(T item, int index)> WithIndex<T>(this IEnumerable<T> items)
        {
            return items.Select((item, index) => (item, index));
        }

        /// <summary>
        /// Get the items at the given indexes of the source, in the order of the source.
        /// </summary>
        public static IEnumerable<T> SelectItems<T>(this IEnumerable<T> items, IEnumerable<int> indexes)
        {
            // Indexes outside the source and duplicate indexes have no effect; output order
            // follows the source, not the index list.
            var indexSet = indexes.ToHashSet();
            return items.Where((item, index) => indexSet.Contains(index));
        }
    }
}
