/*
 * Maps each key to a set of values, so adding the same value under a key twice keeps one copy. It
 * can be enumerated as groupings, one per key, or flattened into all values through its
 * IEnumerable<TValue> view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BellaTro.Explore.Engine.Utility;

public class MultiLookup<TKey, TValue> : ILookup<TKey, TValue>, IEnumerable<TValue>
{
    /// <summary>
    /// A missing key throws from the dictionary; GetOrDefault returns an empty list instead.
    /// </summary>
    public IEnumerable<TValue> this[TKey key] => _contents[key];

    public IEnumerable<TKey> Keys => _contents.Keys;

    /// <summary>
    /// Counts keys, not values.
    /// </summary>
    public int Count => _contents.Count;

    public IEnumerable<TValue> Values => _contents.Values.SelectMany(x => x);

    private readonly Dictionary<TKey, HashSet<TValue>> _contents = new();

    public void Add(TKey key, TValue value)
    {
        if (!Contains(key))
        {
            _contents[key] = new HashSet<TValue>();
        }

        _contents[key].Add(value);
    }

    public IEnumerable<TValue> GetOrDefault(TKey key) => Contains(key) ? this[key] : new List<TValue>();

    public bool Contains(TKey key) => _contents.ContainsKey(key);

    /// <summary>
    /// Reads from its MultiLookup only when enumerated, and yields nothing if the key is absent at
    /// that point.
    /// </summary>
    private class Grouping : IGrouping<TKey, TValue>
    {
        public MultiLookup<TKey, TValue> Source { get; set; }
        public TKey Key { get; set; }

        public IEnumerator<TValue> GetEnumerator()
        {
            if (!Source.Contains(Key)) yield break;

            foreach (TValue value in Source[Key]) yield return value;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public IEnumerator<IGrouping<TKey, TValue>> GetEnumerator() => _contents.Select(x => new Grouping { Source = this, Key = x.Key }).GetEnumerator();

    IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator() => _contents.Values.SelectMany(x => x).GetEnumerator();

    /// <summary>
    /// The non-generic enumerator follows the public one and yields groupings, not values.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
