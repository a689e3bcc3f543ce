// Stand-in for System.Data.SQLite.SQLiteParameterCollection: Mono.Data.Sqlite parameters.
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal SQLiteParameterCollection(SqliteParameterCollection inner) { this.inner = inner; }

        /// <summary>A null value is bound as SQL NULL, as System.Data.SQLite does.</summary>
        public void AddWithValue(string parameterName, object value)
        {
            inner.AddWithValue(parameterName, value ?? DBNull.Value);
        }

        public void Clear() { inner.Clear(); }
    }
}
