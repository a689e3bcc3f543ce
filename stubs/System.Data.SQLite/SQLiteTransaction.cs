// Stand-in for System.Data.SQLite.SQLiteTransaction: a Mono.Data.Sqlite transaction.
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal SQLiteTransaction(SqliteTransaction inner) { Inner = inner; }

        public void Commit() { Inner.Commit(); }

        public void Rollback() { Inner.Rollback(); }

        public void Dispose() { Inner.Dispose(); }
    }
}
