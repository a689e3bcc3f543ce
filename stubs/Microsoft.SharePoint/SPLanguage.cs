// Stand-in for Microsoft.SharePoint.SPLanguage: a language installed on the farm (the code only holds one
// in a field).
namespace Microsoft.SharePoint
{
    public class SPLanguage
    {
    }
}
