/*
 * Declares the state of a farm control restore worker: a logger, the restore settings object, a
 * message receiver, the central server name, the backup version, a flag for the job progress
 * report thread, and a Win32 LogonUser entry point.
 */
using System;
using Ralmeno.VCSPCommon.Commonclass;
using Ralmeno.VCSPMOSS;
using Ralmeno.VCSPCommon.Data;
using Ralmeno.VCSPCommon.Util;
using Launcher;
using Ralmeno.VCSPCommon.Data.MediaTree;
using Ralmeno.VCSPCommon.Xml;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Claims;
using Microsoft.Office.InfoPath.Server;
using Microsoft.Office.InfoPath.Server.Administration;
using Microsoft.Office.InfoPath.Server.BackupRestore;
using Microsoft.Office.InfoPath.Server.Repair;
using Ralmeno.VCSPCommonControl.Common.AgentChecker;
using Ralmeno.VCSPMOSS.Util;
using Ralmeno.VCSPMOSS.WinClass.Service;
using Ralmeno.VCSPMOSS.Common;
using Ralmeno.VCSPCommonControl.Recovery.Common;
using Ralmeno.MOSSConfig;
using HiPerfTimer;
using System.Text.formatting;
using Ralmeno.FarmService.Log;
using Ralmeno.Sentry.Modules.Logging;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    internal class ControlRestoreWorker
    {
        private EvtaBex mLog;
        private FarmControlRestoreConfig mConfig;
        private MessageReceiver mMessageReceiver;
        /// <summary>
        /// Flag named for ending the job progress report thread; like any bool field it starts
        /// false until something sets it.
        /// </summary>
        private bool mKillJobProgressReportThread;
        private string centralServer;
        private Version backupVersion;

        /// <summary>
        /// Win32 LogonUser hands back a user token through phToken; SetLastError lets
        /// Marshal.GetLastWin32Error read the failure code when the call returns false.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
                int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
    }
}
