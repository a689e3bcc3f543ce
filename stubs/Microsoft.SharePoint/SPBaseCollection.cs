// Stand-in for the SharePoint object model's collections: a view of the in-memory farm, enumerated as
// a snapshot so that the code may delete while it walks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPBaseCollection<T> : IEnumerable<T>, ICollection
    {
        internal readonly Func<IEnumerable<T>> Source;

        internal SPBaseCollection(Func<IEnumerable<T>> source)
        {
            Source = source;
        }

        public int Count
        {
            get { return Source().Count(); }
        }

        public T this[int index]
        {
            get { return Source().ElementAt(index); }
        }

        /// <summary>The member whose URL is the given one or ends in it (a name).</summary>
        internal T ByUrl(string url, Func<T, string> urlOf)
        {
            string tail = url.Trim('/');
            T found = Source().FirstOrDefault(m => urlOf(m).Equals(tail, StringComparison.OrdinalIgnoreCase)
                || urlOf(m).EndsWith("/" + tail, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                throw new ArgumentException("The object " + url + " does not exist.");
            return found;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Source().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)Source().ToList()).CopyTo(array, index);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }
    }
}
