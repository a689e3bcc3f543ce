/*
 * Holds the state for VSS backup and restore work: a VSSWrapper requestor, strings that carry
 * media, server and control-agent information, request and response XML, plan and job identifiers,
 * and the backup size. It derives from MarshalByRefObject, so the workers can reach it through a
 * proxy across application domains.
 */
using System;
using VSSDriverLib;
using System.Security.Principal;
using System.Management;
using Ralmeno.Common;


namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 117317 $")]
    public class VSSUtility:MarshalByRefObject
    {
        private VSSWrapper mVssRequestor = null;

        private string mMediaInfo = null;
        private string mMediaServerInfoXml = null;
        private string mInputXml = null;
        private string mOutResponseXml = null;
        private string mPlanId = null;
        private string mJobId = null;
        private string mControlAgentInfoXml = null;
        /// <summary>
        /// Starts at zero until a size is recorded.
        /// </summary>
        private long mBackupSize = 0L;
        private string mVssWorkDir = null;

        private string mRestorePlanInfo = null;
        private string mBackupPlanInfo = null;
        /// <summary>
        /// Kept apart from mJobId, so a restore's job id does not overwrite the id stored for a
        /// backup.
        /// </summary>
        private string mRestoreJobId = null;
    }
}
