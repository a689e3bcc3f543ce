/*
 * Base record of public string fields for one database that an agent reports. The content,
 * configuration, search, SSO and SSP database classes all derive from it.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;

    [AveVersion("$Revision: 105150 $")]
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
    }
}
