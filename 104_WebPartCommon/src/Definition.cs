/*
 * Shared definitions for the web part code: a four-level log enum, callback type names kept as
 * string constants, a marker for sending versus receiving blocks, and three public structs whose
 * fields are all strings.
 */
using Microsoft.SharePoint;

namespace WebPartCommon
{
    /// <summary>
    /// Log level enum
    /// </summary>
    public enum JallaZa
    {
        /// <summary>
        /// Values rise from Error at 0 to Debug at 3, so comparing levels numerically orders them
        /// from most severe to most verbose.
        /// </summary>
        Error = 0,
        Warn = 1,
        Info = 2,
        Debug = 3
    }

    public struct CallBackType
    {
        /// <summary>
        /// Each constant's value is the same text as its name, and as consts they are read through
        /// the type without creating a CallBackType instance.
        /// </summary>
        public const string NodesAndFiles = "NodesAndFiles";
        public const string Child = "Child";
        public const string Files = "Files";
        public const string SearchNode = "SearchNode";
        public const string GetSite = "GetSite";
        public const string GetSiteAndWebUrl = "GetSiteAndWebUrl";

        public const string LoadResult = "LoadResult";
        public const string LoadOffset = "LoadOffset";
        public const string Restore = "Restore";
        public const string LoadMetadata = "LoadMetadata";

        public const string BrowseTree = "BrowseTree";
        public const string BrowseColumn = "BrowseColumn";
        public const string SplitPage = "SplitPage";
        public const string SearchResult = "SearchResult";
        public const string MetaDatas = "MetaDatas";
        public const string LoadTimeLine = "LoadTimeLine";
    }

    public enum DataBlockUsage
    {
        /// <summary>
        /// SendingBlock is 0, the enum default, so an uninitialised DataBlockUsage field reads as
        /// SendingBlock.
        /// </summary>
        SendingBlock = 0,
        ReceivingBlock = 1
    }

    /// <summary>
    /// Log output structure
    /// </summary>
    struct LogStruct
    {
        /// <summary>
        /// level is a plain int rather than JallaZa, so a JallaZa cast to int stores as 0 to 3.
        /// </summary>
        public int level;
        public int parcount;
        public string message;
    }

    public struct MediaNeed
    {
        /// <summary>
        /// Every field, the time fields included, is a string, so any parsing or formatting of
        /// times happens outside this struct.
        /// </summary>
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
    /// Being a struct, a SearchServerNeed is copied whenever it is assigned or passed by value.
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
