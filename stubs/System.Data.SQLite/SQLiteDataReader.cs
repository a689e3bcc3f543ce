// Stand-in for System.Data.SQLite.SQLiteDataReader: a Mono.Data.Sqlite reader.
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;

        internal SQLiteDataReader(SqliteDataReader inner) { this.inner = inner; }

        public bool Read() { return inner.Read(); }

        public string GetString(int i) { return inner.GetString(i); }

        public int GetInt32(int i) { return inner.GetInt32(i); }

        public void Dispose() { inner.Dispose(); }
    }
}
