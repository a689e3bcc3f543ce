using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public enum SQLFixedServerRoles
    {
        None = 0,
        SysAdmin = 1,
        /// <summary>
        /// Has no explicit value, so ServerAdmin is 2, one past SysAdmin.
        /// </summary>
        ServerAdmin,
        SetupAdmin = 4,
        SecurityAdmin = 8,
        ProcessAdmin = 16,
        DBCreator = 32,
        DiskAdmin = 64,
        BulkAdmin = 128
    }

    public class SQLLogin
    {
        public string mLoginName;
        public string mCreatCommand; //only used for exrestore with sqlcreate.
        /// <summary>
        /// For example, SysAdmin | DBCreator gives 1 + 32 = 33. The enum has no [Flags], so
        /// ToString of 33 prints "33".
        /// </summary>
        public int mFixServerRole;   //a bit combination of SQLFixedServerRoles, denoting the login SQLFixedServerRoles         
        public bool mAdd; //true: add, false: remove

        public string mErrorMessage;
    }
}
