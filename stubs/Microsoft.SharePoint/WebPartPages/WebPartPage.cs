// Stand-in for Microsoft.SharePoint.WebPartPages.WebPartPage: the ASP.NET page that holds web parts.
namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPartPage : System.Web.UI.Page
    {
    }
}
