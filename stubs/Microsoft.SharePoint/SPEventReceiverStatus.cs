// Stand-in for Microsoft.SharePoint.SPEventReceiverStatus: how a receiver of a "-ing" event lets the action go on.
namespace Microsoft.SharePoint
{
    public enum SPEventReceiverStatus
    {
        Continue,
        CancelNoError,
        CancelWithError
    }
}
