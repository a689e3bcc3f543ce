// Stand-in for Microsoft.SharePoint.WebControls.LayoutsPageBase: the base of the pages under
// /_layouts, which run against the web of SPContext.Current.
namespace Microsoft.SharePoint.WebControls
{
    public class LayoutsPageBase : System.Web.UI.Page
    {
        public SPWeb Web
        {
            get { return SPContext.Current.Web; }
        }

        public SPSite Site
        {
            get { return SPContext.Current.Site; }
        }
    }
}
