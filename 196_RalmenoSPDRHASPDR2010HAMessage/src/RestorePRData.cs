/*
 * HAMessage bundling an agent, standby config and job for a restore.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 103700 $")]
    public class RestorePRData
    : HAMessage 
    {
        public SPAgentInfo mSPAgentInfo;
        public StandByConfig mStandByConfig;
        public string mJobId;
        public JobInfo mJobInfo;
        /// <summary>
        /// Despite its name, this holds a SyncJobType, the same type as JobInfo.mJobType.
        /// </summary>
        public SyncJobType mSyncMethod;
    }
}
