/*
 * Pairs each item with its zero-based position, lazily: (x, 0), (y, 1).
 */
namespace BellaTro.SourceInspector.Analysis.Utility;

public static class EnumerableExtensions
{
    public static IEnumerable<(T Item, int Index)> WithIndex<T>(this IEnumerable<T> items)
        => items.Select((item, index) => (item, index));
}
