using System.Collections.Generic;
using Microsoft.SharePoint;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Class to store SharePoint Permissions
    /// </summary>
    public class SharePointPermissionMapper
    {
        /// <summary>
        /// Permission mapping between to sites
        /// </summary>
        private Dictionary<string, SharePointPermissionLevel> mPermissions = null;

        /// <summary>
        /// Permission initialized
        /// </summary>
        private bool mIsPermissionInit;
    }
}
