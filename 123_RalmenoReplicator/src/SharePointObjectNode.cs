/*
 * A tree node with an id, a base URL, a content item type and child nodes keyed by string, exposed
 * through Sons.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    public class SharePointObjectNode
    {
        public ContentItemType CurrentNodeType
        {
            get;
        }

        public Dictionary<string, SharePointObjectNode> Sons
        {
            get;
        }

        public Guid ID;

        public string BaseUrl;

        private Dictionary<string, SharePointObjectNode> mSons;

        private ContentItemType mCurrentNodeType;
    }
}
