/*
 * Wraps a Dictionary so that each indexer get or set and each TryGetValue call runs under one
 * private lock. A missing key throws from the getter but makes TryGetValue return false, and a set
 * adds or replaces. Separate calls are not atomic together.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace OceanView.Model.Helpers
{
    public class SafeDictionary<TKey, TValue>
    {
        private readonly object _Padlock = new object();
        private readonly Dictionary<TKey, TValue> _Dictionary = new Dictionary<TKey, TValue>();

        public TValue this[TKey key]
        {
            get
            {
                lock (_Padlock)
                {
                    return _Dictionary[key];
                }
            }
            set
            {
                lock (_Padlock)
                {
                    _Dictionary[key] = value;
                }
            }
        }

        public Boolean TryGetValue(TKey key, out TValue value)
        {
            lock (_Padlock)
            {
                return _Dictionary.TryGetValue(key, out value);
            }
        }
    }
}
