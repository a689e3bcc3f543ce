// Stand-in for Microsoft.Office.Server.Search.Administration.Mapping and MappingCollection: which
// crawled property (property set, name, variant type) feeds which managed property.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Server.Search.Administration
{
    public class Mapping
    {
        private readonly Guid mPropset;
        private readonly string mName;
        private readonly int mVariantType;
        private readonly int mManagedPid;

        public Mapping(Guid crawledPropset, string crawledPropertyName, int crawledVariantType, int managedPid)
        {
            mPropset = crawledPropset;
            mName = crawledPropertyName;
            mVariantType = crawledVariantType;
            mManagedPid = managedPid;
        }

        public Guid CrawledPropset
        {
            get { return mPropset; }
        }

        public string CrawledPropertyName
        {
            get { return mName; }
        }

        public int CrawledVariantType
        {
            get { return mVariantType; }
        }

        public int ManagedPid
        {
            get { return mManagedPid; }
        }
    }

    public class MappingCollection : IEnumerable
    {
        private readonly List<Mapping> mItems = new List<Mapping>();

        public void Add(Mapping mapping)
        {
            mItems.Add(mapping);
        }

        public IEnumerator GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }
}
