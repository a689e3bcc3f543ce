using System.Collections.Generic;
using System.Linq;

namespace RalmeNo.FileShare.AzureClient
{
    // The error codes specific to the Queue service in the StorageErrorCodeStrings class.
    public static class QueueErrorCodeStrings
    {
        // More Information: http://msdn.microsoft.com/en-us/library/dd179339.aspx
        public const string QueueNotFound = "QueueNotFound";

        // The 400 (Bad Request) error code sent from the service consists of APIVersionNotSupported,
        // InvalidHeaderValue, InvalidHttpVerb, InvalidInput, InvalidMd5, InvalidQueryParameterValue,
        // InvalidUri, InvalidXmlDocument, MissingRequiredHeader, MissingRequiredQueryParameter,
        // OutOfRangeInput, OutOfRangeQueryParameterValue, RequestBodyTooLarge, RequiredFeatureNotEnabled,
        // UnsupportedHeader, UnsupportedQueryParameter, and UnsupportedXmlNode.

        // More Information: http://msdn.microsoft.com/en-us/library/dd179395.aspx
        public const string QueueDisabled = "QueueDisabled";

        // The 409 (Conflict) error code sent from the service consists of both AccountAlreadyExists
        // and QueueAlreadyExists.

        // More Information: http://msdn.microsoft.com/en-us/library/dd179342.aspx
        public const string QueueAlreadyExists = "QueueAlreadyExists";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179348.aspx
        public const string QueueNotEmpty = "QueueNotEmpty";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179331.aspx
        public const string QueueBeingDeleted = "QueueBeingDeleted";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179347.aspx
        public const string PopReceiptMismatch = "PopReceiptMismatch";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179345.aspx
        public const string InvalidParameter = "InvalidParameter";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179452.aspx
        public const string MessageNotFound = "MessageNotFound";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179346.aspx
        public const string MessageTooLarge = "MessageTooLarge";

        // More Information: http://msdn.microsoft.com/en-us/library/dd179338.aspx
        public const string InvalidMarker = "InvalidMarker";
    }
}
