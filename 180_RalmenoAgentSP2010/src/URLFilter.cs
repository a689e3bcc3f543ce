/*
 * Groups a web application's name and URL, its search service application name and whether it is
 * FAST, and raw AveUrl entries. It also holds include/exclude pairs, a portal site flag and URL,
 * and child filters.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSP2010
{
    public class URLFilter
    {
        public string webAppName;
        public string webAppUrl;
        public string SSAName;
        public bool isFastSSA;
        public List<AveUrl> filterUrls;
        public List<AveUrlFilter> realUrls;
        public bool containPortalSite;
        public string portalSite;
        /// <summary>
        /// A list of URLFilter inside URLFilter, so filters can nest into a tree.
        /// </summary>
        public List<URLFilter> urlFilters;
    }
}
