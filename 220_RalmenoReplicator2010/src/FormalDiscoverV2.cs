using Ralmeno.Replicator;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// The formal discover for real items change
    /// </summary>
    public class FormalDiscoverV2 : DiscoverBaseV2
    {
        /// <summary>
        /// Same per-level job records as FormalCLDiscoverV2, but without the failed-job list and
        /// event buffer.
        /// </summary>
        protected JobDetailList mCurWebAppJob;

        protected JobDetailList mCurSiteJob;

        protected JobDetailList mCurWebJob;

        protected JobDetailList mCurListJob;

        protected SmallJobIndex mSmallJobIndex;
    }
}
