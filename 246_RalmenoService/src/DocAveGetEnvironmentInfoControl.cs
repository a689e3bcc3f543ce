/*
 * Manages the DocAveAgentInfo helper executable. It finds running copies by process name, kills
 * them, and launches a new one from RootDir\bin with RootDir\temp as the working directory.
 * Credentials from Domain, UserName and Password are used only when Default is "false", so these
 * properties must be set before a launch. The instance remembers its last successful launch time,
 * which lets a restart request with flag 1 skip relaunching a copy started within the last 30
 * seconds. RestartEndUserServ chains the stop routine for DocAveGetEnvironmentInfo processes with
 * that launch. Failures are caught and logged with a message code, not thrown.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Ralmeno.Common;
using System.ServiceProcess;

namespace Ralmeno.Service
{
    internal class DocAveGetEnvironmentInfoControl
    {
        /// <summary>
        /// Static logger shared by every instance and by the static StopAgentInfoServiceForcely.
        /// </summary>
        private static readonly EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);

        #region field
        private long mSupportAgents = 0;
        private string mRootDir = string.Empty;        
        private string mPassword = string.Empty;
        private string mUserName = string.Empty;
        private string mDomain = string.Empty;
        private string mProductEvent = string.Empty;
        private string mDefault = string.Empty;
        /// <summary>
        /// Set only after a launch returns without throwing; starting at MinValue means the first
        /// call is never throttled.
        /// </summary>
        private DateTime mLastAgentInfoTime = DateTime.MinValue;
        #endregion

        public DocAveGetEnvironmentInfoControl()
        {

        }

        #region property

        /// <summary>
        /// Set RootDir
        /// </summary>
        public string RootDir
        {
            get
            {
                return mRootDir;
            }
            set
            {
                mRootDir = value;
            }
        }

        /// <summary>
        /// Set UserName
        /// </summary>
        public string UserName
        {
            get
            {
                return mUserName;
            }
            set
            {
                mUserName = value;
            }
        }
        /// <summary>
        /// Set Domain
        /// </summary>
        public string Domain
        {
            get
            {
                return mDomain;
            }
            set
            {
                mDomain = value;
            }
        }
        /// <summary>
        /// Set Password
        /// </summary>
        public string Password
        {
            get
            {
                return mPassword;
            }
            set
            {
                mPassword = value;
            }
        }

        /// <summary>
        /// Set Default
        /// </summary>
        public string Default
        {
            get
            {
                return mDefault;
            }
            set
            {
                mDefault = value;
            }
        }

        /// <summary>
        /// Agent Event
        /// </summary>
        public string ProductEvent
        {
            get
            {
                return mProductEvent;
            }
            set
            {
                mProductEvent = value;
            }
        }
        public long SupportAgents
        {
            get
            {
                return mSupportAgents;
            }
            set
            {
                mSupportAgents = value;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Start the agent info process.
        /// </summary>
        public void CreateAgentInfoServiceProcess(int requestFlag)
        {
            try
            {
                string agentName = "DocAveAgentInfo";
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps)
                {
                    // This match is exact and case-sensitive, unlike the case-insensitive matches
                    // in the kill methods.
                    if (p.ProcessName == agentName)
                    {
                        // Returns only when a copy is running, requestFlag is 1 and the last
                        // launch is under 30 seconds old. Example: with a launch 20 seconds ago,
                        // now minus 30 seconds is earlier than mLastAgentInfoTime, Compare gives a
                        // negative value, and nothing is killed or started.
                        if (DateTime.Compare(DateTime.Now.AddSeconds(-30), mLastAgentInfoTime) < 0 && requestFlag == 1)
                        {
                            return;
                        }

                        try
                        {
                            p.Kill();
                            // Only the first matching process is killed; if Kill throws, the error
                            // is logged and the scan moves on to the next process.
                            break;
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Error, ex, "MainServ00000436", string.Empty);
                        }
                    }
                }
                string tempDir = RootDir + "\\temp";
                string commandText = string.Empty;
                StartProcess tempProcess = null;
                // Only the text "false", in any letter case, passes the stored credentials; any
                // other value launches with null credentials.
                if (Default.Equals("false", StringComparison.OrdinalIgnoreCase))
                {
                    tempProcess = new StartProcess(this.Domain, this.UserName, this.Password, null, tempDir);
                }
                else
                {
                    tempProcess = new StartProcess(null, null, null, null, tempDir);
                }
                commandText = RootDir + "\\bin\\DocAveAgentInfo.exe";
                tempProcess.Start(commandText, "");
                // Reached only if Start did not throw, so a failed launch does not reset the
                // 30-second throttle.
                mLastAgentInfoTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, ex, "MainServ00000434", string.Empty);
            }           
        }

        /// <summary>
        /// Kill all the agent info processes.
        /// </summary>
        public void KillAllAgentInfoService()
        {
            try
            {
                string agentName = "DocAveAgentInfo";
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps)
                {
                    if (p.ProcessName.Equals(agentName, StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            p.Kill();
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Error, ex, "MainServ00000436", string.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, ex, "MainServ00000435", string.Empty);
            }
        }

        public void KillAllAgentInfoService(string processID)
        {
            try
            {
                string agentName = "DocAveAgentInfo";
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps)
                {
                    if (p.ProcessName.Equals(agentName, StringComparison.OrdinalIgnoreCase))
                    {
                        // processID must be the decimal text of the Id, as int.ToString gives it;
                        // a null or differently formatted value matches nothing, and nothing is
                        // killed.
                        if (p.Id.ToString().Equals(processID, StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                p.Kill();
                                break;
                            }
                            catch (Exception ex)
                            {
                                mLog.Log(JallaZa.Error, ex, "MainServ00000436", string.Empty);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, ex, "MainServ00000435", string.Empty);
            }
        }
        
        /// <summary>
        /// Kill the environment info processes until none is left.
        /// </summary>
        public void StopAgentInfoService()
        {
            try
            {
                Process[] p = Process.GetProcessesByName("DocAveGetEnvironmentInfo");
                // Re-reads the process list after each kill, so the loop ends only when no process
                // with that name is left. A Kill that throws ends the loop through the outer
                // catch.
                while (p != null && p.Length > 0)
                {
                    p[0].Kill();
                    // Gives the killed process 100 ms to leave the process list before it is
                    // queried again.
                    System.Threading.Thread.Sleep(100);
                    p = Process.GetProcessesByName("DocAveGetEnvironmentInfo");
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, ex, "MainServ00000433", string.Empty);
            }
        }

        public static void StopAgentInfoServiceForcely()
        {
            try
            {
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps)
                {
                    // With no per-process catch, a single failing Kill stops the whole scan and
                    // leaves later matches running.
                    if (string.Compare(p.ProcessName, "DocAveAgentInfo", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, ex, "MainServ00000433", string.Empty);
            }
        }

        /// <summary>
        /// Stop and start the agent info process again.
        /// </summary>
        public void RestartEndUserServ()
        {
            // Stops the DocAveGetEnvironmentInfo processes, then asks for a throttled launch, so a
            // DocAveAgentInfo copy started under 30 seconds ago is kept as it is.
            StopAgentInfoService();
            CreateAgentInfoServiceProcess(1);
        }
        #endregion
    }
}
