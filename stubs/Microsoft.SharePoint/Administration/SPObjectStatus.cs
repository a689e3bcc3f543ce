// Stand-in for Microsoft.SharePoint.Administration.SPObjectStatus.
namespace Microsoft.SharePoint.Administration
{
    public enum SPObjectStatus
    {
        Online,
        Disabled,
        Offline,
        Unprovisioning,
        Provisioning,
        Upgrading
    }
}
