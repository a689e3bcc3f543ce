using System;
using System.Collections.Generic;
using System.Linq;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// Represents a blob service object.
    /// </summary>
    public abstract class BlobStorage
    {
        /// <summary>
        /// The default retry policy to use for blob clients if they do not override it with a different one. By default, 
        /// the retry policy will be set to use NoRetry, which does not retry a blob operation if it fails.
        /// </summary>
        public static readonly RetryPolicy DefaultRetryPolicy = new RetryPolicy(RetryPolicies.NoRetry);

        /// <summary>
        /// The default request timeout for blob clients, 30 seconds.
        /// </summary>
        public static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(30.0);

        /// <summary>
        /// Stores a flag indicating whether to URI encode container and blob names.
        /// </summary>
        private bool usePathStyleUris;

        /// <summary>
        /// The base URI for the blob service.
        /// </summary>
        private Uri baseUri;

        /// <summary>
        /// The name of the storage account of the blob storage object.
        /// </summary>
        private string accountName;

        /// <summary>
        /// Returns a <see cref="BlobContainer"/> instance of the specified name.
        /// </summary>
        /// <param name="containerName">The container name.</param>
        /// <returns>The blob container.</returns>
        public abstract BlobContainer GetBlobContainer(string containerName);

        /// <summary>
        /// Returns a list of containers from a specified storage account.
        /// </summary>
        /// <returns>The blob service object.</returns>
        public abstract IEnumerable<BlobContainer> ListBlobContainers();

        /// <summary>
        /// Creates a <see cref="BlobStorage"/> instance by using the specified storage credentials, URI and path style information.
        /// </summary>
        /// <param name="baseUri">A System.Uri that represents the base URI to the Blob service for the account.</param>
        /// <param name="usePathStyleUris">true to use path-style URIs; false to use host-style URIs.</param>
        /// <param name="accountName">A System.String which represents the account name for the authentication header.</param>
        /// <param name="base64Key">A System.String which represents the base-64 encoded account key.</param>
        public static BlobStorage Create(Uri baseUri, bool? usePathStyleUris, string accountName, string base64Key)
        {
            StorageAccountInfo info = new StorageAccountInfo(baseUri, usePathStyleUris, accountName, base64Key);
            // Always returns a BlobStorageRest built from the values read back from the
            // StorageAccountInfo.
            return new BlobStorageRest(info.BaseUri, info.UsePathStyleUris, info.AccountName, info.Base64Key);
        }

        /// <summary>
        /// Creates a <see cref="BlobStorage"/> instance by using the specified storage credentials, URI and path style information.
        /// </summary>
        /// <param name="accountInfo">Account Info including the credentials and base URI.</param>
        public static BlobStorage Create(StorageAccountInfo accountInfo)
        {
            // A null accountInfo throws NullReferenceException here.
            return new BlobStorageRest(accountInfo.BaseUri, accountInfo.UsePathStyleUris, accountInfo.AccountName, accountInfo.Base64Key);
        }


        /// <summary>
        /// Gets or sets the request timeout value for blob clients vended from this container settings. The default is 30 sec.
        /// </summary>
        public TimeSpan Timeout { get; set; }

        /// <summary>
        /// Gets or sets the retry policy for blob clients vended from this container settings.
        /// </summary>
        public RetryPolicy RetryPolicy { get; set; }

        /// <summary>
        /// Gets the base URI for the blob service.
        /// </summary>
        /// <value>A <see cref="Uri"/> object that represents the base URI for the Blob service.</value>
        public Uri BaseUri
        {
            get { return baseUri; }
        }

        /// <summary>
        /// Gets the name of the storage account associated with the current blob storage object.
        /// </summary>
        /// <value>A <see cref="String"/> containing the account name.</value>
        public string AccountName
        {
            get { return accountName; }
        }

        /// <summary>
        /// Gets a value indicating whether to URI encode container and blob names.
        /// </summary>
        /// <value><see langword="true"/> to path-encode container and blob names;
        /// otherwise, <see langword="false"/> to URI-encode container and blob names.</value>
        public bool UsePathStyleUris
        {
            get { return usePathStyleUris; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlobStorage"/> class using an explicit URI and
        /// the credentials for the storage account.
        /// </summary>
        /// <param name="baseUri">A <see cref="Uri"/> that represents the base URI to the blob service for the account.</param>
        /// <param name="usePathStyleUris">true to use path-style URIs; false to use host-style URIs; null to decide by the host.</param>
        /// <param name="accountName">The storage account name.</param>
        /// <param name="base64Key">The base-64 encoded account key.</param>
        protected internal BlobStorage(Uri baseUri, bool? usePathStyleUris, string accountName, string base64Key)
        {
            // baseUri must be non-null when usePathStyleUris is null, because its Host is read
            // below. Nothing is checked here when an explicit value is given.
            this.baseUri = baseUri;
            this.accountName = accountName;
            // The key is stored exactly as given, and this constructor neither decodes nor checks
            // it.
            this.Base64Key = base64Key;

            // If we don't have a value for usePathStyleUris
            if (!usePathStyleUris.HasValue)
            {
                // Default to true if the baseUri is an IP or localhost ... this couldn't be
                // a valid url and a valid hostname otherwise
                this.usePathStyleUris = AzureClient.Utilities.StringIsIPAddress(baseUri.Host);
            }
            else
            {
                // An explicit value takes precedence, even when the host is an IP address.
                this.usePathStyleUris = usePathStyleUris.Value;
            }

            // Set the default options
            this.Timeout = DefaultTimeout;
            // Every client starts with the same shared static policy object. Assigning RetryPolicy
            // replaces it for this client only.
            this.RetryPolicy = DefaultRetryPolicy;
        }

        /// <summary>
        /// Base64Key
        /// </summary>
        protected internal string Base64Key { get; set; }
    }
}
