/*
 * Defines a tree of SharePoint object nodes keyed by string, plus a serializable snapshot of event
 * receiver registrations for each web, keyed by Guid.
 */
using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator2010
{
    public class SharePointObjectNode
    {
        public Guid ID;
        public string BaseUrl;
        private Dictionary<string, SharePointObjectNode> mSons;
        private ContentItemType mCurrentNodeType;

        public ContentItemType CurrentNodeType
        {
            get { return mCurrentNodeType; }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers that add or remove sons change the
        /// tree itself.
        /// </summary>
        public Dictionary<string, SharePointObjectNode> Sons
        {
            get { return mSons; }
        }
    }

    [Serializable]
    public class WebHandlerImage
    {
        /// <summary>
        /// Both lookups between receiver type and integer index are static, so all images share
        /// them and serialization leaves them out.
        /// </summary>
        public static Dictionary<SPEventReceiverType, int> NameIndexRelation;
        public static SPEventReceiverType[] IndexNameRelation;
        private Dictionary<Guid, WebHandlerNode> mImage;

        public Dictionary<Guid, WebHandlerNode> Image
        {
            get { return mImage; }
        }
    }

    [Serializable]
    [Ralmeno.Common.AveVersion("$Revision: 106043 $")]
    public struct WebHandlerNode
    {
        public UInt64 SPEventTypes;
        public Guid SiteId;
        public Guid WebId;
        public UInt64 DiffAddEventTypes;
        public UInt64 DiffDelEventTypes;
    }
}
