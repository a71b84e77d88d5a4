using System.Collections.Generic;
using System.Data.Common;

namespace BellaTro.Explore.Engine.Extensions;

public static class EnumerableExtensions
{
  public static IEnumerable<(int start, int end)> GetConsecutiveRanges(this IEnumerable<int> i)
  {
    using var enum1 = i.GetEnumerator();
    var isFirst = enum1.MoveNext();

    // empty sequence => empty sequence
    if (!isFirst)
      yield break;

    var firstElement = enum1.Current;
    var currentRange = (start: firstElement, end: enum1.Current);

    // at this point we know we have at least one element
    while (enum1.MoveNext())
    {
      if (enum1.Current - firstElement != 1)
      {
        yield return currentRange;
        currentRange = (enum1.Current, enum1.Current);
      }
      else
      {
        currentRange = (currentRange.start, enum1.Current);
      }

      firstElement = enum1.Current;
    }

    yield return currentRange;
  }

  public static object? GetValueOrDefault(this DbConnectionStringBuilder i, string key)
  {
    if (!i.TryGetValue(key, out var value))
      return null;
    return value;
  }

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
