/*
 * Carries one account's login, name and permission names; Permissions stays null until assigned.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// SharePoint ACL Informations
    /// </summary>
    [AveVersion("$Revision: 103701 $")]
    public struct ACLEntry
    {
        public string LoginName;
        public string Name;
        public List<string> Permissions;
    }
}
