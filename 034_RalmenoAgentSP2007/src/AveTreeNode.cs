/*
 * One tree node with its depth level, type, URL, GUID and full path.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    class AveTreeNode
    {
        public int mLevel;
        public string mType;
        public string mURL;
        public Guid mGuid;
        public string mFullPath;
    }
}
