/*
 * Runs the MOSS2010 variant of the listener, with credentials held by a separate static account
 * class. `DocAveAgentAccount` loads the "DefaultAgentUser" account the first time any of its
 * members is used. It keeps the decrypted password and switches away from default start only when
 * loading succeeds. `ReplicatorListenerControl2010` builds its executable and config paths from
 * `AveEnv`. It gates every action on an agent bit and on an XML config that must exist. It starts
 * the listener either under the default identity of `StartProcess` or under that account. Stopping
 * signals the listener through a marker file and kills it after a timeout. An authority change
 * updates the account fields in place and restarts the listener only when something changed.
 */
using System;
using Ralmeno.Common;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
namespace Ralmeno.Service
{
    class DocAveAgentAccount
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stays true, meaning start without credentials, unless `LoadAgentAccount` runs to its end
        /// without an exception.
        /// </summary>
        private static bool mIsDefaultStart = true;

        private static string mDomain = string.Empty;

        private static string mUsername = string.Empty;

        private static string mPassword = string.Empty;

        public static bool IsDefaultStart
        {
            get { return DocAveAgentAccount.mIsDefaultStart; }
            set { DocAveAgentAccount.mIsDefaultStart = value; }
        }


        public static string Domain
        {
            get { return DocAveAgentAccount.mDomain; }
            set { DocAveAgentAccount.mDomain = value; }
        }


        public static string Username
        {
            get { return DocAveAgentAccount.mUsername; }
            set { DocAveAgentAccount.mUsername = value; }
        }


        public static string Password
        {
            get { return DocAveAgentAccount.mPassword; }
            set { DocAveAgentAccount.mPassword = value; }
        }
        /// <summary>
        /// Runs once, before the first use of any static member of the class. A load failure is
        /// only logged, so the defaults stay in effect.
        /// </summary>
        static DocAveAgentAccount()
        {
            LoadAgentAccount();
        }
        /// <summary>
        /// Fields are assigned one at a time. If decryption throws, `Domain` and `Username` already
        /// hold the new values while `Password` and `IsDefaultStart` keep their old ones.
        /// </summary>
        public static void LoadAgentAccount()
        {
            try
            {
                AgentAccountInfo agentAccountInfo = MainServ.GetUserServiceInfo("DefaultAgentUser");
                mDomain = agentAccountInfo.mDomain;
                mUsername = agentAccountInfo.mUser;
                mPassword = new AveCrypto().Decrypt(agentAccountInfo.mPassword);
                mIsDefaultStart = false;
            }
            catch (Exception ex)
            {
                DocAveAgentAccount.mLog.Warn(string.Format("Failed to load agent account: {0}", ex.ToString()));
            }
        }
    }
    class ReplicatorListenerControl2010
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        private static string mExePath = null;
        private static string mConfigFile = null;

        /// <summary>
        /// Bit tested against `AveEnv.AgentType2010`. A clear bit disables every listener action in
        /// this class.
        /// </summary>
        private static long mReplicatorAgentType = 0x10000000L;

        private static string mDocAveReplicator2010ProcessName = "DocAve.SP2010.Replicator.Listener";
        private static string mDocAveReplicator2010FileName = "DocAve.SP2010.Replicator.Listener.exe";
        private static string mDocAveReplicator2010ConfigXml = "SP2010.Replicator.Configuration.xml";

        static ReplicatorListenerControl2010()
        {
            mExePath = Path.Combine(AveEnv.BinDir, mDocAveReplicator2010FileName);
            // Both paths are fixed once, in the static constructor, from the `AveEnv` folders.
            mConfigFile = Path.Combine(AveEnv.DataDir, @"SP2010\Replicator\" + mDocAveReplicator2010ConfigXml);
        }

        /// <summary>
        /// `IsReplicatorEnviroment` runs outside any inner try here, so a malformed config file
        /// ends initialization through the catch below.
        /// </summary>
        public static void InitReplicatorListener()
        {
            try
            {
                if (IsReplicatorEnviroment())
                {
                    StopReplicatorListenerForcely();
                    StartReplicatorListener();
                }
            }
            catch (Exception ex)
            {
                mLog.Error(string.Format("Init Replicator Listener 2010 failed:{0}", ex.ToString()));
            }
        }

        public static void StopReplicatorListener(int timeOut)
        {
            // Notify DocAve.SP2010.Replicator.Listener to stop himself.
            try
            {
                if (!IsReplicatorEnviroment())
                {
                    return;
                }
                DateTime dt = DateTime.Now;
                // The process list is taken before the stop marker is created, so the first loop
                // pass checks processes that existed when the call began.
                Process[] processes = Process.GetProcessesByName(mDocAveReplicator2010ProcessName);
                //Checking if the file exists else create one.
                string path = Path.Combine(AveEnv.LogDir, @"RealTimeReplicator\Listener2010.stop");
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.Create(path).Dispose();
                }
                // Polls every 100 ms. After `timeOut` minutes, each pass kills the first listener
                // still running. With a `timeOut` of 1, the kill starts about a minute after
                // entry. The marker file is left in place.
                while (processes != null && processes.Length > 0)
                {
                    if (dt.AddMinutes(timeOut) < DateTime.Now)
                    {
                        processes[0].Kill();
                        mLog.Warn("Wait time out,forcely stopped event listener.");
                    }
                    System.Threading.Thread.Sleep(100);
                    processes = Process.GetProcessesByName(mDocAveReplicator2010ProcessName);
                }
            }
            catch (Exception ex)
            {
                mLog.Error(string.Format("Stop docave replicator listener 2010 failed:{0}", ex.ToString()));
            }
        }
        /// <summary>
        /// Kills every process with the listener name, ignoring letter case, without checking the
        /// environment. A `Kill` exception stops the loop and reaches the caller's catch.
        /// </summary>
        private static void StopReplicatorListenerForcely()
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                if (string.Compare(process.ProcessName, mDocAveReplicator2010ProcessName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    process.Kill();
                }
            }
        }
        /// <summary>
        /// Unlike the non-MOSS2010 variant, a missing config file means false, with a warning. Load
        /// or parse errors are not caught here and propagate to the caller, as does a missing
        /// `ListenerConfig` node, which leaves `listenerNode` null.
        /// </summary>
        private static bool IsReplicatorEnviroment()
        {
            if ((AveEnv.AgentType2010 & mReplicatorAgentType) == 0)
            {
                return false;
            }
            if (File.Exists(mConfigFile))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(mConfigFile);
                XmlElement listenerNode = xmlDoc.SelectSingleNode(@"/Replicator2010/ListenerConfig") as XmlElement;
                if (listenerNode.HasAttribute("disableListenerStart"))
                {
                    bool disableListenerStart = bool.Parse(listenerNode.GetAttribute("disableListenerStart"));
                    if (disableListenerStart)
                    {
                        return false;
                    }
                }
            }
            else 
            {
                mLog.Warn(string.Format("Cannot find file:{0}",mConfigFile));
                return false;
            }
            return true;
        }
        public static void StartReplicatorListener()
        {
            try
            {
                if (!IsReplicatorEnviroment())
                {
                    mLog.Warn("Current environment is not Replicator2010's environment, DocAveReplicatorListener2010 will not be started.");
                    return;
                }
                // Reading `IsDefaultStart` triggers the account's static constructor on first use,
                // so the account is loaded before this choice is made.
                if (DocAveAgentAccount.IsDefaultStart)
                {
                    //LocalSystem
                    StartProcess startProcess = new StartProcess(null, null, null, null, AveEnv.TempDir);// use local system to run replicator listener
                    startProcess.Start(mExePath, null);
                }
                else
                {
                    StartProcess startProcess = new StartProcess(DocAveAgentAccount.Domain, DocAveAgentAccount.Username, DocAveAgentAccount.Password, null, AveEnv.TempDir);
                    startProcess.Start(mExePath, null);
                }
            }
            catch (Exception ex)
            {
                mLog.Error(string.Format("failed to stop replicator listener 2010:{0}",ex.ToString()));
            }
        }

        /// <summary>
        /// Checks every field instead of stopping at the first difference. Domain and user name are
        /// compared ignoring case, and the password ordinally. Each differing field is written to
        /// `DocAveAgentAccount` at once, so the new values persist even if the later stop or start
        /// fails.
        /// </summary>
        public static void RestartReplicatorListenerOnAuthorityChange(bool isDefault, string domain, string userName, string noEncroptPassword)
        {
            try
            {
                bool needRestart = false;
                if (isDefault != DocAveAgentAccount.IsDefaultStart)
                {
                    needRestart = true;
                    DocAveAgentAccount.IsDefaultStart = isDefault;
                }
                if (!DocAveAgentAccount.Domain.Equals(domain, StringComparison.OrdinalIgnoreCase))
                {
                    needRestart = true;
                    DocAveAgentAccount.Domain = domain;
                }
                if (!DocAveAgentAccount.Username.Equals(userName, StringComparison.OrdinalIgnoreCase))
                {
                    needRestart = true;
                    DocAveAgentAccount.Username = userName;
                }
                if (!DocAveAgentAccount.Password.Equals(noEncroptPassword, StringComparison.Ordinal))
                {
                    needRestart = true;
                    DocAveAgentAccount.Password = noEncroptPassword;
                }

                if (needRestart)
                {
                    // The stop waits up to 1 minute for a graceful exit before it kills the
                    // listener, and only then is a new one started.
                    StopReplicatorListener(1);
                    StartReplicatorListener();
                }
            }
            catch (Exception ex)
            {
                mLog.Error(string.Format("failed to restart replicator listener 2010:{0}",ex.ToString()));
            }
        }
    }
}
