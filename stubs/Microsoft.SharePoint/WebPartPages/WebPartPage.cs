// Stand-in for Microsoft.SharePoint.WebPartPages.WebPartPage and WebPartZone: a page of web parts and
// a zone that holds them.
namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPartPage : System.Web.UI.Page
    {
    }

    public class WebPartZone : System.Web.UI.WebControls.WebParts.WebPartZone
    {
    }
}
