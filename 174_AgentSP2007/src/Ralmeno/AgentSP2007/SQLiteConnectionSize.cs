using System.Data.SQLite;
using System.IO;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The size on disk of the cache's index database.
    /// </summary>
    static class SQLiteConnectionSize
    {
        public static long GetSQLiteFileSize(this SQLiteConnection connection)
        {
            FileInfo file = new FileInfo(connection.DataSource);
            return file.Exists ? file.Length : 0;
        }
    }
}
