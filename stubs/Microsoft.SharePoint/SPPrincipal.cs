// Stand-in for Microsoft.SharePoint.SPPrincipal: a user or group of a site collection, known by its id.
namespace Microsoft.SharePoint
{
    public class SPPrincipal : SPMember
    {
        internal int id;

        public int ID
        {
            get { return id; }
        }
    }
}
