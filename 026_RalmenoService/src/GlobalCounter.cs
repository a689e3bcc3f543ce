using System;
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
        /// Drops from ActiveProcess.cfg the entries whose process no longer runs.
        ///</summary>
        public static void CheckProcess()
        {
            lock (mLock)
            {
                string path = MainServ.env.mRootDataDir + "\\ActiveProcess.cfg";
                if (!File.Exists(path) || new FileInfo(path).Length == 0)
                    return;
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlElement job in doc.DocumentElement.SelectNodes("*"))
                {
                    int pid;
                    if (!int.TryParse(job.GetAttribute("processId"), out pid) || !IsRunning(pid))
                        job.ParentNode.RemoveChild(job);
                }
                doc.Save(path);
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
            TempFolder folder = new TempFolder();
            folder.DefaultDir = MainServ.env.mRootDir + "\\temp";
            folder.Path = MainServ.env.mNetLocation;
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
