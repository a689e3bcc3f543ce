using System;
using System.Xml;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// Settings of the RBS tool: the provider, read from the storage Env.cfg, and the request
    /// being processed, set by the processors as they go.
    /// </summary>
    public class AveRBSConfig
    {
        // The provider name InstallationChecker looks for in the GAC and in machine configuration.
        public string ProviderName = "NorreZo.SP2010.Storage.RBSProvider";
        public string DllName = "NorreZo.SP2010.Storage.RBSProvider.dll";
        public string ProviderXml;
        public string Blob_Store_Config_XML;

        public Guid MessageFileID;
        public string AveMessageTxtPath;
        public string AveMessageResponsePath;

        public string farmName;
        public Guid farmID;
        public string webAppURL;
        public Guid webAppID;
        public string DBName;
        public Guid DBID;

        /// <summary>
        /// Takes the ProviderName and DllName attributes of the Env.cfg root when present, and the
        /// inner XML of its ProviderXml and BlobStoreConfig elements.
        /// </summary>
        public void Load(XmlElement env)
        {
            if (env.HasAttribute("ProviderName"))
            {
                ProviderName = env.GetAttribute("ProviderName");
            }
            if (env.HasAttribute("DllName"))
            {
                DllName = env.GetAttribute("DllName");
            }
            XmlNode provider = env.SelectSingleNode("ProviderXml");
            if (provider != null)
            {
                ProviderXml = provider.InnerXml;
            }
            XmlNode blobStore = env.SelectSingleNode("BlobStoreConfig");
            if (blobStore != null)
            {
                Blob_Store_Config_XML = blobStore.InnerXml;
            }
        }
    }
}
