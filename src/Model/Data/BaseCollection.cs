/*
 * Exposes an int-keyed dictionary in two ways: as a collection of Element<T> pairs, and through
 * dictionary-style members that pass straight through to it. Enumeration and CopyTo both build new
 * Element<T> objects, so changing a returned element leaves the stored entry as it was.
 */
#region

using System.Collections.Generic;
using System.Linq;

#endregion

namespace OceanView.Model.Data
{
    public class BaseCollection<T> : ICollection<Element<T>>
    {
        /// <summary>
        /// This dictionary is the only storage, so keys stay unique across both the
        /// Element&lt;T&gt; members and the key-based members.
        /// </summary>
        readonly IDictionary<int, T> _innerDictionary = new Dictionary<int, T>();

        #region ICollection<Element<T>> Members

        public IEnumerator<Element<T>> GetEnumerator()
        {
            // Items come out in the dictionary's enumeration order, which is not sorted by key,
            // and a fresh Element<T> is built for each entry.
            return _innerDictionary.Select(kv => new Element<T> { Key = kv.Key, Value = kv.Value }).GetEnumerator();
        }

        public void Add(Element<T> item)
        {
            // Adding an element whose key is already present throws ArgumentException, exactly as
            // the key-based Add does.
            _innerDictionary.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            _innerDictionary.Clear();
        }

        public bool Contains(Element<T> item)
        {
            // This matches only when the key is present and its stored value is equal under the
            // default equality comparer of T; a matching key alone is not enough.
            return _innerDictionary.Contains(new KeyValuePair<int, T>(item.Key, item.Value));
        }

        public void CopyTo(Element<T>[] array, int arrayIndex)
        {
            // The temporary array holds the entries only, and they are converted into the slots
            // from arrayIndex on; the other slots of the target array stay as they are.
            var length = _innerDictionary.Count;
            var pairs = new KeyValuePair<int, T>[length];
            _innerDictionary.CopyTo(pairs, 0);

            for (var i = 0;
                 i < length;
                 i++)
            {
                // If the target has fewer than arrayIndex + Count slots, IndexOutOfRangeException
                // is thrown partway through, after the earlier slots have already been written.
                array[arrayIndex + i] = new Element<T> { Key = pairs[i].Key, Value = pairs[i].Value };
            }
        }

        public bool Remove(Element<T> item)
        {
            // The cast reaches the pair-based Remove, so the entry is removed only when both key
            // and value match, and false is returned otherwise.
            return ((ICollection<KeyValuePair<int, T>>)_innerDictionary).Remove(new KeyValuePair<int, T>(item.Key, item.Value));
        }

        public int Count
        {
            get { return _innerDictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return _innerDictionary.IsReadOnly; }
        }

        public bool ContainsKey(int key)
        {
            return _innerDictionary.ContainsKey(key);
        }

        public void Add(int key, T value)
        {
            _innerDictionary.Add(key, value);
        }

        public bool Remove(int key)
        {
            return _innerDictionary.Remove(key);
        }

        public bool TryGetValue(int key, out T value)
        {
            return _innerDictionary.TryGetValue(key, out value);
        }

        public T this[int key]
        {
            // Reading a missing key throws KeyNotFoundException; assigning to a key adds the entry
            // or replaces the existing value.
            get { return _innerDictionary[key]; }
            set { _innerDictionary[key] = value; }
        }

        public IEnumerable<int> Keys
        {
            // Keys and Values are the dictionary's own live collections, so later changes show up
            // in them.
            get { return _innerDictionary.Keys; }
        }

        public ICollection<T> Values
        {
            get { return _innerDictionary.Values; }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
