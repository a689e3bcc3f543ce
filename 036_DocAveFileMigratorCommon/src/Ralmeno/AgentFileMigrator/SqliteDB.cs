/*
 * Represents a SQLite database: its file location, a connection and a transaction that are public
 * so callers can use them directly, the current table name, and a table counter that starts at 0.
 */
using Ralmeno.Common;
using System;
using System.Data.Common;
using System.Data.SQLite;

namespace Ralmeno.AgentFileMigrator
{
    #region SqliteDB

    [AveVersion("$Revision: 109906 $")]
    public class SqliteDB
    {
        #region Fields

        private static EvtaBex mLog;
        private String databaseFileLocation;

        public SQLiteConnection mConn;
        public String mCurrentTable;
        private int wrkcontentTableNum = 0;
        public DbTransaction mDbTransaction;

        #endregion
    }

    #endregion
}
