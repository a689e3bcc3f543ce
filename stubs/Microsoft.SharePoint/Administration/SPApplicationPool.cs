// Stand-in for Microsoft.SharePoint.Administration.SPApplicationPool: the IIS application pool of a web
// application, known by the account it runs as.
namespace Microsoft.SharePoint.Administration
{
    public class SPApplicationPool
    {
        public string Username { get; internal set; }
    }
}
