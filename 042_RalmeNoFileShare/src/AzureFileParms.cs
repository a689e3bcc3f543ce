/*
 * Holds a storage account name, an access key and a container name, and hands them out as a
 * Hashtable under the keys "StorageAccount", "AccessKey" and "Container".
 */
using System.Collections;
using System.Web;
using System.Security.Cryptography;
using Ralmeno.FSDL.Common;
 

namespace RalmeNo.FileShare
{
    public class AzureFileParms
    {

        private string mStorageAccount = string.Empty;

        public AzureFileParms(string storageAccount, string accessKey, string container)
        {
            mStorageAccount = storageAccount;
            mAccessKey = accessKey;
            mContainer = container;
        }
        private string mAccessKey = string.Empty;

        private string mContainer = string.Empty;

        /// <summary>
        /// Returns a new Hashtable on each call with the constructor arguments as given and
        /// unchecked, so null values pass through.
        /// </summary>
        public Hashtable ToHashtable()
        {
            Hashtable azurePara = new Hashtable()
            {
                {"StorageAccount", mStorageAccount},
                {"AccessKey", mAccessKey},
                {"Container",mContainer}
            };
            return azurePara;
        }
    }
}
