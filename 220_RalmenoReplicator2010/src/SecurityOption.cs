/*
 * Serializable security replication options with two switches: one for replicating security and
 * one for receiving security changes. Below them sits one settings object per level, from site
 * collection down to item. Every level carries user and group flags. Folder, list and item each
 * add a permission flag for their own object, and site adds both permission-level and
 * site-permission flags.
 */
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class SecurityOption
    {
        public bool IsReplicateSecurity;
        public bool IsReceiveSecurityChange;
        public SecurityOptionSiteCollectionLevel SiteCollectionLevel;
        public SecurityOptionSiteLevel SiteLevel;
        public SecurityOptionListLevel ListLevel;
        public SecurityOptionFolderLevel FolderLevel;
        public SecurityOptionItemLevel ItemLevel;
    }

    [Serializable]
    public class SecurityOptionFolderLevel
    {
        public bool IsUsers;
        public bool IsGroups;
        public bool IsFolderPermission;
    }

    [Serializable]
    public class SecurityOptionItemLevel
    {
        public bool IsUsers;
        public bool IsGroups;
        public bool IsItemPermission;
    }

    [Serializable]
    public class SecurityOptionListLevel
    {
        public bool IsUsers;
        public bool IsGroups;
        public bool IsListPermission;
    }

    [Serializable]
    public class SecurityOptionSiteCollectionLevel
    {
        public bool IsUsers;
        public bool IsGroups;
    }

    [Serializable]
    public class SecurityOptionSiteLevel
    {
        public bool IsUsers;
        public bool IsGroups;
        public bool IsPermissionLevels;
        public bool IsSitePermission;
    }

}
