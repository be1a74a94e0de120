/*
 * Keeps a list of distinct strings compared without regard to case, and generates new names from
 * BaseName plus a counter. _data keeps insertion order and _lookup answers membership; every
 * change goes to both, so Count stays in step.
 */
using System;
using System.Collections;
using System.Resources;

namespace Agilent.BRARENIA.SPT.Tools
{
    public class CagUniqStrList
    {
        protected const int DefaultSize = 16;
        private ArrayList _data;
        private Hashtable _lookup;

        public CagUniqStrList() : this(DefaultSize)
        {
        }

        private string m_strBaseName = "";

        public CagUniqStrList(int capacity) 
        {
            _data = new ArrayList(capacity);
            _lookup = new Hashtable(capacity, CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
        }

        public string CreateUniqName()
        {
            // Counts up from 1 until a free name turns up: with BaseName "Trace" and "Trace1" and
            // "trace2" already held, the result is "Trace3".
            int i = 1;
            string strUniqName = m_strBaseName + i;

            while (!IsUnique(strUniqName))
            {
                strUniqName = m_strBaseName + ++i;
            }
            _data.Insert(_data.Count, strUniqName);
            _lookup.Add(strUniqName, strUniqName);
            return strUniqName;
        }

        public bool Insert(string value)
        {
            // Returns false and stores nothing when the value, in any casing, is already held.
            if (!IsUnique(value))
            {
                return false;
            }
            _data.Insert(_data.Count, value);
            _lookup.Add(value, value);
            return true;
        }

        public void Remove(string value)
        {
            if (value == null)
            {
                return;
            }
            if (_lookup.Contains(value))
            {
                // The stored string from _lookup, not the argument, is removed from _data, because
                // ArrayList.Remove compares case-sensitively; Remove("TRACE1") still removes a
                // stored "Trace1".
                _data.Remove(_lookup[value]);
                _lookup.Remove(value);
            }
        }

        public bool IsUnique(string value)
        {
            if (_lookup.Count == 0)
            {
                return true;
            }
            return value == null ? false : !_lookup.ContainsKey(value);
        }

        public string BaseName
        {
            get { return this.m_strBaseName; }
            set { this.m_strBaseName = value; }
        }

        public void Clear()
        {
            _data.Clear();
            _lookup.Clear();
        }

        public int Count
        {
            get { return _data.Count; }
        }
    }
}
