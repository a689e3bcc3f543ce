/*
 * A mutable struct of four public fields; each assignment copies it, so editing one copy leaves
 * others, such as list entries, unchanged.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    public struct RestoredWeb
    {
        public string siteUrl;

        public Guid webId;

        public string id;

        public string subListId;
    }
}
