// Stand-in for Microsoft.SharePoint.Utilities.SPHttpUtility: HTML encoding, handed on to the framework's.
using System.Web;

namespace Microsoft.SharePoint.Utilities
{
    public static class SPHttpUtility
    {
        public static string HtmlEncode(string s)
        {
            return HttpUtility.HtmlEncode(s);
        }
    }
}
