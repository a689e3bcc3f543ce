/*
 * One URL to include, together with a list of URLs to exclude.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class AveUrlFilter
    {
        public string includeUrl;
        public List<string> excludeUrls;
    }
}
