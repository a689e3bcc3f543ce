/*
 * Value type carrying a single site count, which defaults to zero.
 */
using System.Xml.Serialization;

namespace Ralmeno.AgentMigratorDirect2003
{
    public struct TopSiteInfo
    {
        public int siteCount;
    }
}
