/*
 * Maps each key to a set of values and exposes it as an ILookup. Keys seeded by the constructor
 * can exist with no values, and they count toward Count and Contains. Remove, by contrast, drops a
 * key once its last value is gone. Each key's values are a HashSet, so a duplicate is stored once.
 */
using System.Collections;

namespace BellaTro.SourceInspector.Analysis.Utility;

public class MultiLookup<TKey, TValue> : ILookup<TKey, TValue>
{
    private readonly Dictionary<TKey, HashSet<TValue>> _contents = new();

    public MultiLookup() { }

    public MultiLookup(IEnumerable<TKey> keys)
    {
        foreach (var key in keys)
        {
            // Assigns instead of adding, so a repeated key simply gets a fresh empty set.
            _contents[key] = new();
        }
    }

    public void Add(TKey key, TValue value)
    {
        if (!Contains(key))
        {
            _contents[key] = new();
        }

        _contents[key].Add(value);
    }

    public void Add(TKey key, IEnumerable<TValue> values)
    {
        if (!Contains(key))
        {
            _contents[key] = new(values);
        }
        else
        {
            _contents[key].UnionWith(values);
        }
    }

    public bool TryGetValues(TKey key, out ICollection<TValue> value)
    {
        if (Contains(key))
        {
            // Hands out the stored set itself, so changes made through it change this lookup.
            value = _contents[key];
            return true;   
        }

        value = null;
        return false;
    }

    public void Remove(TKey key, TValue value)
    {
        if (!Contains(key))
        {
            return;
        }
        
        _contents[key].Remove(value);

        if (_contents[key].Count == 0)
        {
            _contents.Remove(key);
        }
    }
    
    public void RemoveKey(TKey key) => 
        _contents.Remove(key);

    public bool Contains(TKey key) => 
        _contents.ContainsKey(key);

    public IEnumerator<IGrouping<TKey, TValue>> GetEnumerator() => 
        _contents.Select(p => new Grouping { Key = p.Key, Source = this }).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    /// <summary>
    /// A missing key throws KeyNotFoundException from the dictionary.
    /// </summary>
    public IEnumerable<TValue> this[TKey key] => _contents[key];

    public IEnumerable<TKey> Keys => _contents.Keys;

    public IEnumerable<TValue> Values => _contents.Values.SelectMany(x => x);

    public int Count => _contents.Count;

    private class Grouping : IGrouping<TKey, TValue>
    {
        public MultiLookup<TKey, TValue> Source { get; set; }

        public TKey Key { get; set; }

        /// <summary>
        /// Reads Source when enumerated, so it yields the values current at that moment, and
        /// nothing if the key has since been removed.
        /// </summary>
        public IEnumerator<TValue> GetEnumerator()
        {
            if (Source.Contains(Key))
            {
                foreach (var value in Source[Key])
                {
                    yield return value;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
