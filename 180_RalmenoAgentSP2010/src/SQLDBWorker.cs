/*
 * Keeps a logger, a SqlConnection, a SqlCommand, a connection string and a site Guid for database
 * work against one site id.
 */
using System;
using System.Data.SqlClient;
using System.Security.Principal;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.Common;

namespace Ralmeno.AgentSP2010
{
    public class SQLDBWorker
    {
        private EvtaBex mLog;
        private SqlConnection mCon;
        private SqlCommand mCmd;

        private string mConStr;
		
		private Guid mSiteId;
    }
}
