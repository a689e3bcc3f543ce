using System.Collections.Generic;
using System.Linq;

namespace RalmeNo.FileShare.AzureClient
{
    // Strongly typed, and consolidated since codes are consistent across services, set of service error codes.

    // Storage Service Error Codes:
    // http://msdn.microsoft.com/en-us/library/dd179357.aspx

    // Refer to Blob, Table, and Queue Common Response Headers and Error Codes:
    // http://msdn.microsoft.com/en-us/library/dd179357.aspx
    public enum StorageErrorCode
    {
        // An error was raised before the request was issued to the service or
        // an error occurred without a status code.
        None = 0,
        // 500 (Internal Server Error) 
        ServiceInternalError = 1,
        // Default for 500 which is now a common 'time out' error code.
        ServiceTimeout = 2,
        // HTTP Header check failure
        ServiceIntegrityCheckFailed = 3,
        // After the SDK has reached the specified number of retries, the response is
        // is not considered valid, a retry is indicated, or an error occurred parsing the
        // results from the protocol layer.
        TransportError = 4,
        // There were more than one possible reason for the failure and we
        // could not narrow it down to a single code.
        ServiceBadResponse = 5,
        // 404 (Not Found) 
        ResourceNotFound = 6,
        // 404 (Not Found) 
        AccountNotFound = 7,
        // 404 (Not Found) 
        ContainerNotFound = 8,
        // 404 (Not Found) 
        BlobNotFound = 9,
        // 403 (Forbidden) 
        AuthenticationFailure = 10,
        // 403 (Forbidden) 
        AccessDenied = 11,
        // 409 (Conflict) 
        ResourceAlreadyExists = 12,
        // 409 (Conflict) 
        ContainerAlreadyExists = 13,
        // 409 (Conflict)
        BlobAlreadyExists = 14,
        // 400 (Bad Request)
        BadRequest = 15,
        // 412 (Precondition Failed)
        ConditionFailed = 16,
        // Reverse proxy is giving up on remote http server
        BadGateway = 17
    }
}
