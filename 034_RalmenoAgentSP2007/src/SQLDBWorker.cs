/*
 * Holds a SQL Server connection, a command, a connection string and a site GUID for direct
 * database access.
 */
using System;
using Ralmeno.Common;
using System.Data.SqlClient;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    public class SQLDBWorker
    {
        /// <summary>
        /// No initializer, so it stays null until assigned.
        /// </summary>
        private EvtaBex mLog;

        private SqlConnection mCon;
        private SqlCommand mCmd;
        private string mConStr;
        private Guid mSiteId;
    }
}
