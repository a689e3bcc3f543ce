// Stand-in for Microsoft.SharePoint.WebControls.SPControl: the web of the request being served.
namespace Microsoft.SharePoint.WebControls
{
    public class SPControl
    {
        /// <summary>The web of the request being served.</summary>
        public static SPWeb GetContextWeb(System.Web.HttpContext context)
        {
            return SPContext.Current.Web;
        }
    }
}
