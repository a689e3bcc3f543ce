/*
 * Declares a staging mode enum and a class holding a SQLite connection, the database file path and
 * the current table.
 */
using System.Data.SQLite;

namespace Ralmeno.AgentSP2007
{
    public enum StageOption
    {
        Normal,
        Stage,
        Restore
    }
    public class SqliteDB
    {
        private string databaseFileLocation;
        /// <summary>
        /// Static, so every instance shares this one lock object.
        /// </summary>
        private static object mutex = new object();
        public SQLiteConnection mConn;
        private bool caseSensitive = false;
        public string mCurrentTable;
    }
}
