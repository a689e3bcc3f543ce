/*
 * Counters for web applications, sites, webs, lists and items, with one total count and one
 * failure count for each level.
 */
namespace Ralmeno.Replicator2010
{
    public class ReportSummary
    {
        public int WebAppCount;
        public int FailedWebAppCount;

        public int SiteCount;
        public int FailedSiteCount;

        public int WebCount;
        public int FailedWebCount;

        public int ListCount;
        public int FailedListCount;

        public int ItemCount;
        public int FailedItemCount;
    }
}
