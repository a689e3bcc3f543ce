/*
 * Struct grouping a title, URL and Guid id; assignment copies all three fields.
 */
using System;

namespace Ralmeno.AgentSP2010
{
    public struct WebInfo
    {
        public String title;
        public String url;
        public Guid id;
    }
}
