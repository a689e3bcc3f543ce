/*
 * Declares an internal class whose state joins an EvtaBex, a ControlRestoreConfig, a
 * MessageReceiver, a bool flag, a centralServer string and a backup Version. It also binds the
 * LogonUser function from advapi32.dll.
 */
namespace Ralmeno.VCSPFarm
{
    using Ralmeno.Common;
    using System;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Management;
    using System.Net.NetworkInformation;
    using System.Security.Principal;
    using System.Xml.Serialization;
    using Ralmeno.VCSPFarm.Common;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    internal class ControlRestoreWorker
    {
        private EvtaBex mLog;
        private ControlRestoreConfig mConfig;
        private MessageReceiver mMessageReceiver;
        private bool mKillJobProgressReportThread;
        private string centralServer;
        private Version backupVersion;

        /// <summary>
        /// SetLastError=true lets Marshal.GetLastWin32Error report why a false return happened. On
        /// success, the logon token handle is written back through phToken.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint="LogonUser", SetLastError=true), MethodImpl(MethodImplOptions.NoInlining)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
    }
}
