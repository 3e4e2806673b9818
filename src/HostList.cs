/*
 * Adapts delegates over a natively kept list into IList<T> so that Collection<T> can wrap it.
 * Nothing is stored here, so each read and write goes through the delegates and reflects the
 * native list at that moment. Count is read anew on every access.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A live view of a list a control keeps natively: every call goes to the control. Without its
    /// own set and clear, setting removes then inserts, and clearing removes from the last item.
    /// </summary>
    internal sealed class HostList<T> : IList<T>
    {
        private readonly Func<int> _count;
        private readonly Func<int, T> _get;
        private readonly Action<int, T> _insert;
        private readonly Action<int, T> _set;
        private readonly Action<int> _removeAt;
        private readonly Action _clear;

        internal HostList(Func<int> count, Func<int, T> get, Action<int, T> insert, Action<int> removeAt, Action<int, T> set = null, Action clear = null)
        {
            _count = count;
            _get = get;
            _insert = insert;
            _removeAt = removeAt;
            // Without a set delegate, setting index 2 removes item 2 and then inserts the new item
            // at 2, which leaves the count unchanged.
            _set = set ?? ((index, item) => { removeAt(index); insert(index, item); });
            // Clearing runs from the last index down, so each removal leaves the lower indexes in
            // place; the count is read once, at the start.
            _clear = clear ?? (() => { for (int i = count() - 1; i >= 0; i--) removeAt(i); });
        }

        public T this[int index] { get { return _get(index); } set { _set(index, value); } }
        public int Count => _count();
        public bool IsReadOnly => false;
        /// <summary>
        /// Inserting at the current Count appends the item.
        /// </summary>
        public void Add(T item) => _insert(Count, item);
        public void Clear() => _clear();
        public bool Contains(T item) => IndexOf(item) >= 0;
        public void Insert(int index, T item) => _insert(index, item);
        public void RemoveAt(int index) => _removeAt(index);

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (T item in this)
                array[arrayIndex++] = item;
        }

        public int IndexOf(T item)
        {
            // Count and each item are fetched on every step, so searching n items can take n
            // native reads plus n count reads.
            for (int i = 0; i < Count; i++)
            {
                if (EqualityComparer<T>.Default.Equals(_get(i), item))
                    return i;
            }
            return -1;
        }

        public bool Remove(T item)
        {
            int index = IndexOf(item);
            if (index >= 0)
                _removeAt(index);
            return index >= 0;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return _get(i);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
