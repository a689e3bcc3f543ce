using Ralmeno.Replicator;
using System.Collections.Generic;
using Ralmeno.Common;
using System.Collections;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Global AgenInfo information inside
    /// </summary>
    public class GlobalAgentInfos
    {
        /// <summary>
        /// Assemble all Agent
        /// </summary>
        public static List<AgentInfo> AllAgentInfos;

        /// <summary>
        /// Host full name and address is mapped
        /// </summary>
        private static Hashtable AgentAddressMap=null;

        /// <summary>
        /// Host full name and AgentInfo Xml data are mapped
        /// </summary>
        private static Hashtable AgentInfoXmlMap;

        /// <summary>
        /// With the host full name for the KEY AgentInfo HashTable
        /// </summary>
        private static Hashtable AgentInfoMap = null;

        /// <summary>
        /// Take ID as the KEY for the HashTabl and AgentInfo
        /// </summary>
        private static Hashtable AgentInfoMapByID           //With ID as the KEY for the HashTabl and AgentInfo
		= null;
        /// <summary>
        /// Xml Agent Global Information
        /// </summary>
        public static string Xml;
    }
}
