/*
 * Holds the ids of a site, subsite and list with the site URL as one audit target.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    public class AuditNode
    {
        public Guid mSiteId;
        public Guid mSubSiteId;
        public Guid mListId;
        public String mSiteUrl;
    }
}
