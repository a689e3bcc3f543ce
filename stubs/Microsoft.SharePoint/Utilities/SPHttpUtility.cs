// Stand-in for Microsoft.SharePoint.Utilities.SPHttpUtility: HTML, URL and script string encoding.
using System.Web;

namespace Microsoft.SharePoint.Utilities
{
    public static class SPHttpUtility
    {
        public static string HtmlEncode(string s)
        {
            return HttpUtility.HtmlEncode(s);
        }

        public static string UrlKeyValueDecode(string keyOrValueToDecode)
        {
            return HttpUtility.UrlDecode(keyOrValueToDecode);
        }

        /// <summary>Encodes a URL key or value (a space becomes "+").</summary>
        public static string UrlKeyValueEncode(string keyOrValueToEncode)
        {
            return HttpUtility.UrlEncode(keyOrValueToEncode);
        }

        /// <summary>The text escaped for a JavaScript string literal.</summary>
        public static string EcmaScriptStringLiteralEncode(string scriptLiteralToEncode)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (char c in scriptLiteralToEncode ?? string.Empty)
            {
                if (c == '\\' || c == '\'' || c == '"' || c < ' ' || c == '<' || c == '>')
                    result.AppendFormat("\\u{0:x4}", (int)c);
                else
                    result.Append(c);
            }
            return result.ToString();
        }
    }
}
