/*
 * Defines the lifecycle states of the file header confirm receiver, and the receiver itself, which
 * implements IFileSenderResponseWorker and keeps its status, plan id and indexer privately.
 */
using Ralmeno.FileTransfer;
using Ralmeno.Common.Config;
using Ralmeno.Common.SQL;
using Ralmeno.Common;
using Ralmeno.Wrapper.Common;
using System.Data.Common;

namespace Ralmeno.AgentSP2010
{
    public enum FileHeaderConfirmReceiverStatus
    {
        NotStarted,
        Running,
        Stopped
    }

    [AveVersion("$Revision: 103698 $")]
    public class ComArchBackupConfirmReceiver : IFileSenderResponseWorker
    {
        #region Fields
        private static EvtaBex mLog;
        private FileHeaderConfirmReceiverStatus Status;
        private string PlanId;
        private ConfrimIndexerUtility Indexer;
        #endregion

    }
}
