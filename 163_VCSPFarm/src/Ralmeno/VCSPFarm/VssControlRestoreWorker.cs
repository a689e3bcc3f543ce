/*
 * Holds a message receiver, a stop flag for the progress-report thread and a backup version, and
 * imports the Win32 LogonUser call that yields an access token.
 */
using System;
using Ralmeno.Common;
using System.Net.Sockets;
using System.Security.Principal;

namespace Ralmeno.VCSPFarm
{
    class VssControlRestoreWorker
    {
        EvtaBex mLog;
        MessageReceiver mMessageReceiver;
        bool KillJobProgressReportThread = false;
        System.Version backupVersion;

        /// <summary>
        /// SetLastError lets a false return be diagnosed through Marshal.GetLastWin32Error, and
        /// phToken receives the token handle on success.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(
            String lpszUsername,
            String lpszDomain,
            String lpszPassword,
            int dwLogonType,
            int dwLogonProvider,
            ref IntPtr phToken);
    }
}
