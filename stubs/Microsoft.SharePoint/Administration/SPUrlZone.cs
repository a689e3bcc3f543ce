// Stand-in for Microsoft.SharePoint.Administration.SPUrlZone.
namespace Microsoft.SharePoint.Administration
{
    public enum SPUrlZone
    {
        Default,
        Intranet,
        Internet,
        Custom,
        Extranet
    }
}
