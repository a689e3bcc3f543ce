/*
 * Starts, restarts and kills an end-user worker process for this service. The process and
 * executable names depend on whether `MainServ.env.mSPSType` is MOSS2010. The caller fills the
 * root directory, account and `Default` properties before asking for a start. The new process then
 * runs under those credentials or under the default identity of `StartProcess`.
 * `mLastEndUserServTime` is shared between starts and lets a restart request be ignored for 30
 * seconds after the last start. Every public method logs its exceptions instead of throwing them,
 * so callers never see a failure.
 */
using System;
using Ralmeno.Common;
using System.Reflection;
using System.Diagnostics;

namespace Ralmeno.Service
{
    class EndUserFileMigratorControl
    {
        /// <summary>
        /// Bit mask read by `CheckSupportFileMigrator`. With the default of 0 the check fails until
        /// a caller assigns `SupportAgents`.
        /// </summary>
        private long mSupportAgents = 0x00;
        private string mRootDir = string.Empty;
        private string mPassword = string.Empty;
        private string mUserName = string.Empty;
        private string mDomain = string.Empty;
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        private string mProductEvent = string.Empty;
        /// <summary>
        /// Only the value "false", in any letter case, makes the worker start with the configured
        /// domain, user and password. Any other value, including the empty default, starts it with
        /// no credentials.
        /// </summary>
        private string mDefault = string.Empty;
        /// <summary>
        /// Set right after each successful start. It begins at `MinValue`, so the first restart
        /// request is never suppressed by the 30-second window.
        /// </summary>
        private DateTime mLastEndUserServTime = DateTime.MinValue;

        public EndUserFileMigratorControl()
        {}

        public string RootDir
        {
            get { return mRootDir; }
            set { mRootDir = value; }
        }
        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }
        public string Domain
        {
            get { return mDomain; }
            set { mDomain = value; }
        }
        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }
        public string Default
        {
            get { return mDefault; }
            set { mDefault = value; }
        }
        public string ProductEvent
        {
            get { return mProductEvent; }
            set { mProductEvent = value; }
        }
        public long SupportAgents
        {
            get { return mSupportAgents; }
            set { mSupportAgents = value; }
        }
        /// <summary>
        /// Tests bit 0x4000000 of `mSupportAgents`: a mask of 0x4000001 gives true, and 0x1 gives
        /// false.
        /// </summary>
        public bool CheckSupportFileMigrator()
        {
            if ((mSupportAgents & 0x4000000) != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Replaces a running worker with a new one. A `requestFlag` of 1 makes the call a no-op
        /// when a worker exists and the last start was under 30 seconds ago; any other flag always
        /// restarts. It does not check the support bit.
        /// </summary>
        public void CreateEndUserServiceProcess(int requestFlag)
        {
            try
            {
                string workName = "DocAveFMEndUserWorker";
                if (MainServ.env.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    workName = "DocAve.SP2010.FileMigration.EndUserWorker";
                }
                Process[] processes = Process.GetProcesses();

                foreach (Process p in processes)
                {
                    if (p.ProcessName == workName)
                    {
                        // Example: if the last start was at time t and this call comes at t+20 s,
                        // then Now-30 s is t-10 s, which is earlier than t, so the method returns
                        // without killing or starting anything.
                        if (DateTime.Compare(DateTime.Now.AddSeconds(-30), mLastEndUserServTime) < 0 && requestFlag == 1)
                        {
                            return;
                        }
                        try
                        {
                            // The name match above is case-sensitive. Only the first worker that
                            // is killed successfully is replaced. If a kill throws, it is logged
                            // and the scan goes on to later processes.
                            p.Kill();
                            break;
                        }
                        catch (Exception e)
                        {
                            mLog.Log(JallaZa.Severe, e, "MainServ00000436", string.Empty);
                        }
                    }
                }
                string workingDir = mRootDir + @"\temp";
                string domain = string.Empty;
                StartProcess startProcess = null;

                // `Equals` is called on `mDefault`, so this needs `Default` to be non-null. The
                // field starts as an empty string.
                if (mDefault.Equals("false",StringComparison.OrdinalIgnoreCase))
                {
                    startProcess = new StartProcess(mDomain, mUserName, mPassword, null, workingDir);
                }
                else
                {
                    startProcess = new StartProcess(null, null, null, null, workingDir);
                }
                // The variable `domain` holds the path of the executable to launch, under the bin
                // folder of `mRootDir`.
                domain = mRootDir + @"\bin\DocAveFMEndUserWorker.exe";
                if (MainServ.env.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    domain = mRootDir + @"\bin\DocAve.SP2010.FileMigration.EndUserWorker.exe";
                }
                startProcess.Start(domain, "");
                // This is reached only if `Start` returned. If it throws, the outer catch logs it
                // and the throttle time stays unchanged.
                mLastEndUserServTime = DateTime.Now;
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Severe, e, "MainServ00000434", string.Empty);
            }
        }

        /// <summary>
        /// Kills every process whose name matches the worker name, ignoring letter case. Each
        /// failed kill is logged separately, so one failure does not stop the others.
        /// </summary>
        public void KillAllEndUserService()
        {
            try
            {
                string workName = "DocAveFMEndUserWorker";
                if (MainServ.env.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    workName = "DocAve.SP2010.FileMigration.EndUserWorker";
                }
                Process[] processes = Process.GetProcesses();
                foreach (Process p in processes)
                {
                    if (p.ProcessName.Equals(workName, StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            p.Kill();
                        }
                        catch (Exception e)
                        {
                            mLog.Log(JallaZa.Severe, e, "MainServ00000436", string.Empty);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Severe, e, "MainServ00000435", string.Empty);
            }
        }
        /// <summary>
        /// Kills only the worker whose numeric id, as text, equals `processID`. A null or
        /// non-matching id kills nothing. The loop stops after a successful kill.
        /// </summary>
        public void KillAllEndUserService(string processID)
        {
            try
            {
                string workName = "DocAveFMEndUserWorker";
                if (MainServ.env.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    workName = "DocAve.SP2010.FileMigration.EndUserWorker";
                }
                Process[] processes = Process.GetProcesses();

                foreach (Process p in processes)
                {
                    if (p.ProcessName.Equals(workName, StringComparison.OrdinalIgnoreCase))
                    {
                        if (p.Id.ToString().Equals(processID,StringComparison.OrdinalIgnoreCase)) 
                        {
                            try
                            {
                                p.Kill();
                                break;
                            }
                            catch (Exception e)
                            {
                                mLog.Log(JallaZa.Severe, e, "MainServ00000436", string.Empty);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Severe, e, "MainServ00000435", string.Empty);
            }
        }
        /// <summary>
        /// Does nothing unless the support bit is set. Otherwise it keeps killing the first worker
        /// found by name, then waits 100 ms and queries again, until none remain.
        /// </summary>
        public  void StopEndUserService()
        {
            try
            {
                string workName = "DocAveFMEndUserWorker";
                if (MainServ.env.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    workName = "DocAve.SP2010.FileMigration.EndUserWorker";
                }
                if (!CheckSupportFileMigrator())
                {
                    return;
                }
                Process[] processes = Process.GetProcessesByName(workName);

                // If a `Kill` throws, for example because the process has already exited, the loop
                // ends through the outer catch and any remaining workers stay alive.
                while (processes != null && processes.Length > 0)
                {
                    processes[0].Kill();
                    System.Threading.Thread.Sleep(100);
                    processes = Process.GetProcessesByName(workName);
                }

            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Severe, e, "MainServ00000433", string.Empty);
            }

        }
        /// <summary>
        /// Static and independent of instance state: it skips the support check. A failing `Kill`
        /// jumps to the catch, so later matching processes are left running.
        /// </summary>
        public static void StopEndUserServiceForcely()
        {
            try
            {
                string workName = "DocAveFMEndUserWorker";
                if (MainServ.env.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    workName = "DocAve.SP2010.FileMigration.EndUserWorker";
                }
                Process[] processes = Process.GetProcesses();
                foreach (Process process in processes)
                {
                    if (string.Compare(process.ProcessName, workName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        process.Kill();
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Severe, e, "MainServ00000433", string.Empty);
            }
        }
        /// <summary>
        /// The stop may return early when the support bit is clear. In that case a running worker
        /// is still found by `CreateEndUserServiceProcess`, and the 30-second window for flag 1
        /// applies.
        /// </summary>
        public void RestartEndUserServ()
        {
            StopEndUserService();
            CreateEndUserServiceProcess(1);
        }
    }
}
