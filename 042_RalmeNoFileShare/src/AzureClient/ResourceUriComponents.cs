using System.Linq;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// Splits a storage resource into account, container and blob path. Canonicalization reads only
    /// AccountName; the path is taken from the request address.
    /// </summary>
    public class ResourceUriComponents
    {
        /// <summary>
        /// The account name for accessing the Windows Azure Blob service.
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// The container name.
        /// </summary>
        public string ContainerName { get; set; }

        /// <summary>
        /// For blobs, the blob name, including the relative path to it from the root of the container.
        /// For containers, this may be null.
        /// </summary>
        public string RemainingPart { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceUriComponents"/> class.
        /// </summary>
        /// <param name="accountName">The account name.</param>
        /// <param name="containerName">Name of the container.</param>
        /// <param name="remainingPart">The remaining part.</param>
        public ResourceUriComponents(string accountName, string containerName, string remainingPart)
        {
            // The shorter constructors pass null for the parts they omit, so a null ContainerName
            // or RemainingPart means that level is not being addressed.
            this.AccountName = accountName;
            this.ContainerName = containerName;
            this.RemainingPart = remainingPart;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceUriComponents"/> class.
        /// </summary>
        /// <param name="accountName">The account name.</param>
        /// <param name="containerName">Name of the container.</param>
        public ResourceUriComponents(string accountName, string containerName)
            : this(accountName, containerName, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceUriComponents"/> class.
        /// </summary>
        /// <param name="accountName">The account name.</param>
        public ResourceUriComponents(string accountName)
            : this(accountName, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceUriComponents"/> class.
        /// </summary>
        public ResourceUriComponents()
            : this(null, null, null)
        {
        }
    }
}
