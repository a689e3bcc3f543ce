/*
 * Holds the static, process-wide settings of a SharePoint 2010 site backup job. These are the job
 * option, plan name, working directory, backup level and type, log level, crypto helper, settings
 * file path, and the delete-site flag and URL.
 */
using System.Timers;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Security.AccessControl;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Client;

using Ralmeno.Common;
using Ralmeno.Globalmethods;
using VCJobReport20;

namespace Ralmeno.AgentSP2010
{
    [AveVersion("$Revision: 112856 $")]
    class SP2010SiteBackupMain
    {
        private static EvtaBex mLog;

        /// <summary>
        /// Name of the content work file.
        /// </summary>
        public const string CONTENT_WORK_FILE = "content.wrk";

        #region
        public static int mJobOption;
        public static string mPlanname;
        public static string mWorkingDir;
        /// <summary>
        /// Same for every instance because it is static.
        /// </summary>
        public static int mBackupLevel; // backup level
        public static int mlogLevel;
        public static char backupType ;
        public static AveCrypto cryptopass;
        public static string mSettingFilePath;
        public static string saveSettings;
        /// <summary>
        /// Used together with mDeleteSiteUrl.
        /// </summary>
        public static bool mNeedDelete;
        public static string mDeleteSiteUrl;
        public static int mSiteNum;
        #endregion
    }
}
