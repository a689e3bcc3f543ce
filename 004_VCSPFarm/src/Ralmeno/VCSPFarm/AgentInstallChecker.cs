using System;
using System.Xml;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Finds the member agent installed on a farm server in the manager's AgentInfoList
    /// (AgentInfo elements, matched by the server's name in the farm or by its host name).
    /// </summary>
    public class AgentInstallChecker
    {
        private XmlDocument mAgentInfoList = new XmlDocument();

        public AgentInstallChecker(string agentInfoListXml)
        {
            mAgentInfoList.XmlResolver = null;
            mAgentInfoList.LoadXml(agentInfoListXml);
        }

        public bool IsAgentInstalled(string serverName)
        {
            return GetInstalledMemberAgentInfoXml(serverName) != null;
        }

        public AgentInfo GetInstalledMemberAgentInfo(string serverName)
        {
            string xml = GetInstalledMemberAgentInfoXml(serverName);
            return xml == null ? null : XmlToObjectConverter.ToAgentInfo(xml);
        }

        public string GetInstalledMemberAgentInfoXml(string serverName)
        {
            foreach (XmlNode node in mAgentInfoList.GetElementsByTagName("AgentInfo"))
            {
                AgentInfo agent = XmlToObjectConverter.ToAgentInfo(node.OuterXml);
                if (agent.AgentType == AveSPFarm2007Constance.MemberAgentType
                    && (string.Equals(agent.ServerNameInFarm, serverName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(agent.Host, serverName, StringComparison.OrdinalIgnoreCase)))
                {
                    return node.OuterXml;
                }
            }
            return null;
        }
    }
}
