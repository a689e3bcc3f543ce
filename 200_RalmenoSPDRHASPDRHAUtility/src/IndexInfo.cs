
/*
 * Links a search database to its agent, server and owning SSP name.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class IndexInfo
    {
        public SearchDBInfo searchDb;
        public string agentName;
        public string agentInfoType;
        public string serverName;
        public string parentSSPName;
    }
}
