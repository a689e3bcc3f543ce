/*
 * Credentials and location of one database: the SQL instance, the database name and the agents
 * that reach it.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using Microsoft.SharePoint;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class HADatabaseInfo
    {
        public string mPassword;
        public string mUserName;
        public string mInstanceName;
        public string mDBName;
        public string mVirtualAgent;
        public string mAgentName;
    }
}
