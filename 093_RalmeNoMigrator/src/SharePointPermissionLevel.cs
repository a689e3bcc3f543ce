/*
 * Describes a permission level by name and description, its permission strings, an
 * SPBasePermissions value and an AlreadyAdded marker.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace RalmeNo.Migrator
{
    public class SharePointPermissionLevel
    {
        public string Name;
        public string Description;
        public List<string> PermissionStrings;
        public SPBasePermissions RealPermissions;
        public bool AlreadyAdded;

    }
}
