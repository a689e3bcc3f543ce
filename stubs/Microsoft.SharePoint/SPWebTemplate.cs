// Stand-in for Microsoft.SharePoint.SPWebTemplateCollection: the site definitions a farm offers (the code
// only holds one in a field).
namespace Microsoft.SharePoint
{
    public class SPWebTemplateCollection
    {
    }
}
