using System;
using System.Collections.Generic;
using System.IO;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// A container of blobs in a storage account.
    /// </summary>
    public abstract class BlobContainer
    {
        protected BlobContainer(string containerName)
        {
            ContainerName = containerName;
        }

        public string ContainerName { get; private set; }

        public abstract bool DoesContainerExist();

        public abstract bool DeleteContainer();

        /// <summary>Stores the contents under the properties' name; false when the blob exists and overwrite is false.</summary>
        public abstract bool CreateBlob(BlobProperties blobProperties, BlobContents blobContents, bool overwrite);

        /// <summary>Writes the blob into the contents' stream; transferAsChunks asks for it in parts.</summary>
        public abstract BlobProperties GetBlob(string name, BlobContents blobContents, bool transferAsChunks);

        /// <summary>The blob's properties, or null when there is no such blob.</summary>
        public abstract BlobProperties GetBlobProperties(string name);

        public abstract bool DeleteBlob(string name);

        /// <summary>
        /// The blobs whose names start with the prefix: a BlobProperties for each blob and, when
        /// combineCommonPrefixes is true, one string for each folder ("prefix/sub/") below the prefix.
        /// </summary>
        public abstract IEnumerable<object> ListBlobs(string prefix, bool combineCommonPrefixes);
    }

    /// <summary>A blob's name and length.</summary>
    public class BlobProperties
    {
        public BlobProperties(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public long ContentLength { get; set; }
        public string ContentType { get; set; }
        public DateTime LastModifiedTime { get; set; }
    }

    /// <summary>The bytes of a blob, held in a stream.</summary>
    public class BlobContents
    {
        private readonly Stream mStream;

        public BlobContents(Stream stream)
        {
            mStream = stream;
        }

        public BlobContents(byte[] value)
        {
            mStream = new MemoryStream(value, false);
        }

        public Stream AsStream
        {
            get { return mStream; }
        }
    }
}
