// Stand-in for Microsoft.SharePoint.SPServiceContext, the service context of a site subscription. The
// Sms farm's administration report only keeps a field of it; none of its members is named.
namespace Microsoft.SharePoint
{
    public class SPServiceContext
    {
    }
}
