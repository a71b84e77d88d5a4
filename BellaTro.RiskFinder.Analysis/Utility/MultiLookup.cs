using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    /// <summary>
    /// Dictionary-like structure (implementing the ILookup interface) that maps from key -> set of values.
    /// </summary>
    public class MultiLookup<TKey, TValue> : ILookup<TKey, TValue>
    {
        /// <summary>
        /// A set can be empty only through the key-list constructor or by adding an empty sequence.
        /// Remove drops a key once its set empties.
        /// </summary>
        private readonly Dictionary<TKey, HashSet<TValue>> _contents = new();

        public MultiLookup()
        {
        }

        public MultiLookup(IEnumerable<TKey> keys)
        {
            foreach (var key in keys)
            {
                _contents[key] = new HashSet<TValue>();
            }
        }

        /// <summary>
        /// Values sharing a key merge into one set, and equal values collapse.
        /// </summary>
        public MultiLookup(IEnumerable<TValue> values, System.Func<TValue, TKey> keySelector)
        {
            foreach (var value in values)
            {
                Add(keySelector(value), value);
            }
        }

        /// <summary>
        /// An absent key throws KeyNotFoundException rather than giving an empty sequence, so check
        /// with Contains or TryGetValues first.
        /// </summary>
        public IEnumerable<TValue> this[TKey key] => _contents[key];

        public IEnumerable<TKey> Keys => _contents.Keys;

        public IEnumerable<TValue> Values => _contents.Values.SelectMany(x => x);

        /// <summary>
        /// Counts keys, not values, including keys whose set is empty.
        /// </summary>
        public int Count => _contents.Count;

        /// <summary>
        /// Add a single value with a specified key. Create a new value set for this key if this is the first
        /// value for this key.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            if (!Contains(key))
            {
                _contents[key] = new();
            }
            _contents[key].Add(value);
        }

        /// <summary>
        /// Add a set of values with a specified key. Create a new value set for this key if the key is not in the lookup
        /// already. Union the values otherwise.
        /// </summary>
        public void Add(TKey key, IEnumerable<TValue> values)
        {
            if (!Contains(key))
            {
                // The values are copied into a new set, so later changes to the argument do not
                // reach the lookup.
                _contents[key] = new HashSet<TValue>(values);
            }
            else
            {
                _contents[key].UnionWith(values);
            }
        }

        /// <summary>
        /// Try to get a value collection from a key in the lookup. Return true or false if the key was found.
        /// </summary>
        public bool TryGetValues(TKey key, out ICollection<TValue> value)
        {
            if (Contains(key))
            {
                // This is the live set. Changes through it alter the lookup, and emptying it does
                // not remove the key.
                value = _contents[key];
                return true;
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Remove a value from a key. Removes the key from the lookup if the number of values for this key
        /// is 0 afterwards.
        /// </summary>
        public void Remove(TKey key, TValue value)
        {
            if (!Contains(key))
            {
                // An absent key is a no-op.
                return;
            }
            _contents[key].Remove(value);
            if (_contents[key].Count == 0)
            {
                _contents.Remove(key);
            }
        }

        /// <summary>
        /// Remove an entire key and all its values from the lookup.
        /// </summary>
        public void RemoveKey(TKey key)
        {
            _contents.Remove(key);
        }

        /// <summary>
        /// Does this lookup contain a certain key?
        /// </summary>
        public bool Contains(TKey key)
        {
            return _contents.ContainsKey(key);
        }

        /// <summary>
        /// Groupings hold only the key and the lookup, so their values are read when enumerated and
        /// reflect later changes.
        /// </summary>
        public IEnumerator<IGrouping<TKey, TValue>> GetEnumerator() => _contents.Select(p => new Grouping
        {
            Key = p.Key,
            Source = this
        }).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Grouping-interface implementation for the multi-values in the lookup structure.
        /// </summary>
        private class Grouping : IGrouping<TKey, TValue>
        {
            public MultiLookup<TKey, TValue> Source { get; set; }

            public TKey Key { get; set; }

            public IEnumerator<TValue> GetEnumerator()
            {
                // The key may have been removed after the grouping was created; such a grouping
                // yields nothing.
                if (!Source.Contains(Key)) yield break;

                foreach (var result in Source[Key])
                    yield return result;
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
