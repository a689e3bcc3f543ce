/*
 * Holds only a public static logger shared by every user of the class.
 */
using System.Security.AccessControl;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// ACL Management
    /// </summary>
    public class AclManagement
    {
        public static EvtaBex mLog;
    }
}
