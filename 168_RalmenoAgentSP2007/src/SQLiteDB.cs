/*
 * Wraps a SQLite connection for a database file. The static mutex object is shared by all
 * instances, and caseSensitive starts true.
 */
using System.Data.SQLite;
using Ralmeno.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
	public class SqliteDB{
        private string databaseFileLocation;
        private static object mutex = new object();
        public SQLiteConnection mConn = null;
		private bool caseSensitive = true;

        public string mCurrentTable;
    }
}
