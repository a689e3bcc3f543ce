/*
 * Declares fields for a SQLite connection, a transaction and a database file path.
 */
using System.Data.SQLite;

namespace IxveTor.SiteRefferrers
{
    class ReferSqllite
    {
        private SQLiteConnection mConnection;
        private SQLiteTransaction mTransaction;
        private string mDatabaseFilePath;
    }
}
