/*
 * Launches an executable under process-wide credentials stored by the static Init, then blocks
 * until the process exits. Init must run first, or the credentials stay null.
 */
using Ralmeno.Common;
using System.Diagnostics;
using System.IO;

namespace Ralmeno.Service
{
    public class SafeProcess
    {
        private static string mDomain;
        private static string mUser;
        private static string mPassword;

        public static void Init(string domain, string user, string password)
        {
            mDomain = domain;
            mUser = user;
            mPassword = password;
        }

        public void SafeStartProcess(string workingDir, string fileName, string sArgs)
        {
            // A missing working directory makes the call return without launching anything.
            if (!Directory.Exists(workingDir))
            {
                return;
            }

            StartProcess process = new StartProcess(mDomain, mUser, mPassword, null, workingDir);

            Process info = process.Start(fileName, sArgs);

            // Start can give null, and then there is nothing to wait on or close.
            if (info != null)
            {
                info.WaitForExit();
                info.Close();
            }
        }
    }
}
