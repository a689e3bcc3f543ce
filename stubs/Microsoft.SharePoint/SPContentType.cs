// Stand-in for Microsoft.SharePoint.SPContentType and SPContentTypeId: the NA2007 destination item
// and web keep a content type and content type ids in fields; they call none of their members.
namespace Microsoft.SharePoint
{
    public class SPContentType
    {
    }

    public struct SPContentTypeId
    {
    }
}
