/*
 * Small helpers: splitting integers into consecutive runs, reading a connection-string key as null
 * when it is missing, and reusing an equal list element.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace BellaTro.Explore.Engine.Extensions;

public static class EnumerableExtensions
{
  public static IEnumerable<(int start, int end)> GetConsecutiveRanges(this IEnumerable<int> i)
  {
    using var enumerator = i.GetEnumerator();
    var isFirst = enumerator.MoveNext();

    // empty sequence => empty sequence
    if (!isFirst)
      yield break;

    var previousElement = enumerator.Current;
    var currentRange = (start: previousElement, end: enumerator.Current);

    // at this point we know we have at least one element
    while (enumerator.MoveNext())
    {
      // Only a step of exactly +1 extends the run; any other gap, repeat or descent closes it, so
      // 1,2,3,5,6,9 yields (1,3), (5,6), (9,9).
      if (enumerator.Current - previousElement != 1)
      {
        yield return currentRange;
        currentRange = (enumerator.Current, enumerator.Current);
      }
      else
      {
        currentRange = (currentRange.start, enumerator.Current);
      }

      previousElement = enumerator.Current;
    }

    // Emits the final open run.
    yield return currentRange;
  }

  public static object? GetValueOrDefault(this DbConnectionStringBuilder i, string key)
  {
    if (!i.TryGetValue(key, out var value))
      return null;
    return value;
  }

  /// <summary>
  /// Matching uses IndexOf equality, so an equal existing element is returned instead of the
  /// argument.
  /// </summary>
  public static T FindOrAdd<T>(this List<T> i, T item)
  {
    var index = i.IndexOf(item);
    if (index == -1)
    {
      i.Add(item);
    }
    else
    {
      item = i[index];
    }

    return item;
  }
}
