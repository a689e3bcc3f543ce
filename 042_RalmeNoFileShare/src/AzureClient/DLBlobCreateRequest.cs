using System;
using System.Net;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// Builds the raw requests of the blob service: put (upload) and get (download) of one blob.
    /// </summary>
    public static class DLBlobCreateRequest
    {
        public const string StorageVersion = "2009-09-19";

        /// <summary>
        /// A PUT of a block blob (or of one block, or the block list, as the address says) whose
        /// body the caller writes; without overwrite it succeeds only when no blob of the name exists.
        /// </summary>
        public static HttpWebRequest CreateHttpRequestForPutBlob(Uri uri, string httpMethod, BlobProperties properties, long contentLength, bool overwrite, string eTag, TimeSpan timeout)
        {
            HttpWebRequest request = CreateHttpRequest(uri, httpMethod, timeout);
            request.ContentLength = contentLength;
            request.Headers.Add("x-ms-blob-type", "BlockBlob");
            if (properties != null && !string.IsNullOrEmpty(properties.ContentType))
            {
                request.ContentType = properties.ContentType;
            }
            if (!overwrite)
            {
                request.Headers.Add("If-None-Match", "*");
            }
            if (eTag != null)
            {
                request.Headers.Add("If-Match", eTag);
            }
            return request;
        }

        /// <summary>A GET of a blob, optionally of one byte range ("bytes=0-99") and only if it still has the given ETag.</summary>
        public static HttpWebRequest CreateHttpRequestForGetBlob(Uri uri, string httpMethod, string range, string eTag, TimeSpan timeout)
        {
            HttpWebRequest request = CreateHttpRequest(uri, httpMethod, timeout);
            if (range != null)
            {
                request.Headers.Add("x-ms-range", range);
            }
            if (eTag != null)
            {
                request.Headers.Add("If-Match", eTag);
            }
            return request;
        }

        internal static HttpWebRequest CreateHttpRequest(Uri uri, string httpMethod, TimeSpan timeout)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = httpMethod;
            request.Timeout = (int)Math.Min(int.MaxValue, timeout.TotalMilliseconds);
            request.ReadWriteTimeout = request.Timeout;
            request.Headers.Add("x-ms-version", StorageVersion);
            return request;
        }
    }
}
