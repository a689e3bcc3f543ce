// Stand-in for Microsoft.SharePoint.SPEventPropertiesBase: what every event hands its receiver; a receiver
// of a "-ing" event sets Cancel to stop the action.
namespace Microsoft.SharePoint
{
    public abstract class SPEventPropertiesBase
    {
        public bool Cancel { get; set; }

        public SPEventReceiverStatus Status { get; set; }
    }
}
