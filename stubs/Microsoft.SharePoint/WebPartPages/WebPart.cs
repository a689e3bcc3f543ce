// Stand-in for Microsoft.SharePoint.WebPartPages.WebPart: the base of SharePoint's own web parts.
namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPart : System.Web.UI.WebControls.WebParts.WebPart
    {
    }
}
