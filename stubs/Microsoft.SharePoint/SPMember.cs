// Stand-in for Microsoft.SharePoint.SPMember: the base of a site's users and groups.
namespace Microsoft.SharePoint
{
    public abstract class SPMember
    {
    }
}
