/*
 * Masks password-like values in web part XML. One method reports whether "pass" or "pwd" appears
 * in any letter case. The filter runs a masking pass for "pass" and then for "pwd", with the
 * output of the first pass feeding the second.
 */
using System;

namespace ElsaRio
{
    internal class ReportStringFilterUtil
    {
        public static bool isExistPasswordString(string xmlStr)
        {
            String xmlStrLower = xmlStr.ToLowerInvariant();
            return xmlStrLower.IndexOf("pass") != -1 || xmlStrLower.IndexOf("pwd") != -1;
        }

        public static String filterPwdForWebPartXML(String xmlStr)
        {
            xmlStr = replace(xmlStr, "pass");
            xmlStr = replace(xmlStr, "pwd");

            return xmlStr;
        }

        private static String replace(String msg, String key)
        {
            String msgLower = msg.ToLowerInvariant();
            String msgLowerStable = msg;
            int fromIndex = 0;
            int index = msgLower.IndexOf(key, fromIndex);

            // Each key hit found after position 0 is checked for a value= attribute between the
            // nearest "<" before the hit and the next ">". If one is found, the quoted text is
            // read with its original case, and every occurrence of that text in msg becomes six
            // asterisks. For example, <param name="pwd" value="Abc"/> becomes <param name="pwd"
            // value="******"/>. Hits are always searched in msgLower, which is never updated as
            // msg changes.
            while (index > 0)
            {
                String tmp = msgLower.Substring(fromIndex, index - fromIndex);
                int tmpIndex = tmp.LastIndexOf("<") + fromIndex;
                int endIndex = msgLower.IndexOf(">", index);
                int valueIndex = tmpIndex < 0 ? -1 : msgLower.IndexOf("value=", tmpIndex);

                if (valueIndex != -1 && valueIndex < endIndex)
                {
                    int quotSIndex = msgLower.IndexOf("\"", valueIndex);
                    int quotEIndex = msgLower.IndexOf("\"", quotSIndex + 1);

                    String pwdValue = msgLowerStable.Substring(quotSIndex + 1, quotEIndex - quotSIndex - 1);
                    if (pwdValue.Length > 0)
                    {
                        msg = msg.Replace(pwdValue, "******");
                    }
                }

                fromIndex = index + key.Length;
                index = msgLower.IndexOf(key, fromIndex);
            }

            return msg;
        }
    }
}
