/*
 * Implements a set of arbitrary objects by using the keys of a private Hashtable whose values are
 * always null. Membership, count, copying and enumeration all read the key collection, so equality
 * and hashing follow each object's Equals and GetHashCode.
 */
using System;
using System.Collections;

namespace ElsaRio
{
    public class HashSet
    {
        private readonly Hashtable impl = new Hashtable();

        public HashSet() : base()
        {
        }

        public void Add(Object o)
        {
            // Uses the indexer rather than Hashtable.Add, so adding an existing element overwrites
            // it without throwing, and the count stays unchanged; a null element throws
            // ArgumentNullException.
            impl[o] = null;
        }

        public void AddAll(IEnumerable e)
        {
            foreach(Object o in e)
                Add(o);
        }

        public void Clear()
        {
            impl.Clear();
        }

        public bool Contains(Object o)
        {
            return impl.ContainsKey(o);
        }

        public void CopyTo(Array array, int index)
        {
            // Copies elements in the Hashtable's bucket order, which is not insertion order.
            impl.Keys.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return impl.Count;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Adding or removing elements during enumeration invalidates this enumerator.
            return impl.Keys.GetEnumerator();
        }

        public bool IsEmpty
        {
            get
            {
                return impl.Count == 0;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                // A Hashtable built by its default constructor is not synchronized, so this
                // returns false.
                return impl.IsSynchronized;
            }
        }

        public void Remove(Object o)
        {
            // Removing an element that is not present does nothing.
            impl.Remove(o);
        }

        public void RemoveAll(IEnumerable e)
        {
            foreach(Object o in e)
                Remove(o);
        }

        public Object SyncRoot
        {
            get
            {
                return impl.SyncRoot;
            }
        }
    }
}
