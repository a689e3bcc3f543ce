// Stand-in for Microsoft.SharePoint.SPAlert: a user's alert on a list or item.
namespace Microsoft.SharePoint
{
    public class SPAlert
    {
    }
}
