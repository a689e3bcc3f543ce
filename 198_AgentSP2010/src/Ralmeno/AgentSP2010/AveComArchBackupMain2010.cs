/*
 * Declares backup state holders that have fields but no behavior. The main class keeps static log,
 * report and mutex references that are shared by the whole process. BackupObjectBuffer keeps the
 * current web and list, a level number, and a need-backup and already-backed-up flag pair for each
 * of site, web and list.
 */
using Ralmeno.VersionControl.Action;
using Ralmeno.Common;
using Ralmeno.Common.Config;
using Ralmeno.Common.SQL;
using Ralmeno.RemoteManagement;
using Ralmeno.Wrapper.SharePoint;
using Ralmeno.Wrapper.Backup;
using Ralmeno.Wrapper.Common;
using Ralmeno.Wrapper.CLExtended;
using System.Threading;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Diagnostics;

namespace Ralmeno.AgentSP2010
{
    [AveVersion("$Revision: 110929 $")]
    public class AveComArchBackupMain2010
    {
        private static EvtaBex mLog;
        private static ComArchBackupReport mReport;
        /// <summary>
        /// Because it is static, a single mutex is shared by all users of the class rather than one
        /// per instance.
        /// </summary>
        private static Mutex mMutex;
    }

    [AveVersion("$Revision: 109047 $")]
    public class BackupObjectBuffer
    {
        public int LastLevel = 0;

        /// <summary>
        /// Each pair starts as needing backup and not yet backed up.
        /// </summary>
        public bool NeedBackupThisSite = true;
        public bool IsCurrentSiteAlreadyBackup = false;

        public AveCPLWeb CurrentWeb;
        public bool NeedBackupThisWeb = true;
        public bool IsCurrentWebAlreadyBackup = false;

        public AveCPLList CurrentList;
        public bool NeedBackupThisList = true;
        public bool IsCurrentListAlreadyBackup = false;
      
        private EvtaBex mLog;
        private ComArchBackupReport mReport;
    }
}
