// Stand-in for System.Data.SQLite.SQLiteConnectionStringBuilder: the connection string's key/value
// pairs, kept by the framework's DbConnectionStringBuilder.
using System.Data.Common;

namespace System.Data.SQLite
{
    public class SQLiteConnectionStringBuilder : DbConnectionStringBuilder
    {
    }
}
