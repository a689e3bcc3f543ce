/*
 * Defines VSSAgentType, the agent roles that BackupWorkerPair.agentType uses, and
 * VssBackupMessageThread, which pairs a private EvtaBex field with a public MessageReceiver.
 */
#region Using directives
using System.Security;
using System.Timers;
using Ralmeno;
using Ralmeno.Common;
using Ralmeno.VCSPFarm;
using Microsoft.SharePoint.Administration;
using Ralmeno.VCSPFarm.BackupRestoreController;
using Ralmeno.KHD.Tools;
using Ralmeno.KHD;
using Ralmeno.VCSPLocalProvider;
#endregion

namespace Ralmeno.VCSPFarm
{
    public enum VSSAgentType
    {
        Default = 0,
        ControlAgent = 1,
        DBAgent = 2,
        /// <summary>
        /// The non-default values are 1, 2 and 4, each a separate bit.
        /// </summary>
        IndexAgent = 4
    }

    #region VssBackupMessageThread
    public class VssBackupMessageThread
    {
        private EvtaBex mLog;
        public MessageReceiver mMessageReceiver;
    }
    #endregion
}
