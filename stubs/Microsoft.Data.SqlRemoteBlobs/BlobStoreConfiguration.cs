// Stand-in for Microsoft.Data.BlobStores.BlobStoreConfiguration (SQL Server Remote Blob Storage):
// the provider entries of the machine's RemoteBlobStorage configuration, kept in memory.
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Microsoft.Data.BlobStores
{
    public static class BlobStoreConfiguration
    {
        private static readonly Dictionary<string, string> sProviders = new Dictionary<string, string>();

        /// <summary>Adds each element under RemoteBlobStorage/Providers, by its element name.</summary>
        public static void LoadBlobStoreConfiguration(XmlDocument configuration)
        {
            XmlNodeList providers = configuration.SelectNodes("//RemoteBlobStorage/Providers/*");
            if (providers.Count == 0)
            {
                throw new ConfigurationErrorsException("No RemoteBlobStorage/Providers entry in the blob store configuration.");
            }
            lock (sProviders)
            {
                foreach (XmlNode provider in providers)
                {
                    sProviders[provider.Name] = provider.OuterXml;
                }
            }
        }

        public static void RemoveBlobStore(Configuration configuration, string blobStoreName)
        {
            lock (sProviders)
            {
                sProviders.Remove(blobStoreName);
            }
        }
    }
}
