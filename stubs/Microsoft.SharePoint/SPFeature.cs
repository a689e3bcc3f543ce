// Stand-in for Microsoft.SharePoint.SPFeature and SPFeatureCollection: the features activated on a web
// (Feature elements of a Web), found by definition id.
using System;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPFeature
    {
        internal Guid id;
    }

    public class SPFeatureCollection : SPBaseCollection<SPFeature>
    {
        private readonly SPWeb mWeb;

        internal SPFeatureCollection(SPWeb web) : base(() => web.features)
        {
            mWeb = web;
        }

        public SPFeature this[Guid featureId]
        {
            get { return mWeb.features.FirstOrDefault(f => f.id == featureId); }
        }

        public void Remove(Guid featureId, bool force)
        {
            mWeb.features.RemoveAll(f => f.id == featureId);
            SPStandIn.Save();
        }
    }
}
