// Stand-in for Microsoft.SharePoint.SPFeatureReceiver and SPFeatureReceiverProperties: the host calls a
// feature's receiver when the feature is installed, activated, deactivated or uninstalled.
namespace Microsoft.SharePoint
{
    public abstract class SPFeatureReceiver
    {
        public abstract void FeatureActivated(SPFeatureReceiverProperties properties);

        public abstract void FeatureDeactivating(SPFeatureReceiverProperties properties);

        public abstract void FeatureInstalled(SPFeatureReceiverProperties properties);

        public abstract void FeatureUninstalling(SPFeatureReceiverProperties properties);
    }

    public class SPFeatureReceiverProperties
    {
        /// <summary>The feature being activated or deactivated (set by the host).</summary>
        public SPFeature Feature { get; set; }
    }
}
