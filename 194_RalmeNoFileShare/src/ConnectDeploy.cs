/*
 * Bundles one deployment: the agent, its library list settings, and the connector's plan and job
 * IDs.
 */
using System.IO;
using System.Collections.Generic;

namespace RalmeNo.FileShare
{
    //部署用的Connector 信息
    public class ConnectDeploy
    {
        public AgentInfo Agent;
        public List<ConnectorListInfo> ListsColl;
        public ConnectorInfo Connector;
    }
}
