/*
 * Holds one included site and a list of excluded sites, all as strings.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSP2010
{
    public class SiteFilter
    {
        public string IncludeSite;
        public List<string> ExcludeSites;
    }
}
