/*
 * Filter for one web application and its SSP: URLs tagged with a status, include and exclude URL
 * pairs, a portal site and nested URLFilter lists.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class URLFilter
    {
        public string webAppName;
        public string webAppUrl;
        public string sspName;
        public List<AveUrl> filterUrls;
        public List<AveUrlFilter> realUrls;
        /// <summary>
        /// The explicit false only repeats the default for bool.
        /// </summary>
        public bool containPortalSite = false;
        public string portalSite;
        public List<URLFilter> urlFilters;
    }
}
