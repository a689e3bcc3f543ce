/*
 * Declares the GetHAServerInfo fields: a public XmlDocument request plus private configuration,
 * agent, node-list, role, job-type and file state.
 */
using System.Collections.Generic;
using System.Xml;

using Ralmeno.SPDRHA.SPDR2010HAMessage;
using Ralmeno.SPDRHA.SPDRHAUtility;


namespace Ralmeno.SPDRHA.GetHAServerInfo
{
    class GetHAServerInfo
    {
        private static Ralmeno.Common.EvtaBex mLog;
        public XmlDocument mRequest;

        private StandByConfig mStandByConfig;
        private SPAgentInfo mControlAgentInfo;
        private List<TreeNode> mDBList;
        private HAFarmRole mRole;
        private SyncJobType mMethod;
        private string mFile;
    }
}
