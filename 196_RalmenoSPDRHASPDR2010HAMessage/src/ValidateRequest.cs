/*
 * HAMessage carrying a job, standby config, agents, the databases to sync as TreeNodes, the farm
 * role and the method for validation.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 105141 $")]
    public class ValidateRequest 
        : HAMessage        
    {       
        public JobInfo mJobInfo;
        public StandByConfig mStandByConfig;
        public SPAgentInfo mSPAgentInfo;        
        public List<TreeNode> mSyncDBList;
        public List<SQLAgentInfo> mSQLAgentList;
        public SQLAgentInfo mSQLAgentInfo;
        public HAFarmRole mRole;
        public SyncJobType mMethod;
                          
        /// <summary>
        /// The name string differs from the class name, so matching must use this value.
        /// </summary>
        public static string MessageName = "StandbyValideRequest";
    }
}
