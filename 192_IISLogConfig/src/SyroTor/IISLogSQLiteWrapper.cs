/*
 * Keeps a SQLite database path with its connection, transaction and command, plus an event log.
 */
using System.Data.SQLite;
using System.Diagnostics;

namespace SyroTor
{
    public class IISLogSQLiteWrapper
    {
        private string mDatabaseFilePath;
        private SQLiteConnection mConnection;
        private SQLiteTransaction mTransaction;
        private SQLiteCommand mCommand;
        private EventLog m_Logger;
    }
}
