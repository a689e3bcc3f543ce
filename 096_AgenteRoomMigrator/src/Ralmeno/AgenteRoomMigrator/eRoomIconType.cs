/*
 * Maps kinds of objects to icon-type codes, kept as string constants so they compare directly with
 * string values.
 */
namespace Ralmeno.AgenteRoomMigrator
{
    public class eRoomIconType
    {
        public const string Community = "2";
        public const string Facility = "100";
        public const string Room = "200";
        /// <summary>
        /// HomeFolder, Folder and Inbox share "301", and DBPage and DBProcess share "308", so these
        /// codes alone cannot tell those kinds apart.
        /// </summary>
        public const string HomeFolder = "301";
        public const string Folder = "301";
        public const string Inbox = "301";
        public const string AllLinks = "302";
        public const string AllNotes = "303";
        public const string DiscussionPage = "304";
        public const string PollPage = "305";
        public const string CalendarPage = "306";
        public const string ProjectSchedulePage = "307";
        public const string DBPage = "308";
        public const string DBProcess = "308";
        public const string DashboardPage = "309";
        public const string FolderPage = "400";
        public const string Item = "500";
    }
}
