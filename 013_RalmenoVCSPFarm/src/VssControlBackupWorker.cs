/*
 * Declares data holders for VSS control backups. AveVssBackupControl exposes one static EvtaBex
 * shared through the class. BackupWorkerPair groups the per-server fields of a backup session, and
 * VssControlBackupWorker keeps its own receiver, a bool flag and a long timeout. BackupWorkerPair
 * is public, while the other two classes are internal.
 */
#region Using directives
using Ralmeno;
using Ralmeno.Common;
using Ralmeno.VCSPFarm;
using Ralmeno.VCSPFarm.Data;
using Ralmeno.VCSPFarm.Data.SubscriptionPlan;
using Ralmeno.KHD;
using Ralmeno.VCSPFarm.Contract;
using Ralmeno.VCSPFarm.NorreZo.Data;
using Ralmeno.KHD.Contract.Data;
using Microsoft.SharePoint;
using Ralmeno.KHD.Contract;
using Ralmeno.VCSPFarm.BackupRestoreController;
using Ralmeno.VCSPGlobal.Versioning;
using Ralmeno.VCSPGlobal;
using Ralmeno.VCSPFarm.Exceptions;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using Ralmeno.VCSPLocalProvider.AveChangeTable;
using Ralmeno.KHD.Tools;
using AveFileSender;
using Ralmeno.VCSPLocalProvider.Report;
using Ralmeno.VCSPLocalProvider.Res;
using Ralmeno.VCSPFarm.NorreZo;
using Ralmeno.KHD.Util;
#endregion

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123877 $")]
    internal class AveVssBackupControl
    {
        /// <summary>
        /// The field is static, so every user of AveVssBackupControl shares one value rather than
        /// one per instance, and it stays null until assigned.
        /// </summary>
        public static EvtaBex mLog;
    }

    public class BackupWorkerPair
    {
        /// <summary>
        ///     Name of Server
        /// </summary>
        public string ServerName;

        /// <summary>
        ///     Session identifier
        /// </summary>
        public string SessionId;

        /// <summary>
        ///     Message receiver for message communication
        /// </summary>
        public MessageReceiver mMessageReceiver;

        /// <summary>
        ///     Is error happened for this server 
        /// </summary>
        public bool IsError;

        /// <summary>
        ///     Agent port 
        /// </summary>
        public int AgentPort;

        /// <summary>
        /// Unlike the other fields it has no summary; it holds a VSSAgentType value, which is
        /// Default (0) unless set.
        /// </summary>
        public VSSAgentType agentType;

    }

    #region VssControlBackupWorker
    internal class VssControlBackupWorker
    {
        private EvtaBex mLog;
        private MessageReceiver mMessageReceiver;
        private bool KillJobProgressReportThread;
        private long mWaitingForMessageTimeout;
    }
    #endregion
}
