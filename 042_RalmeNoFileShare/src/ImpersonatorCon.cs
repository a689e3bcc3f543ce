using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Runs the connector's file work under another Windows account: logs the account on
    /// (interactively for a local account, with new network credentials otherwise) and
    /// impersonates it until Dispose.
    /// </summary>
    public class ImpersonatorCon : IDisposable
    {
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_DEFAULT = 0;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        private IntPtr mToken = IntPtr.Zero;
        private WindowsImpersonationContext mContext;

        public ImpersonatorCon(string userName, string domainName, string password, bool isLocal)
        {
            int logonType = isLocal ? LOGON32_LOGON_INTERACTIVE : LOGON32_LOGON_NEW_CREDENTIALS;
            int provider = isLocal ? LOGON32_PROVIDER_DEFAULT : LOGON32_PROVIDER_WINNT50;
            if (!LogonUser(userName, domainName, password, logonType, provider, out mToken))
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
            mContext = new WindowsIdentity(mToken).Impersonate();
        }

        public void Dispose()
        {
            if (mContext != null)
            {
                mContext.Undo();
                mContext = null;
            }
            if (mToken != IntPtr.Zero)
            {
                CloseHandle(mToken);
                mToken = IntPtr.Zero;
            }
        }
    }
}
