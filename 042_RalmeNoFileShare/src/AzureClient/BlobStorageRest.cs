using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Xml;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// The blob service of one account over its REST interface: each call is one signed HTTP
    /// request to the account's address.
    /// </summary>
    internal class BlobStorageRest : BlobStorage
    {
        internal BlobStorageRest(Uri baseUri, bool? usePathStyleUris, string accountName, string base64Key)
            : base(baseUri, usePathStyleUris, accountName, base64Key)
        {
        }

        public override BlobContainer GetBlobContainer(string containerName)
        {
            return new BlobContainerRest(this, containerName);
        }

        public override IEnumerable<BlobContainer> ListBlobContainers()
        {
            NameValueCollection query = new NameValueCollection();
            query.Add("comp", "list");
            XmlDocument doc = new XmlDocument();
            using (HttpWebResponse response = Send(null, null, "GET", query))
            {
                doc.Load(response.GetResponseStream());
            }
            List<BlobContainer> containers = new List<BlobContainer>();
            foreach (XmlNode name in doc.SelectNodes("//Containers/Container/Name"))
            {
                containers.Add(new BlobContainerRest(this, name.InnerText));
            }
            return containers;
        }

        /// <summary>Sends a signed request with no body and returns the response (2xx only).</summary>
        internal HttpWebResponse Send(string containerName, string blobName, string method, NameValueCollection query)
        {
            ResourceUriComponents components;
            Uri uri = Utilities.CreateRequestUri(BaseUri, UsePathStyleUris, AccountName, containerName, blobName, Timeout, query, out components);
            HttpWebRequest request = DLBlobCreateRequest.CreateHttpRequest(uri, method, Timeout);
            if (method == "PUT" || method == "DELETE")
            {
                request.ContentLength = 0;
            }
            new SharedKeyCredentials(AccountName, Base64Key == null ? null : Convert.FromBase64String(Base64Key)).SignRequest(request, components);
            return (HttpWebResponse)request.GetResponse();
        }
    }

    internal class BlobContainerRest : BlobContainer
    {
        private readonly BlobStorageRest mStorage;

        internal BlobContainerRest(BlobStorageRest storage, string containerName)
            : base(containerName)
        {
            mStorage = storage;
        }

        private static NameValueCollection ContainerQuery()
        {
            NameValueCollection query = new NameValueCollection();
            query.Add("restype", "container");
            return query;
        }

        private static bool IsNotFound(WebException e)
        {
            HttpWebResponse response = e.Response as HttpWebResponse;
            return response != null && response.StatusCode == HttpStatusCode.NotFound;
        }

        public override bool DoesContainerExist()
        {
            try
            {
                mStorage.Send(ContainerName, null, "HEAD", ContainerQuery()).Close();
                return true;
            }
            catch (WebException e)
            {
                if (IsNotFound(e))
                {
                    return false;
                }
                throw;
            }
        }

        public override bool DeleteContainer()
        {
            mStorage.Send(ContainerName, null, "DELETE", ContainerQuery()).Close();
            return true;
        }

        public override bool CreateBlob(BlobProperties blobProperties, BlobContents blobContents, bool overwrite)
        {
            Stream source = blobContents.AsStream;
            long length = source.CanSeek ? source.Length - source.Position : 0;
            ResourceUriComponents components;
            Uri uri = Utilities.CreateRequestUri(mStorage.BaseUri, mStorage.UsePathStyleUris, mStorage.AccountName, ContainerName, blobProperties.Name, mStorage.Timeout, null, out components);
            HttpWebRequest request = DLBlobCreateRequest.CreateHttpRequestForPutBlob(uri, "PUT", blobProperties, length, overwrite, null, mStorage.Timeout);
            new SharedKeyCredentials(mStorage.AccountName, Convert.FromBase64String(mStorage.Base64Key ?? string.Empty)).SignRequest(request, components);
            using (Stream body = request.GetRequestStream())
            {
                Utilities.CopyStream(source, body, length);
            }
            try
            {
                request.GetResponse().Close();
                return true;
            }
            catch (WebException e)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (!overwrite && response != null && response.StatusCode == HttpStatusCode.PreconditionFailed)
                {
                    return false;
                }
                throw;
            }
        }

        public override BlobProperties GetBlob(string name, BlobContents blobContents, bool transferAsChunks)
        {
            using (HttpWebResponse response = mStorage.Send(ContainerName, name, "GET", null))
            {
                response.GetResponseStream().CopyTo(blobContents.AsStream);
                return Properties(name, response);
            }
        }

        public override BlobProperties GetBlobProperties(string name)
        {
            try
            {
                using (HttpWebResponse response = mStorage.Send(ContainerName, name, "HEAD", null))
                {
                    return Properties(name, response);
                }
            }
            catch (WebException e)
            {
                if (IsNotFound(e))
                {
                    return null;
                }
                throw;
            }
        }

        private static BlobProperties Properties(string name, HttpWebResponse response)
        {
            BlobProperties properties = new BlobProperties(name);
            properties.ContentLength = response.ContentLength;
            properties.ContentType = response.ContentType;
            properties.LastModifiedTime = response.LastModified;
            return properties;
        }

        public override bool DeleteBlob(string name)
        {
            mStorage.Send(ContainerName, name, "DELETE", null).Close();
            return true;
        }

        public override IEnumerable<object> ListBlobs(string prefix, bool combineCommonPrefixes)
        {
            NameValueCollection query = ContainerQuery();
            query.Add("comp", "list");
            query.Add("prefix", prefix ?? string.Empty);
            if (combineCommonPrefixes)
            {
                query.Add("delimiter", "/");
            }
            XmlDocument doc = new XmlDocument();
            using (HttpWebResponse response = mStorage.Send(ContainerName, null, "GET", query))
            {
                doc.Load(response.GetResponseStream());
            }
            List<object> items = new List<object>();
            foreach (XmlNode blob in doc.SelectNodes("//Blobs/Blob"))
            {
                BlobProperties properties = new BlobProperties(blob.SelectSingleNode("Name").InnerText);
                XmlNode length = blob.SelectSingleNode("Properties/Content-Length") ?? blob.SelectSingleNode("Size");
                properties.ContentLength = length == null ? 0 : long.Parse(length.InnerText);
                items.Add(properties);
            }
            foreach (XmlNode name in doc.SelectNodes("//Blobs/BlobPrefix/Name"))
            {
                items.Add(name.InnerText);
            }
            return items;
        }
    }
}
