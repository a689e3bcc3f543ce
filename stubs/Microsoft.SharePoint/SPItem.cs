// Stand-in for Microsoft.SharePoint.SPItem: the base of a list item.
namespace Microsoft.SharePoint
{
    public abstract class SPItem
    {
    }
}
