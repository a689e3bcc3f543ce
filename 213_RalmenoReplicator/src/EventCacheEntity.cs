/*
 * Record for one cached change event: its time, the site, web, list and document ids, object and
 * event kinds, item URL, name and modifier.
 */
namespace Ralmeno.Replicator
{
    using System;

    public class EventCacheEntity
    {
        public long EventTime;
        public System.Guid SiteId;
        public System.Guid WebId;
        public System.Guid ListId;
        public System.Guid DocId;
        public ObjectType ObjectType;
        public EventType EventType;
        public string ItemFullUrl;
        public string ItemName;
        public string ModifiedBy;
    }
}
