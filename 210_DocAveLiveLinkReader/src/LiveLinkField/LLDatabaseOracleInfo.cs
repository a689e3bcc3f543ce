/*
 * Oracle implementation of LLDatabaseInfo; its connection, command and user name are static, so
 * every instance shares one connection and one command.
 */
using Ralmeno.Common;
using Ralmeno.DocAve.Common;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace DocAveLiveLinkReader.LiveLinkField
{
    partial class LLDatabaseOracleInfo : LLDatabaseInfo
    {
        public static EvtaBex mLog;
        #region Connection Private Variables
        private static OracleConnection mConnection;
        private static OracleCommand mCommand;

        private static string mUserName;
        #endregion
    }
}
