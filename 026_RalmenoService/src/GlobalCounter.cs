using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.Service
{
    ///<summary>
    /// The agent-wide record of job processes (data\ActiveProcess.cfg) and of its temp folder.
    ///</summary>
    public class GlobalCounter
    {
        private static object mLock = new object();

        ///<summary>
        /// Drops from ActiveProcess.cfg (a line per job process: name, pid and, for a job, agent type
        /// and job id, tab-separated, as killprocess reads it) the lines whose process no longer runs.
        ///</summary>
        public static void CheckProcess()
        {
            lock (mLock)
            {
                string path = MainServ.env.mRootDataDir + "\\ActiveProcess.cfg";
                if (!File.Exists(path) || new FileInfo(path).Length == 0)
                    return;
                List<string> running = new List<string>();
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] arr = line.Split('\t');
                    int pid;
                    if (arr.Length > 1 && int.TryParse(arr[1], out pid) && IsRunning(pid))
                        running.Add(line);
                }
                File.WriteAllLines(path, running.ToArray());
            }
        }

        private static bool IsRunning(int pid)
        {
            try
            {
                return !Process.GetProcessById(pid).HasExited;
            }
            catch
            {
                return false;
            }
        }

        public static TempFolder GetTempFolder()
        {
            ServiceEnvironment env = MainServ.env;
            if (env == null)
            {
                // A job program (bin\DocRenteLio.exe) runs outside the agent's process: it reads the agent's settings itself.
                env = new ServiceEnvironment();
                env.initialize();
            }
            TempFolder folder = new TempFolder();
            folder.DefaultDir = env.mRootDir + "\\temp";
            folder.Path = env.mNetLocation;
            return folder;
        }

        ///<summary>
        /// The local drive of an administrative share name: "C$" gives "C:".
        ///</summary>
        public static string GetDriveName(string shareName)
        {
            if (shareName.EndsWith("$"))
                return shareName.Substring(0, shareName.Length - 1) + ":";
            return shareName;
        }

        public static string GetDriveName(string shareName, string domain, string user, string password, string unc)
        {
            return GetDriveName(shareName);
        }
    }
}
