/*
 * One included site together with a list of excluded sites.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class SiteFilter
    {
        public String IncludeSite;
        public List<String> ExcludeSites;
    }
}
