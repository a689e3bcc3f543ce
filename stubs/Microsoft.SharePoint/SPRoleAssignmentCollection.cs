// Stand-in for Microsoft.SharePoint.SPRoleAssignmentCollection: the role assignments of a web, one
// permission mask per member (RoleAssignment elements of a Web).
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPRoleAssignmentCollection
    {
        private readonly SPWeb mWeb;

        internal SPRoleAssignmentCollection(SPWeb web)
        {
            mWeb = web;
        }

        public string Xml
        {
            get
            {
                return new XElement("Permissions", mWeb.roles.Select(r => new XElement("Permission",
                    new XAttribute("MemberID", r.Key), new XAttribute("Mask", r.Value)))).ToString(SaveOptions.DisableFormatting);
            }
        }

        public void Remove(SPPrincipal principal)
        {
            mWeb.roles.RemoveAll(r => r.Key == principal.ID);
            SPStandIn.Save();
        }
    }
}
