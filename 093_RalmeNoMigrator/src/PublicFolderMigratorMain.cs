/*
 * Keeps static state for a migration: log and crypto helpers, root directory, plan and job names,
 * SharePoint target, public folder list, license size, incremental settings, and the job
 * configuration and result. Because these fields are static, they are shared across the process
 * and keep their values between calls.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 111829 $")]
    class PublicFolderMigratorMain
    {
        public static EvtaBex mLog;
        public static AveCrypto cryptopass;
        private static string mRootDir;
        private static string mPlanname;
        private static string mJobname;
        private static SPTarget mTarget;
        private static List<PublicFolders> mPublicFolders;
        private static long licenseSize;
        private static bool isInc = false;
        public static string incrementalStartTime;
        private static string lastIncStamp = null;
        private static string newJob = "";
        private static string oldJob = "";
        private static GlobalConfiguration mGlobalConfig = null;
        private static JobConfigInfo mJobconfigInfo = null;
        private static PFJobResult mJobResult = null;
    }
}
