/*
 * Record for one site in discovery: id, URLs, database connection string and owner database,
 * change flags, check state, extended XML and trash time.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;

    public class SiteEntity
    {
        public System.Guid ID;
        public string URL;
        public string ServerRelativeUrl;
        public string DatabaseConnectionString;
        public bool PropertyChange;
        public bool SecurityChange;
        public string OwnerDataBase;
        public DiscoverFlagType CheckState;
        public ExtendXml ExXml;
        public long TrashTime;
    }
}
