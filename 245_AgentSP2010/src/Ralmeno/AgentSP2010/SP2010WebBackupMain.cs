/*
 * Declares the process-wide settings of a SharePoint 2010 web backup run as static fields. These
 * cover the plan name, working directory, backup level and type, log level, setting file path, a
 * single shared SP2010WebBackup agent, and fields named for resume handling.
 */
using System.Runtime.CompilerServices;
using Ralmeno.FileTransfer;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;


namespace Ralmeno.AgentSP2010
{
    [Ralmeno.Common.AveVersionAttribute("$Revision: 112856 $")]
    class SP2010WebBackupMain
    {
        #region Constants
        public const string CONTENT_WORK_FILE = "content.wrk";
        #endregion
        
        #region Variables
        static Ralmeno.Common.EvtaBex mLog;
        public static int mJobOption;
        public static string mPlanname;
        public static string mWorkingDir;
        public static int mBackupLevel;
        public static int mlogLevel;
        public static Ralmeno.Common.AveCrypto cryptopass;
        public static string mSettingFilePath;
        public static string saveSettings;
        public static char backupType;
        public static int mWebNum = 0;


        private static SP2010WebBackup mBackupAgent;        
        private static int hasFindBreakPoint;
        private static string resumePoint;
        private static int currentPointer;
        private static bool sameSite;
        #endregion

        /// <summary>
        /// Pairs an item name with a one-character type code.
        /// </summary>
        private struct ItemInfo
        {
            public string name;
            public char type;
        }
    }
}
