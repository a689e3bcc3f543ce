/*
 * Plain data structs that carry request parameters as strings: farm and site, time range, paging
 * and session values, and restore locations. They have no behavior, so numbers and times stay text
 * and any parsing is left to the code that reads them; unset fields are null.
 */
using System.Collections.Generic;

namespace WebPartCommon
{
    /// <summary>
    /// A generic arguments of system
    /// </summary>
    public struct MediaNeed
    {
        public string FarmName;
        public string SiteUrl;
        public string EndTime;
        public string StartTime;
        public string CurrentPage;
        public string FullUrl;
        public string LogicalDriveInfo;
        public string ArchiveTime;
        public string Time;
        public string XmlMessage;
    }
    /// <summary>
    /// Describes one item to restore by its web, list, folder, name and path within a site, along
    /// with archive time bounds.
    /// </summary>
    public struct SNodeRestoreNeed
    {
        public string StartTime;
        public string ArchiveStartTime;
        public string ArchiveEndTime;
        public string ArchiveTime;
        public string SiteUrl;
        public string Web;
        public string List;
        public string Folder;
        public string SharepointType;
        public string Name;
        public string Path;
        public string SPUserName;
    }
    /// <summary>
    /// A xml data that send to the client.
    /// </summary>
    public struct SearchServerNeed
    {
        public string FarmName;
        public string SiteUrl;
        public string Offset;
        public string SessionId;
        public string SearchRule;
    }
}
