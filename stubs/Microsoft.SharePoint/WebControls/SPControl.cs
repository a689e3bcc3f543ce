// Stand-in for Microsoft.SharePoint.WebControls.SPControl. The code only names this namespace, so the
// type is here to make it exist; none of its members is called.
namespace Microsoft.SharePoint.WebControls
{
    public class SPControl
    {
    }
}
