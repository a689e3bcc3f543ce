/*
 * Gathers site-collection details for a reporter derived from RCSPObjectReporter. A helper lists
 * the display names of the features on a site, and a nested result type carries a list of site
 * strings with a flag saying whether more results remain. A static dictionary shared by all
 * instances is also declared.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;

#pragma warning disable 1591

namespace IxveTor
{
    internal sealed class RCSPSiteCollectionReporter : RCSPObjectReporter
    {
        #region Private Fields
        private static readonly Dictionary<string, string> sRSSProperties = new Dictionary<string, string>();
        #endregion

        #region Private Methods
        [ExcludeFromCodeCoverage]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> _GetFeatures(SPSite parentSite)
        {
            // A new list is built on each call, so callers own it; a site with no features yields
            // an empty list rather than null.
            List<string> _features = new List<string>();

            foreach (SPFeature feature in parentSite.Features) _features.Add(feature.Definition.DisplayName);

            return _features;
        }
        #endregion

        internal class SitesResult
        {
            #region Private Fields
            private bool mHasMoreResults;
            private List<string> mSiteList;
            #endregion

            #region Properties
            public bool HasMoreResults
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mHasMoreResults; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { mHasMoreResults = value; }
            }

            public List<string> SiteList
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mSiteList; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { mSiteList = value; }
            }
            #endregion
        }
    }
}
#pragma warning restore 1591
