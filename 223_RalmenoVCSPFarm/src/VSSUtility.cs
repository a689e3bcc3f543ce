/*
 * Keeps the state of a VSS utility object: a VSSWrapper, plus strings for media, XML, plan, job
 * and directory data, and a backup size. As a MarshalByRefObject, it can be used from another
 * application domain through a proxy.
 */
using System;
using Ralmeno.Common;
using Ralmeno.VCSPFarm.GeneralUtility;
using DocAVe.Plarform.SelectNodes.Archivers.BackupPlan;
using Ralmeno.DocAVe.SelectNodes.Archivers.RestorePlan;
using Ralmeno.DocAve.SelectNodes.Archivers.NodesData;
using Ralmeno.Common.Util;
using System.Internal.CryptoUtility;
using BackupDB;
using Ralmeno.DocAVe.Platform.Headnode;
using Ralmeno.DocAVe.Common;
using Ralmeno.DocAVe.ContainerProcess.Archiver.Sql;
using Ralmeno.DocAVe.ContainerProcess.Archiver;
using System.ServiceProcess;
using Ralmeno.DocAVe.Platform.IndexA;
using VSSDriverLib;
using Ralmeno.DocAVe.Platform.Exception;
namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 117310 $")]
    public class VSSUtility : MarshalByRefObject
    {
        #region Variables
        /// <summary>
        /// Created with each VSSUtility, so no two instances share a wrapper.
        /// </summary>
        VSSWrapper mVssRequestor = new VSSWrapper();

        string mMediaInfo, mMediaServerInfoXml, mInputXml, mOutResponseXml;
        string mPlanId, mJobId, mControlAgentInfoXml;
        long mBackupSize;
        string mVssWorkDir, mRestorePlanInfo,mBackupPlanInfo, mRestoreJobId;
        #endregion
    }
}
