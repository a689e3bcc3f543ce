/*
 * Exposes a System.Data.SQLite connection and a transaction as public fields, beside a current
 * table name, database file location and table counter.
 */
using System.Data.SQLite;
using System.Data.Common;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 109900 $")]
    public class SqliteDB
    {
        public SQLiteConnection mConn;

        public string mCurrentTable;

        private string databaseFileLocation;

        private static EvtaBex mLog;

        private int wrkcontentTableNum;

        public DbTransaction mDbTransaction;
    }
}
