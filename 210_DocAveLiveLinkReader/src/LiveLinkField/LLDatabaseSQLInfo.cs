/*
 * SQL Server implementation of LLDatabaseInfo; its connection, command and user name are static
 * and shared by every instance.
 */
using Ralmeno.Common;
using Ralmeno.DocAve.Common;
using System.Data.SqlClient;

namespace DocAveLiveLinkReader.LiveLinkField
{
    partial class LLDatabaseSQLInfo : LLDatabaseInfo
    {
        public static EvtaBex mLog;
        #region Connection Private Variables
        private static SqlConnection mConnection;
        private static SqlCommand mCommand;

        private static string mUserName;
        #endregion
    }
}
