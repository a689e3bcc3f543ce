/*
 * Controls a listener process for environments that are not MOSS2010, using static state shared by
 * all callers. The static constructor builds its own `ServiceEnvironment` and derives the
 * executable path and the working directory from it. `InitReplicatorListener` reads the account
 * mode from `AgentAccount.txt`, loads and decrypts the agent credentials when needed, and rewrites
 * the file in normalized form. It then kills any running listener and starts a fresh one. Stopping
 * asks the listener to exit through a marker file and kills it only after a timeout. Each public
 * action first passes through `IsReplicatorEnviroment`, which checks an agent bit and a config
 * flag.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Reflection;
using Ralmeno.Common;
namespace Ralmeno.Service 
{
    class ReplicatorListenerControl
    {
        private static EvtaBex mLog = null;
        public static bool mIsDefaultStart;
        public static string mDomain;
        public static string mUserName;
        public static string mPassword;
        public static ServiceEnvironment mEnv;
        public static string mExePath;
        public static string mWorkingDir;
        /// <summary>
        /// Bit tested against `mEnv.mSupportAgents` to decide whether a listener may run at all.
        /// </summary>
        private static long mReplicatorAgentType = 0x10000000L;  
        static ReplicatorListenerControl()
        {
            mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
            mIsDefaultStart = true;
            mEnv = new ServiceEnvironment();
            try
            {
                // If `initialize` throws, the error is logged and `mExePath` and `mWorkingDir`
                // stay null, while `mIsDefaultStart` is already true.
                mEnv.initialize();
                mExePath = mEnv.mRootDir + "\\bin\\DocAveReplicatorListener.exe";
                mWorkingDir = mEnv.mRootDir + "\\temp";
            }
            catch (Exception ex)
            {
                mLog.Error(ex.ToString(), ex);
            }
        }
        /// <summary>
        /// Must run before `StartReplicatorListener` can use a custom account, because it is the
        /// step that fills `mDomain`, `mUserName` and `mPassword`.
        /// </summary>
        public static void InitReplicatorListener()
        {
            try
            {
                if (!IsReplicatorEnviroment())
                {
                    return;
                }
                string authorityFile = mEnv.mRootDir + "\\data\\AgentAccount.txt";
                using (StreamReader reader = new StreamReader(authorityFile, System.Text.Encoding.UTF8))
                {
                    // Only the first line of the file is read. An empty file makes `ReadLine`
                    // return null, so `Trim` throws and the outer catch skips both the rewrite and
                    // the restart.
                    string line = reader.ReadLine().Trim();
                    if (string.Compare(line, "default=true",StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        mIsDefaultStart = true;
                    }
                    else
                    {
                        mIsDefaultStart = false;
                        // Credentials come from the "DefaultAgentUser" entry, not from the text
                        // file. The file only decides whether that entry is used.
                        AgentAccountInfo agentAccountInfo = MainServ.GetUserServiceInfo("DefaultAgentUser");
                        mDomain = agentAccountInfo.mDomain;
                        mUserName = agentAccountInfo.mUser;
                        mPassword = agentAccountInfo.mPassword;
                        try
                        {
							// the password is encrypted by DocAve, so we decrypt it.
                            string plainText = new AveCrypto().Decrypt(mPassword);
                            // When decryption returns null or throws, `mPassword` keeps the stored
                            // value unchanged and is later passed to `StartProcess` as it is.
                            if (plainText == null)
                            {
                                mLog.Warn("pain text password, we will encrypt it and save");
                            }
                            else
                            {
                                mPassword = plainText;
                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("pain text password, we will encrypt it and save\n" + ex.ToString());
                        }
                    }
                }
                // Overwrites the file with just "default=true" or "default=false", discarding any
                // other lines or spacing the file had.
                using (StreamWriter writer = new StreamWriter(authorityFile, false, System.Text.Encoding.UTF8))
                {
                    if (mIsDefaultStart)
                    {
                        writer.WriteLine("default=true");
                    }
                    else
                    {
                        writer.WriteLine("default=false");
                    }
                }
                // The kill comes before the start so that only one listener exists afterwards. A
                // `Kill` exception skips the start and goes to the outer catch.
                StopReplicatorListenerForcely();
                StartReplicatorListener();
            }
            catch (Exception ex)
            {
                mLog.Error(ex.ToString(), ex);
            }
        }
        /// <summary>
        /// Creates the stop marker, then polls every 100 ms until no listener process remains. Once
        /// `timeOut` minutes have passed, each poll kills the first listener. Example: with a
        /// `timeOut` of 1, a listener that has not exited after 60 seconds is killed on the next
        /// poll.
        /// </summary>
        public static void StopReplicatorListener(int timeOut)
        {
            try
            {
                if (!IsReplicatorEnviroment())
                {
                    return;
                }
                DateTime dt = DateTime.Now;
                Process[] processes = Process.GetProcessesByName("DocAveReplicatorListener");
                // the listener needs this file to check whether need to stop.
                string path = Path.Combine(MainServ.env.mRootDir, @"Logs\EventListenerInfo\Listener.stop");
                // The marker path is built from `MainServ.env.mRootDir`, not from `mEnv`. It is
                // created only when missing and is not deleted here.
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.Create(path).Dispose();
                }
                        while (processes != null && processes.Length > 0)
                        {
                            if (dt.AddMinutes(timeOut) < DateTime.Now)
                            {
                                processes[0].Kill();
                                mLog.Warn("Wait time out,forcely stopped event listener.");
                            }
                            System.Threading.Thread.Sleep(100);
                            processes = Process.GetProcessesByName("DocAveReplicatorListener");
                        }
            }
            catch (Exception ex)
            {
                mLog.Error(ex.ToString(), ex);
            }
        }
        /// <summary>
        /// Kills every listener by name, ignoring letter case, with no environment check. Callers
        /// catch any exception it throws.
        /// </summary>
        private static void StopReplicatorListenerForcely()
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                if (string.Compare(process.ProcessName, "DocAveReplicatorListener", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    process.Kill();
                }
            }
        }
        /// <summary>
        /// Returns false only when the agent bit is clear or the XML attribute parses to true. The
        /// empty catch turns a missing or unreadable file, a missing `ListenerConfig` node or a
        /// non-boolean value into true.
        /// </summary>
        private static bool IsReplicatorEnviroment()
        {
            if ((mEnv.mSupportAgents & mReplicatorAgentType) == 0)
            {
                return false;
            }
            try
            {
                string configFile = Path.Combine(mEnv.mRootDir,@"data\Replicator2008.xml");
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(configFile);
                XmlElement listenerNode = xmlDoc.SelectSingleNode(@"/Replicator2008/ListenerConfig") as XmlElement;
                if(listenerNode.HasAttribute("disableListenerStart"))
                {
                    bool disableListenerStart = bool.Parse(listenerNode.GetAttribute("disableListenerStart"));
                    if(disableListenerStart)
                    {
                        return false;
                    }
                }
            }
            catch { }
            return true;
        }

        public static void StartReplicatorListener()
        {
            try
            {
                if (!IsReplicatorEnviroment())
                {
                    mLog.Warn("Current environment is not Replicator2008's environment, DocAveReplicatorListener will not be started.");
                    return;
                }
                // True means `StartProcess` gets null credentials; false uses the fields filled by
                // `InitReplicatorListener` or by the restart method.
                if (mIsDefaultStart)
                {
                    //LocalSystem
                    StartProcess startProcess = new StartProcess(null, null, null, null, mWorkingDir);// use local system to run replicator listener
                    startProcess.Start(mExePath,null);
                }
                else
                {
                    StartProcess startProcess = new StartProcess(mDomain, mUserName, mPassword, null, mWorkingDir);
                    startProcess.Start(mExePath, null);
                }
            }
            catch (Exception ex)
            {
                mLog.Error(ex.ToString(), ex);
            }
        }
        /// <summary>
        /// Compares the new values with the current static fields using ordinal, case-sensitive
        /// `!=`. The first difference found is enough. Only then are all four fields replaced and
        /// the listener stopped, with a 1-minute timeout, and started again.
        /// </summary>
        public static void RestartReplicatorListenerOnAuthorityChange(bool isDefault, string domain, string userName, string noEncroptPassword)
        {
            try
            {
                bool needRestart = false;
                if (mIsDefaultStart != isDefault)
                {
                    needRestart = true;
                }
                else if (mDomain != domain)
                {
                    needRestart = true;
                }
                else if (mUserName != userName)
                {
                    needRestart = true;
                }
                else if (mPassword != noEncroptPassword)
                {
                    needRestart = true;
                }
                if (!needRestart)
                {
                    return;
                }
                mIsDefaultStart = isDefault;
                mDomain = domain;
                mUserName = userName;
                mPassword = noEncroptPassword;
                StopReplicatorListener(1);
                StartReplicatorListener();
            }
            catch (Exception ex)
            {
                mLog.Error(ex.ToString());
            }
        }

    }
}
