/*
 * Ties a SearchDBInfo to the agent, server and parent SSP name it belongs to; SSPInfo.Index holds
 * one of these.
 */
using System.Xml.XPath;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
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
