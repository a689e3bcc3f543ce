using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Discover built on DiscoverBase. Its nested types buffer list and event data for each Web,
    /// keyed by the Web's Guid.
    /// </summary>
    [AveVersion("$Revision: 104038 $")]
    public class FormalCLDiscover : DiscoverBase
    {
        /// <summary>
        /// List information, to cancel books release for special moments to get the Web object qualifications
        /// </summary>
        protected class ListInfo
        {
            public string Title;
            public bool Hidden;
            public string OwnerName;
            public string ServerRelativeUrl;
            public string AttachmentsUrl;
            public string Template;
            public bool IsUserInformationList;
            public bool IsMettingSeriesList;
            public bool IsTemplate;

            /// <summary>
            /// List of items in the event there is List object, and avoid re Init
            /// </summary>
            public bool IsGeneric;
        }

        /// <summary>
        /// Event cache buffer, if the qualifications of the event to obtain Web object 1, cache the event information
        /// </summary>
        protected class EventCacheBuffer
        {
            /// <summary>
            /// Documents, DeletedItems and ListInformation start null, and Attachments does too by
            /// default. Check each for null before use. Attachments keeps one document list per int
            /// key.
            /// </summary>
            public List<DocEntity> Documents = null;
            public List<EventDeleteItem> DeletedItems = null;
            public Dictionary<int, List<DocEntity>> Attachments;
            /// <summary>
            /// Keyed by Guid, so each Web holds at most one buffer; Dictionary.Add throws on a
            /// second add for the same key.
            /// </summary>
            public ListInfo ListInformation = null;
        }

        /// <summary>
        /// Web-level cache, first cache for event data, according to the SmallJob return failure after clear it
        /// </summary>
        protected Dictionary<Guid, EventCacheBuffer> mWebLevelEventCacheBuffer;
    }
}
