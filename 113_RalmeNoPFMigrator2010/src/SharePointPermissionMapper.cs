/*
 * Describes named SharePoint permission levels, each with its permission strings and
 * SPBasePermissions, and a mapper that keys them by name and keeps an initialization flag.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
namespace RalmeNo.PFMigrator2010 {
    public class SharePointPermissionLevel {
        public String Name;
        public String Description;
        public List<String> PermissionStrings;
        public SPBasePermissions RealPermissions;
        public bool AlreadyAdded;
    }
    public class SharePointPermissionMapper {
        private Dictionary<String, SharePointPermissionLevel> mPermissions;
        private Boolean mIsPermissionInit;
    }
}
