/*
 * Holds plain public fields that describe one database on an agent: connection, server, name,
 * status, version, edition, recovery model and credentials. ConfigDBInfo, ContentDBInfo,
 * SSODBInfo, SSPDBInfo, SearchDBInfo and SSPAdminContentDBInfo inherit these fields.
 */
using System.Xml.XPath;
using System.Data.SqlClient;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 124373 $")]
    public class AgentSPDR2007DBInfo
    {
        public string connection;
        public string serverName;
        public string dbName;
        public string dbStatus;
        public string agentName;
        public string virtualAgent;
        public string agentInfoType;
        public string version;
        public string edition;
        public string recoveryModel;
        public string userName;
        public string password;
        /// <summary>
        /// aliasName starts as an empty string, while every other string field here defaults to
        /// null.
        /// </summary>
        public string aliasName  = "";
    }
}
