/*
 * Serializable holder of a Hashtable of agent group info and an XML file path, both exposed
 * through getters only, plus a static field of its own type.
 */
using System.Collections;
using Ralmeno.Replicator;
using System;
using Ralmeno.Common;
using System.Xml.Serialization;

namespace Ralmeno.Replicator
{
    [Serializable]
    public class GlobalAgentGroupInfos
    {
        private Hashtable mAgentGroupInfos;
        public Hashtable AgentGroupInfos
        {
            get
            {
                return mAgentGroupInfos;
            }
        }
        private string mXmlFile;
        public string XmlFile
        {
            get
            {
                return mXmlFile;
            }
        }
        private static GlobalAgentGroupInfos mGlobalAgentInfos;
    }
}
