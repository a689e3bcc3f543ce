// Stand-in for the SharePoint object model's collections: a view of the in-memory farm, enumerated as
// a snapshot so that the code may delete while it walks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPBaseCollection<T> : IEnumerable<T>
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

        public IEnumerator<T> GetEnumerator()
        {
            return Source().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
