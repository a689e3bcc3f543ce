// Stand-in for System.Data.SQLite.SQLiteCommand: a Mono.Data.Sqlite command.
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteCommand : IDisposable
    {
        private readonly SqliteCommand inner;
        private SQLiteTransaction transaction;

        internal SQLiteCommand(SqliteCommand inner)
        {
            this.inner = inner;
            Parameters = new SQLiteParameterCollection(inner.Parameters);
        }

        public SQLiteCommand(string commandText, SQLiteConnection connection) : this(connection.Inner.CreateCommand())
        {
            inner.CommandText = commandText;
        }

        public object ExecuteScalar() { return inner.ExecuteScalar(); }

        public string CommandText { get { return inner.CommandText; } set { inner.CommandText = value; } }

        public int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }

        public SQLiteParameterCollection Parameters { get; private set; }

        public SQLiteTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; inner.Transaction = value == null ? null : value.Inner; }
        }

        public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }

        public SQLiteDataReader ExecuteReader() { return new SQLiteDataReader(inner.ExecuteReader()); }

        public void Dispose() { inner.Dispose(); }
    }
}
