/*
 * Record for one web: ids, title, name, URLs, parent web id and root flag, change flags, check
 * state, extended XML and trash time.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;
    using System.Collections.Generic;

    public class WebEntity
    {
        public Guid Id;
        public Guid SiteId;
        public string Title;
        public string Name;
        public string RelativeUrl;
        public Guid ParentWebId;
        public bool IsRootWeb;
        public bool PropertyChange;
        public bool SecurityChange;
        public string FullURL;

        public DiscoverFlagType CheckState;
        /// <summary>
        /// Both maps start empty for each instance and hold ListEntity and DocEntity objects keyed
        /// by Guid.
        /// </summary>
        public Dictionary<Guid, ListEntity> ListCollections = new Dictionary<Guid, ListEntity>();
        public Dictionary<Guid, DocEntity> DocCollections = new Dictionary<Guid, DocEntity>();

        public ExtendXml ExXml;

        public long TrashTime = 0;
    }
}
