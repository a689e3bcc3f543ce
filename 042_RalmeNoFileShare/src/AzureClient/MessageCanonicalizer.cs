using System;
using System.Collections;
using System.Globalization;
using System.Net;
using System.Collections.Specialized;
using System.Text;
using System.Web;


namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// Builds the string to sign for Blob and Queue Shared Key requests. Elements are joined by
    /// "\n" with no trailing newline, and their order is fixed. Moving or dropping one changes the
    /// signature.
    /// </summary>
    internal static class MessageCanonicalizer
    {
        
        /// <summary>
        /// Canonicalizes an HTTP request according to the Blob/Queue service scheme using the canonicalization procedure
        /// described in the link below.
        /// http://social.msdn.microsoft.com/Forums/en-US/windowsazuredata/thread/08e93bcc-7470-4209-bfde-2c60458eb84a/#9a92148f-9a06-4534-9f4b-31112116215f
        /// </summary>
        /// <param name="address">The requested address.</param>
        /// <param name="uriComponents">The pre-parsed URI componenst.</param>
        /// <param name="method">HTTP method (GET, PUT, etc.) of the request.</param>
        /// <param name="contentType">The 'Content-Type' HTTP header.</param>
        /// <param name="date">The 'Date' HTTP header.</param>
        /// <param name="headers">The HTTP request headers.</param>
        /// <returns>An HTTP canonicalized string.</returns>
        internal static string CanonicalizeHttpRequest(
            Uri address,
            ResourceUriComponents uriComponents,
            string method,
            string contentType,
            string date,
            NameValueCollection headers)
        {
            // The method is the first line. Every later element is prefixed with "\n", so an empty
            // or null element still keeps its line and the positions after it stay aligned.
            MessageCanonicalizer.CanonicalizedString canonicalizedString = new MessageCanonicalizer.CanonicalizedString(method);

            string contentMD5 = string.Empty;

            ArrayList headerValues = HttpRequestAccessor.GetHeaderValues(headers, "Content-MD5");
            // Only a single Content-MD5 value is used. None or several leave that line empty.
            if (headerValues.Count == 1)
            {
                contentMD5 = (string)headerValues[0];
            }

            canonicalizedString.AppendCanonicalizedElement(contentMD5);
            canonicalizedString.AppendCanonicalizedElement(contentType);

           // When any x-ms-date header exists, the Date line is blanked, because the time is then
           // signed through the x-ms- headers below.
           headerValues = HttpRequestAccessor.GetHeaderValues(headers, "x-ms-date");
            if (headerValues.Count > 0)
            {
                date = null;
            }

            canonicalizedString.AppendCanonicalizedElement(date);

            ArrayList sortedHeaderKeys = new ArrayList();

            foreach (string key in headers.Keys)
            {
                // The prefix test and the stored key are both lower case, so headers match
                // regardless of how they were cased.
                if (key.ToLowerInvariant().StartsWith("x-ms-", StringComparison.Ordinal))
                {
                    sortedHeaderKeys.Add(key.ToLowerInvariant());
                }
            }

            sortedHeaderKeys.Sort();

            foreach (string headerKey in sortedHeaderKeys)
            {
                // Produces "name:value" or, for repeated headers, "name:v1,v2". For example,
                // values "1" and "2" under x-ms-meta-a give "x-ms-meta-a:1,2".
                StringBuilder canonicalizedElement = new StringBuilder(headerKey);

                string separator = ":";

                ArrayList headerValuesA = HttpRequestAccessor.GetHeaderValues(headers, headerKey);
                foreach (string headerValue in headerValuesA)
                {
                    // Unfold the string by removing any line breaks.
                    string unfoldedValue = headerValue.Replace("\r\n", string.Empty);
                    canonicalizedElement.Append(separator);
                    canonicalizedElement.Append(unfoldedValue);
                    separator = ",";
                }

                canonicalizedString.AppendCanonicalizedElement(canonicalizedElement.ToString());
            }

            string canonicalizedResource = GetCanonicalizedResource(address, uriComponents);
            canonicalizedString.AppendCanonicalizedElement(canonicalizedResource);
            
            return canonicalizedString.Value;
        }

        /// <summary>
        /// Canonicalizes the HTTP resource that was accessed.
        /// </summary>
        /// <param name="address">The requested address.</param>
        /// <param name="uriComponents">The pre-parsed URI componenst.</param>
        /// <returns>The canonicalized HTTP resource.</returns>
        internal static string GetCanonicalizedResource(Uri address, ResourceUriComponents uriComponents)
        {
            // Example: account "acct" with address "/box/a.txt?comp=list&x=1" gives
            // "/acct/box/a.txt?comp=list". Only comp survives; other query parameters are dropped.
            StringBuilder str = new StringBuilder("/");
            str.Append(uriComponents.AccountName);

            // Add the path to the resource. This includes the container name or the container and blob name.
            str.Append(address.AbsolutePath);

            // Get the comp parameter for a blob or container.
            NameValueCollection queryParameter = HttpUtility.ParseQueryString(address.Query);
            string comp = queryParameter["comp"];
            if (comp != null)
            {
                str.Append("?");
                str.Append("comp");
                str.Append("=");
                str.Append(comp);
            }

            return str.ToString();
        }

        internal static string CanonicalizeHttpRequest(HttpWebRequest request, ResourceUriComponents uriComponents)
        {
            // The date passed is always empty, so through this overload only an x-ms-date header
            // puts the time into the signed string.
            return CanonicalizeHttpRequest(request.Address, uriComponents, request.Method, request.ContentType, string.Empty, request.Headers);
        }

        /// <summary>
        /// Converts a datetime to an HTTP format string.
        /// </summary>
        /// <param name="dateTime">The datetime to convert from.</param>
        /// <returns>The converted string.</returns>
        internal static string ConvertDateTimeToHttpString(DateTime dateTime)
        {
            // The "R" pattern does not convert to UTC; it formats the value as given and labels it
            // GMT. Pass a UTC time.
            return dateTime.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Changes the builder in place. Callers may ignore the returned copy, as
        /// CanonicalizeHttpRequestForSharedKeyLite does.
        /// </summary>
        private static string AppendStringToCanonicalizedString(StringBuilder canonicalizedString, string stringToAppend)
        {
            canonicalizedString.Append("\n");
            canonicalizedString.Append(stringToAppend);

            return canonicalizedString.ToString();
        }

        internal static string CanonicalizeHttpRequestForSharedKeyLite(
            HttpWebRequest request,
            ResourceUriComponents uriComponents,
            string date)
        {
            // Shared Key Lite signs just two lines: the date, then the resource, as in date +
            // "\n/acct/box/a.txt".
            StringBuilder canonicalizedString = new StringBuilder(date);
            AppendStringToCanonicalizedString(
                canonicalizedString,
                GetCanonicalizedResource(request.Address, uriComponents));

            return canonicalizedString.ToString();
        }

        /// <summary>
        /// Joins elements with "\n". Only the initial element has no newline before it.
        /// </summary>
        private class CanonicalizedString
        {
            private StringBuilder canonicalizedString = new StringBuilder();

            /// <summary>
            /// Initializes a new instance of the <see cref="CanonicalizedString"/> class.
            /// </summary>
            /// <param name="initialElement">The initial element.</param>
            internal CanonicalizedString(string initialElement)
            {
                canonicalizedString.Append(initialElement);
            }

            /// <summary>
            /// Gets the value for the string.
            /// </summary>
            internal string Value
            {
                get
                {
                    return canonicalizedString.ToString();
                }
            }

            /// <summary>
            /// Appends the canonicalized element.
            /// </summary>
            /// <param name="element">The Element.</param>
            internal void AppendCanonicalizedElement(string element)
            {
                canonicalizedString.Append("\n");
                canonicalizedString.Append(element);
            }
        }
    }
}
