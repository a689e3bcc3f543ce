// Stands in for the domain types of the Rackspace Cloud Files .NET client (com.mosso.cloudfiles.domain):
// a container, a stored object and its information, the list parameters, and the request and
// response wrappers the connector's chunked upload builds on (plain HttpWebRequest handling).
using System;
using System.IO;
using System.Net;
using com.mosso.cloudfiles.domain.request.Interfaces;
using com.mosso.cloudfiles.domain.response.Interfaces;

namespace com.mosso.cloudfiles.domain
{
    public enum GetItemListParameters
    {
        LIMIT,
        MARKER,
        PREFIX,
        PATH,
    }

    public class Container
    {
        public Container(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public long ObjectCount { get; set; }
        public long ByteCount { get; set; }
    }

    public class StorageItem
    {
        public StorageItem(string name, Stream objectStream)
        {
            Name = name;
            ObjectStream = objectStream;
        }

        public string Name { get; private set; }
        public Stream ObjectStream { get; private set; }
    }

    public class StorageItemInformation
    {
        public StorageItemInformation(long contentLength)
        {
            ContentLength = contentLength.ToString();
        }

        public string ContentLength { get; private set; }
    }

    public class ContainerNotFoundException : Exception
    {
        public ContainerNotFoundException(string message) : base(message) { }
    }

    public class StorageItemNotFoundException : Exception
    {
        public StorageItemNotFoundException(string message) : base(message) { }
    }

    public class ProxyCredentials
    {
    }

    /// <summary>
    /// Reads the answer to a request that has been sent, a refusal too (the caller reads its
    /// status), and closes it, which frees the connection for the next request.
    /// </summary>
    public class ResponseFactory
    {
        public ICloudFilesResponse Create(ICloudFilesRequest request)
        {
            HttpWebResponse answer;
            try
            {
                answer = request.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                answer = (HttpWebResponse)e.Response;
            }
            using (answer)
            {
                return new response.CloudFilesResponse(answer);
            }
        }
    }
}

namespace com.mosso.cloudfiles.domain.request.Interfaces
{
    public interface ICloudFilesRequest
    {
        string Method { get; set; }
        string ContentType { get; set; }
        bool SendChunked { get; set; }
        WebHeaderCollection Headers { get; }
        Stream GetRequestStream();
        HttpWebResponse GetResponse();
    }

    public interface IAddToWebRequest
    {
        Uri CreateUri();
        void Apply(ICloudFilesRequest request);
    }

    public interface IRequestFactory
    {
        ICloudFilesRequest Create(Uri uri);
        ICloudFilesRequest Create(Uri uri, ProxyCredentials creds);
    }
}

namespace com.mosso.cloudfiles.domain.response.Interfaces
{
    public interface ICloudFilesResponse
    {
        HttpStatusCode StatusCode { get; }
    }
}

namespace com.mosso.cloudfiles.domain.response
{
    public class CloudFilesResponse : ICloudFilesResponse
    {
        private readonly string mStatusDescription;

        public CloudFilesResponse(HttpWebResponse response)
        {
            StatusCode = response.StatusCode;
            mStatusDescription = response.StatusDescription;
        }

        public HttpStatusCode StatusCode { get; private set; }

        public override string ToString()
        {
            return (int)StatusCode + " " + mStatusDescription;
        }
    }
}

namespace com.mosso.cloudfiles.domain.request
{
    public class CloudFilesRequest : ICloudFilesRequest
    {
        private readonly HttpWebRequest mRequest;

        public CloudFilesRequest(HttpWebRequest request)
        {
            mRequest = request;
        }

        public string Method { get { return mRequest.Method; } set { mRequest.Method = value; } }
        public string ContentType { get { return mRequest.ContentType; } set { mRequest.ContentType = value; } }
        public bool SendChunked { get { return mRequest.SendChunked; } set { mRequest.SendChunked = value; } }
        public WebHeaderCollection Headers { get { return mRequest.Headers; } }

        public Stream GetRequestStream()
        {
            return mRequest.GetRequestStream();
        }

        public HttpWebResponse GetResponse()
        {
            return (HttpWebResponse)mRequest.GetResponse();
        }
    }

    /// <summary>Sends a request built by a request type, as the client's generator does.</summary>
    public class GenerateRequestByType
    {
    }
}
