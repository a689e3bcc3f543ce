/*
 * Numbers SharePoint object kinds in bands: 2 is a web application, 100s are sites and areas, 200
 * is a web, 300s are list kinds, 400 is a folder, 500s are items, 600s are versions, 700 is an
 * attachment and 800s are web parts.
 */
namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// SharePoint type.
    /// </summary>
    public enum SharePointTypes
    {
        WebApplication = 2,
        Site = 100,
        Area = 150,
        DoNothing = 160,
        Web = 200,
        /// <summary>
        /// GenericList type.
        /// </summary>
        GenericList = 300,
        /// <summary>
        /// DocumentLibrary type.
        /// </summary>
        DocumentLibrary = 301,
        Survey = 302,
        Links = 303,
        Announcement = 304,
        Contacts = 305,
        Events = 306,
        Tasks = 307,
        DiscussionBoard = 308,
        Folder = 400,
        Document = 500,
        ListItem = 510,
        DocVersion = 600,
        ItemVersion = 610,
        Attachment = 700,
        Webpart = 800,
        None = 801
    }
}
