using System;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// Header information. Header record is used to save extra information of SPItem.
    /// </summary>
    public class ExtraInfo
    {
        private Guid SiteId;
        private Guid ItemId;
        private long ItemVersion;
        private DateTime CrawlTime;
        private long LastModifyTimeJavaFormat;
        private String Author;
        private String Editor;
        private long CreatedTimeJavaFormat;
        /// <summary>
        /// This is the Unix epoch, built without a DateTimeKind, so its Kind is Unspecified rather
        /// than Utc.
        /// </summary>
        private DateTime JavaData = new DateTime(1970, 1, 1, 0, 0, 0, 0);
    }
}
