/*
 * Same shape as URLFilter but without the SSP name; its nested filters are still URLFilter.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class WSSFilter
    {
        public String webAppName;
        public string webAppUrl;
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
