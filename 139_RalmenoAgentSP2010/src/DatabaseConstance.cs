/*
 * Two static, mutable file paths shared by all callers, null until some code assigns them.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;


namespace Ralmeno.AgentSP2010
{
    public class DatabaseConstance
    {
        //storage database manager store
        public static string IndexDatabaseFile;
        public static string AuditDBFile;
    }
}
