/*
 * Entry-point class for the real-time archive job. Its four string constants name the extender
 * options: backup, test run, setting the web application size, and set. Its static fields hold the
 * log, configuration, report, item builder and test-run flag for the whole process.
 */
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Ralmeno.FileTransfer;
using Ralmeno.AgentSP2010;
using Ralmeno.Wrapper.Common;
using System.Security.Principal;
using Microsoft.SharePoint;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class AveSP2007RealTimeArchiveBackupMain
    {
        public const string EXTENDER_OPTION_BACKUP = "Backup";
        public const string EXTENDER_OPTION_TEST_RUN = "TestRun";
        public const string EXTENDER_OPTION_SET_WEBAPP_SIZE = "SetWebAppSize";
        public const string EXTENDER_OPTION_SET = "Set";
        /// <summary>
        /// mConfig is created empty, so its properties return default values until
        /// BackupConfig.InitializaNoApi fills them. mReport and mBuilder start null.
        /// </summary>
        static readonly EvtaBex mLog = new EvtaBex();
        private static BackupConfig mConfig = new BackupConfig();
        private static BackupReport mReport = null;
        private static BackupItemBuilder mBuilder = null;
        private static bool mIsTestRun = false;
    }
}
