// Stand-in for Microsoft.SharePoint.Utilities.SPHttpUtility: encoding of URL parts and script strings.
using System.Text;
// Stand-in for Microsoft.SharePoint.Utilities.SPHttpUtility: HTML encoding, handed on to the framework's.
using System.Web;

namespace Microsoft.SharePoint.Utilities
{
    public static class SPHttpUtility
    {
        /// <summary>Encodes a URL key or value (a space becomes "+").</summary>
        public static string UrlKeyValueEncode(string keyOrValueToEncode)
        {
            return HttpUtility.UrlEncode(keyOrValueToEncode);
        }

        /// <summary>The text escaped for a JavaScript string literal.</summary>
        public static string EcmaScriptStringLiteralEncode(string scriptLiteralToEncode)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in scriptLiteralToEncode ?? string.Empty)
            {
                if (c == '\\' || c == '\'' || c == '"' || c < ' ' || c == '<' || c == '>')
                    result.AppendFormat("\\u{0:x4}", (int)c);
                else
                    result.Append(c);
            }
            return result.ToString();
        public static string HtmlEncode(string s)
        {
            return HttpUtility.HtmlEncode(s);
        }
    }
}
