using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// Addresses, status checks and copying for the blob client.
    /// </summary>
    public static class Utilities
    {
        public static bool StringIsIPAddress(string address)
        {
            IPAddress ip;
            return IPAddress.TryParse(address, out ip) || string.Equals(address, "localhost", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The address of a container or blob: "base/account/container/blob" with path style,
        /// "account.host/container/blob" otherwise, with the timeout (seconds) and the given query.
        /// </summary>
        public static Uri CreateRequestUri(Uri baseUri, bool usePathStyleUris, string accountName, string containerName, string blobName, TimeSpan timeout, NameValueCollection queryParameters, out ResourceUriComponents uriComponents)
        {
            uriComponents = new ResourceUriComponents(accountName, containerName, blobName);
            UriBuilder builder = new UriBuilder(baseUri);
            StringBuilder path = new StringBuilder(baseUri.AbsolutePath.TrimEnd('/'));
            if (usePathStyleUris)
            {
                path.Append('/').Append(accountName);
            }
            else
            {
                builder.Host = accountName + "." + baseUri.Host;
            }
            if (!string.IsNullOrEmpty(containerName))
            {
                path.Append('/').Append(containerName);
                if (!string.IsNullOrEmpty(blobName))
                {
                    path.Append('/').Append(Uri.EscapeUriString(blobName));
                }
            }
            builder.Path = path.ToString();
            StringBuilder query = new StringBuilder("timeout=" + (int)timeout.TotalSeconds);
            if (queryParameters != null)
            {
                foreach (string key in queryParameters.AllKeys)
                {
                    query.Append('&').Append(key).Append('=').Append(HttpUtility.UrlEncode(queryParameters[key]));
                }
            }
            builder.Query = query.ToString();
            return builder.Uri;
        }

        /// <summary>Throws for a response whose status the caller did not expect.</summary>
        public static void ProcessUnexpectedStatusCode(HttpWebResponse response)
        {
            throw new WebException("The storage service answered " + (int)response.StatusCode + " " + response.StatusDescription, null, WebExceptionStatus.ProtocolError, response);
        }

        /// <summary>Copies length bytes (or up to the end) from one stream to the other.</summary>
        public static void CopyStream(Stream source, Stream destination, long length)
        {
            byte[] buffer = new byte[64 * 1024];
            long rest = length;
            int read;
            while (rest > 0 && (read = source.Read(buffer, 0, (int)Math.Min(buffer.Length, rest))) > 0)
            {
                destination.Write(buffer, 0, read);
                rest -= read;
            }
        }
    }
}
