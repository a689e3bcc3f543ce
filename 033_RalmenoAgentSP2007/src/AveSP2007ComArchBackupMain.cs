/*
 * Declares static state for the backup entry class: a logger, config and report, a mutex, an
 * indexer, a confirm receiver, an archive data sender, a last-database check flag, a parent object
 * buffer and an elevated-code delegate.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.IIS.SharePoint;
using Ralmeno.AgentFramework.Common;
using System.Threading;
using Microsoft.SharePoint.Administration.AccessControl;
using Ralmeno.EnvironmentInfo;
using System.Reflection;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using Ralmeno.Security.Cryptography;
using Ralmeno.FileTransfer.Common;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 121331 $")]
    public class AveSP2007ComArchBackupMain
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        private static ComArchBackupConfig mConfig;
        private static ComArchBackupReport mReport;
        /// <summary>
        /// Being static, each of these exists once per application domain. ParentBuffer is built
        /// when the type initializes and ShouldCheckFromLastDB starts true, while the other
        /// reference fields apart from the logger stay null until assigned.
        /// </summary>
        private static Mutex mMutex;
        private static BackupIndexerUtility Indexer;
        private static ComArchBackupConfirmReceiver backupConfirmReceviver;
        private static ArchiveAuditDataSender ArchiveDataSender;
        private static bool ShouldCheckFromLastDB = true;
        private static BackupObjectBuffer ParentBuffer = new BackupObjectBuffer();

        private static SPSecurity.CodeToRunElevated mElevatedCode;
    }
}
