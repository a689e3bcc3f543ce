/*
 * Numbers SharePoint object kinds in bands by level: 2 for web application, the 100s for sites,
 * 200 for web and the 300s for lists. Higher bands cover folders, documents, items, versions,
 * attachments and web parts.
 */
namespace RalmeNo.Migrator
{
    public enum SharePointTypes
    {
        WebApplication = 2,

        Site = 100,
        Area = 150,
        DoNothing = 160,

        Web = 200,

        GenericList = 300,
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
        /// <summary>
        /// None is 801, not zero, so default(SharePointTypes) matches no named member.
        /// </summary>
        None = 801
    }
}
