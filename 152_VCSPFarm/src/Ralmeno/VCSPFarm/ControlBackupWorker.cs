/*
 * Worker state for a control backup: a log, the run's ControlBackupConfig, a MessageReceiver, a
 * flag for stopping the progress report thread, and a message wait timeout.
 */
using System.Management;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Library;
using Ralmeno.Common;
using Ralmeno.SP2007Farm;
using Ralmeno.VCSPFarm;

namespace Ralmeno.VCSPFarm
{
    public class ControlBackupWorker
    {
        EvtaBex mLog;
        ControlBackupConfig mConfig;
        MessageReceiver mMessageReceiver;
        bool KillJobProgressReportThread;
        long mWaitingForMessageTimeout;
    }
}
