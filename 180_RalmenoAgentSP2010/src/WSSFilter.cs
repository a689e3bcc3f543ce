/*
 * Like URLFilter without the search application fields: web application name and URL, raw and
 * include/exclude URLs, a portal site, and a list of URLFilter children.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSP2010
{
    public class WSSFilter
    {
        public string webAppName;
        public string webAppUrl;
        public List<AveUrl> filterUrls;
        public List<AveUrlFilter> realUrls;
        public bool containPortalSite;
        public string portalSite;
        public List<URLFilter> urlFilters;
    }
}
