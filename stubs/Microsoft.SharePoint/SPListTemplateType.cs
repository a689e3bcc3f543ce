// Stand-in for Microsoft.SharePoint.SPListTemplateType: the list template numbers of a list's BaseTemplate.
namespace Microsoft.SharePoint
{
    public enum SPListTemplateType
    {
        InvalidType = -1,
        GenericList = 100,
        DocumentLibrary = 101,
        Survey = 102,
        Links = 103,
        Announcements = 104,
        Contacts = 105,
        Events = 106,
        Tasks = 107,
        DiscussionBoard = 108,
        PictureLibrary = 109,
        UserInformation = 112,
        WebPageLibrary = 119,
        XMLForm = 115
    }
}
