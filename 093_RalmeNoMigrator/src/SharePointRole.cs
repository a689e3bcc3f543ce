/*
 * Value type naming a role, with a description and an SPPermission.
 */
using Microsoft.SharePoint;
namespace RalmeNo.Migrator
{
    public struct SharePointRole
    {
        public string RoleName;
        public string RoleDescription;
        public SPPermission Permissions;
    }
}
