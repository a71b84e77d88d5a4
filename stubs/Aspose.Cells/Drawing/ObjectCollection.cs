// Replacement for Aspose.Cells (a commercial library that cannot be had here): the list behind the object
// collections of this replacement (charts, series, pictures, tables, pivot tables, connections, ...), so that
// foreach, LINQ, Count and the integer indexer work on all of them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Cells.Drawing
{
    public abstract class ObjectCollection<T> : IEnumerable<T>
    {
        private readonly Func<IEnumerable<T>> _load;
        private List<T> _items;

        internal ObjectCollection(Func<IEnumerable<T>> load = null)
        {
            _load = load;
        }

        /// <summary>The items, read on first use.</summary>
        internal List<T> Items => _items ??= _load == null ? new List<T>() : new List<T>(_load());

        public int Count => Items.Count;

        public T this[int index] => Items[index];

        public T Find(Predicate<T> match) => Items.Find(match);

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
