using System;
using System.Diagnostics;
using System.Security;

namespace Ralmeno.Service
{
    ///<summary>
    /// Starts a program, under the given account when one is given, in the given folder.
    ///</summary>
    public class StartProcess
    {
        private string mDomain;
        private string mUser;
        private string mPassword;
        private string mWorkingDir;

        public StartProcess(string domain, string user, string password, string desktop, string workingDir)
        {
            mDomain = domain;
            mUser = user;
            mPassword = password;
            mWorkingDir = workingDir;
        }

        public Process Start(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            if (!string.IsNullOrEmpty(mWorkingDir))
                info.WorkingDirectory = mWorkingDir;
            if (!string.IsNullOrEmpty(mUser))
            {
                info.Domain = mDomain;
                info.UserName = mUser;
                SecureString password = new SecureString();
                foreach (char c in mPassword ?? string.Empty)
                    password.AppendChar(c);
                info.Password = password;
            }
            return Process.Start(info);
        }

        public int StartAndGetExitCode(string fileName, string arguments)
        {
            Process process = Start(fileName, arguments);
            process.WaitForExit();
            return process.ExitCode;
        }
    }
}
