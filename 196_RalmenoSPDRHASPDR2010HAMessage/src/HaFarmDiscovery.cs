/*
 * Holds state for browsing a farm: a log, the root TreeNode, a list of instance names, an agent
 * checker, the browse type and the HA mode. Only mRootNode is public.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;

using Ralmeno.Common;
using Ralmeno.SPDRHA.SPDRHAUtility;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class HaFarmDiscovery
    {
        private EvtaBex mLog;
        public TreeNode mRootNode;
        private List<string> mInstance;
        private AgentInstallChecker AgentChecker;
        private FarmBrowseType mFarmBrowseType;
        private HAMode mHAMode;
        
        
    }
}
