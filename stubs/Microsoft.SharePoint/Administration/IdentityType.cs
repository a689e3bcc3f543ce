// Stand-in for Microsoft.SharePoint.Administration.IdentityType, the kind of account a service or
// application pool runs as. The farm wrappers only hold a value of it; none of its members is named.
namespace Microsoft.SharePoint.Administration
{
    public enum IdentityType
    {
    }
}
