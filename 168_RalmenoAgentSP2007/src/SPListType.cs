/*
 * SharePoint list kind names in upper case; Task holds PROJECTTASKS, Survey holds POLL and DB
 * holds GENERIC.
 */
namespace Ralmeno.AgentSP2007
{
	public class SPListType
	{
        public const string Link = "LINKS"; 
        public const string DocumentLibrary = "DOCUMENTLIBRARY"; 
        public const string Calendar = "CALENDAR"; 
        public const string Note = "NOTES"; 
        public const string DiscussionBoard = "DISCUSSIONBOARD"; 
        public const string Task = "PROJECTTASKS"; 
		public const string Survey = "POLL";
		public const string DB = "GENERIC";
	}
}
