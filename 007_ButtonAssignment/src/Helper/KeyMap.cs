/*
 * Keeps keys and values in two parallel lists, so the pair added n-th sits at index n-1 in both,
 * and lookups in either direction use a linear search. Duplicate keys and values are allowed, and
 * every lookup returns the first match.
 */
using System;
using System.Collections.Generic;

namespace Helper
{
    public class KeyMap<TKey,TValue>
    {
        private List<TKey> m_KeyList;
        private List<TValue> m_ValueList;

        public KeyMap()
        {
            m_KeyList = new List<TKey>();
            m_ValueList = new List<TValue>();
        }

        public int Add(TKey key, TValue value)
        {
            // Null keys or values are refused with -1; for non-nullable value types these checks
            // never fire.
            if (key == null)
            {
                return -1;
            }
            if (value == null)
            {
                return -1;
            }
 
            m_KeyList.Add(key);
            m_ValueList.Add(value);

            // Returns the new count, one more than the pair's index, so the first Add returns 1.
            return m_KeyList.Count;
        }

        public int IndexOf(TKey key)
        {
            if (key == null)
            {
                return -1;
            }

            return m_KeyList.IndexOf(key);
        }

        public int IndexOf(TValue value)
        {
            if (value == null)
            {
                return -1;
            }

            return m_ValueList.IndexOf(value);
        }

        public void Clear()
        {
            this.m_KeyList.Clear();
            this.m_ValueList.Clear();
        }

        public TValue[] GetValueList()
        {
            if (this.m_ValueList == null)
            {
                return null;
            }
            // ToArray returns a new array, so changing it leaves the map unchanged.
            return this.m_ValueList.ToArray();
        }

        public TKey[] GetKeyList()
        {
            if (this.m_KeyList == null)
            {
                return null;
            }

            return this.m_KeyList.ToArray();
        }

        /// <summary>
        /// Returns object, so value types come back boxed and an absent key gives null.
        /// </summary>
        public object GetValue(TKey key)
        {
            int index = IndexOf(key);
            if (index < 0)
            {
                return null;
            }

            return m_ValueList[index];       
        }

        public object GetKey(TValue value)
        {
            int index = IndexOf(value);
            if (index < 0)
            {
                return null;
            }

            return m_KeyList[index];
        }
    }
}
