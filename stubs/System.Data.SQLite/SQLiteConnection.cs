// Stand-in for System.Data.SQLite.SQLiteConnection: a Mono.Data.Sqlite connection.
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public void Open() { Inner.Open(); }

        /// <summary>The database file the connection opened.</summary>
        public string DataSource { get { return Inner.DataSource; } }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }

        public SQLiteCommand CreateCommand() { return new SQLiteCommand(Inner.CreateCommand()); }

        public SQLiteTransaction BeginTransaction() { return new SQLiteTransaction(Inner.BeginTransaction()); }
    }
}
