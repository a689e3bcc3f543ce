/*
 * Holds a logger, a database file path and a SQLite connection as private fields.
 */
using System.Data.SQLite;
using Ralmeno.Common;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2010
{
    public class ConfrimIndexerUtility
    {
        private EvtaBex mLog;
        private string DatabaseFileLocation;
        private SQLiteConnection mConn;
    }
}
