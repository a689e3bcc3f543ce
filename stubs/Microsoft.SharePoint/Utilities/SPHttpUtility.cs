// Stand-in for Microsoft.SharePoint.Utilities.SPHttpUtility: HTML encoding, handed on to the framework's.
using System.Web;

namespace Microsoft.SharePoint.Utilities
{
    public static class SPHttpUtility
    {
        public static string EcmaScriptStringLiteralEncode(string scriptLiteralToEncode)
        {
            return HttpUtility.JavaScriptStringEncode(scriptLiteralToEncode);
        }

        public static string UrlKeyValueEncode(string keyOrValueToEncode)
        {
            return HttpUtility.UrlEncode(keyOrValueToEncode);
        }

        public static string UrlKeyValueDecode(string keyOrValueToDecode)
        {
            return HttpUtility.UrlDecode(keyOrValueToDecode);
        }

        public static string HtmlEncode(string s)
        {
            return HttpUtility.HtmlEncode(s);
        }
    }
}
