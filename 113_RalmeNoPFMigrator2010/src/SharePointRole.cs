/*
 * A value type that pairs a role name and description with an SPPermission.
 */
using System;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public struct SharePointRole
    {
        public String RoleName;
        public String RoleDescription;
        public SPPermission Permissions;
    }
}
