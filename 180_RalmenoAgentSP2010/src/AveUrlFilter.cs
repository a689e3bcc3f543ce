/*
 * Holds one included URL and a list of excluded URLs; the realUrls lists of URLFilter and
 * WSSFilter hold it.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2010
{
    public class AveUrlFilter
    {
        public string includeUrl;
        public List<string> excludeUrls;
    }
}
