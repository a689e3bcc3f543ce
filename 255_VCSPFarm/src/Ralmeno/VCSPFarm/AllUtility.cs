/*
 * Declares three classes that hold only fields and have no methods. FarmPSRestoreConfig groups
 * session, agent, directory, proxy and target endpoint settings, and PSConfigCommander holds
 * reflection handles to an assembly and three of its types, plus a writer.
 */
using System;
using System.Reflection;
using System.IO;

using Ralmeno.Common;
namespace Ralmeno.VCSPFarm
{
    class FarmPSConfig
    {
        private static EvtaBex mlog;
        private static bool KillKeepAliveThred;
        private static FarmPSRestoreConfig Config;


    }

    class FarmPSRestoreConfig
    {
        private EvtaBex mLog = null;

        public Guid SessionId;
        public string agentAddress;
        public string mPort;
        public string JobId;
        public string WorkingDir;
        public string JobDir;
        public string TempDir;
        public string DBDir;
        public string ProxyHost;
        public int ProxyPort;
        public string TargetHost;
        public int TargetPort;
    }

    public class PSConfigCommander
    {
        private static EvtaBex mlog;

        /// <summary>
        /// No code here sets these handles, so they stay null until a caller assigns them.
        /// </summary>
        public Assembly PSConfigExe;
        public Type TaskDriverType;
        public Type CommandLineType;
        public Type ConfigCommandsType;

        private StreamWriter mWriter = null;
    }
}
