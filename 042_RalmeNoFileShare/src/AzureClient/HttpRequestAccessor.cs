using System.Collections;
using System.Collections.Specialized;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// Reads a request's headers for signing.
    /// </summary>
    internal static class HttpRequestAccessor
    {
        /// <summary>The values of the header (none when absent), in the order they were added.</summary>
        internal static ArrayList GetHeaderValues(NameValueCollection headers, string headerName)
        {
            ArrayList values = new ArrayList();
            string[] found = headers.GetValues(headerName);
            if (found != null)
            {
                foreach (string value in found)
                {
                    values.Add(value.TrimStart());
                }
            }
            return values;
        }
    }
}
