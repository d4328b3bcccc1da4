/*
 * A string-keyed map kept as two parallel lists so Unity can serialize it through SerializeField.
 * Position i in _keys pairs with position i in _values, and every operation is a linear scan that
 * keeps both lists the same length. Looking up or removing a missing key returns default(T)
 * instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Funny.Utility
{
    public class MyDictionary<T>
    {
        public MyDictionary() { }

        [SerializeField]
        private List<string> _keys = new List<string>();
        [SerializeField]
        private List<T> _values = new List<T>();

        public bool ContainsKey(string key)
        {
            int count = _keys.Count;
            for (int i = 0; i < count; ++i)
            {
                if (_keys[i] == key) return true;
            }
            return false;
        }

        public void Add(string key, T t)
        {
            // Goes through the indexer, so adding an existing key overwrites it instead of
            // throwing.
            this[key] = t;
        }

        public T Remove(string key)
        {
            T result = default(T);

            int count = _keys.Count;
            for (int i = 0; i < count; ++i)
            {
                if (_keys[i] == key)
                {
                    result = _values[i];
                    // Both lists drop the same index so the pairing stays aligned.
                    _keys.RemoveAt(i);
                    _values.RemoveAt(i);
                    break;
                }
            }

            return result;
        }

        public T this[string key]
        {
            get
            {
                int count = _keys.Count;
                for (int i = 0; i < count; ++i)
                {
                    if (_keys[i] == key)
                        return _values[i];
                }

                // A missing key and a key stored with default(T) look the same here; ContainsKey
                // tells them apart.
                return default(T);
            }
            set
            {

                int count = _keys.Count;
                int i = 0;
                for (; i < count; ++i)
                {
                    if (_keys[i] == key)
                    {
                        _values[i] = value;
                        break;
                    }
                }
                // The loop runs all the way to count only when no key matched, which is when the
                // pair is appended.
                if (i == count)
                { // not set
                    _keys.Add(key);
                    _values.Add(value);
                }
            }
        }

        public List<string> GetKeys()
        {
            // Returns the live list, so adding or removing through it breaks the pairing with
            // _values.
            return _keys;
        }
    }
}
