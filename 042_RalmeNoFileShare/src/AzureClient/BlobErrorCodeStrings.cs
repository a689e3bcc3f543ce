using System.Linq;

namespace RalmeNo.FileShare.AzureClient
{
    // The error codes specific to the Blob service in the StorageErrorCodeStrings class.
    public static class BlobErrorCodeStrings
    {
        // More Information: http://msdn.microsoft.com/en-us/library/dd179439.aspx
        public const string InvalidBlockId = "InvalidBlockId";

        // The 404 (Not Found) error code sent from the service consists of both BlobNotFound
        // and ResourceNotFound, and an additional header indicating the specific resource not found.

        // More Information: http://msdn.microsoft.com/en-us/library/dd179360.aspx
        public const string BlobNotFound = "BlobNotFound";

        // The 409 (Conflict) error code sent from the service consists of both BlobAlreadyExists
        // and ResourceAlreadyExists, and an additional header indicating the specific resource that
        // already exists.

        // More Information: http://msdn.microsoft.com/en-us/library/dd179451.aspx
        public const string BlobAlreadyExists = "BlobAlreadyExists";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179370.aspx
        public const string InvalidBlobOrBlock = "InvalidBlobOrBlock";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179400.aspx        
        public const string InvalidBlockList = "InvalidBlockList";
    }
    // Storage-level access control levels
    public enum ContainerAccessControl
    {
        // The container contents are private and can only be accessed with the account key.
        Private,
        // The container's blobs can be enumerated with an anonymous request, but container metadata
        // is not available and blob contents must be accessed with the account key. 
        Public
    }
}
