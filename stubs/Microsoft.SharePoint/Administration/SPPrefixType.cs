// Stand-in for Microsoft.SharePoint.Administration.SPPrefixType, the kind of a managed path (wildcard
// or explicit). The farm wrappers only hold a value of it; none of its members is named.
namespace Microsoft.SharePoint.Administration
{
    public enum SPPrefixType
    {
    }
}
