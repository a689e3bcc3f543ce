using System;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// The account a blob client works on: the service's base address, whether the account name
    /// is part of the path (an IP address or localhost) or of the host, and the account's key.
    /// </summary>
    public class StorageAccountInfo
    {
        public StorageAccountInfo(Uri baseUri, bool? usePathStyleUris, string accountName, string base64Key)
        {
            BaseUri = baseUri;
            UsePathStyleUris = usePathStyleUris;
            AccountName = accountName;
            Base64Key = base64Key;
        }

        public Uri BaseUri { get; set; }
        public bool? UsePathStyleUris { get; set; }
        public string AccountName { get; set; }
        public string Base64Key { get; set; }
    }

    /// <summary>The retry policies a client may run its requests under.</summary>
    public static class RetryPolicies
    {
        /// <summary>Runs the request once.</summary>
        public static readonly RetryPolicy NoRetry = action => action();
    }
}
