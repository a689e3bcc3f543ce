/*
 * Declares the internal VssBackupMemberMessageProcessor, which implements IMessageProcessor and
 * keeps one private EvtaBex field; its IMessageProcessor region holds no members in this file.
 */
#region Using directives
using Ralmeno.Common;
using Ralmeno.VCSPFarm.BackupRestoreController;
using Ralmeno.VCSPGlobal.Versioning;
using Ralmeno.VCSPLocalProvider;
using Ralmeno.VCSPLocalProvider.Report;
using Ralmeno.VCSPFarm.Contract;
using Ralmeno.VCSPFarm;
using Ralmeno.VCSPFarm.NorreZo.Data;
using Ralmeno.KHD.Contract.Data;
#endregion

namespace Ralmeno.VCSPFarm
{
    internal class VssBackupMemberMessageProcessor : IMessageProcessor
    {
        private EvtaBex mLog;
        #region IMessageProcessor 成员
        #endregion
    }
}
