/*
 * Handles job control requests for a background service, and declares its Windows service
 * installer and COM interop types for the .NET global assembly cache.
 * JobControlMessage.ProcessMessage turns a request element into a JobControlConfig, which also
 * reads the job's jobinfo.xml under the root's jobs folder, then dispatches on the action to
 * pause, resume or remove. The handlers coordinate with the running job process through marker
 * files in the job directory (Pause.cmd, Resume.cmd, JobControlStop.cmd) and the process id stored
 * in JobPid.txt. They then answer on the caller's connection, and some pause paths also notify the
 * server over a new connection. One static ServiceEnvironment is re-initialized on every message
 * and read by the config constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.ServiceProcess;
using System.Xml;
using System.Threading;

using Ralmeno.Common;

namespace Ralmeno.Service
{
    /// <summary>
    /// Stateless dispatcher for pause, resume and remove requests. All members are static and share
    /// mEnv, so concurrent calls share the same environment object.
    /// </summary>
    [AveVersion("$Revision: 104636 $")]
    class JobControlMessage
    {
        /// <summary>
        /// Logger keyed by this class, found through reflection on the declaring type.
        /// </summary>
        private static readonly EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by ProcessMessage and the JobControlConfig constructor, which reads root folder,
        /// server name and port from it directly.
        /// </summary>
        private static ServiceEnvironment mEnv = new ServiceEnvironment();

        /// <summary>
        /// Entry point for one request; the reply, if any, goes to output. Exceptions thrown while
        /// building the config (bad job id, missing attributes, unreadable jobinfo.xml) are not
        /// caught here, so no reply is sent for them.
        /// </summary>
        public static void ProcessMessage(XmlElement xd, AveNetwork output)
        {
            // Must run before the config is built, because the constructor reads mRootDir,
            // mServerName and mPort from this same instance.
            mEnv.initialize();
            JobControlConfig config = new JobControlConfig(xd, mEnv);

            if (mLog.IsDebugEnabled)
                mLog.Log(JallaZa.Debug, "trolMessage00028", config.JobId, config.Action, config.JobDir, config.HostFullName, config.ServerHost, config.ServerPort, config.AgentType);

            // Matching is exact and case-sensitive; any other action is only logged as a warning
            // and the caller gets no response.
            switch (config.Action)
            {
                case "Pause":
                    ProcessPause(config, output);
                    break;
                case "Resume":
                    ProcessResume(config, output);
                    break;
                case "Remove":
                    ProcessRemove(config, output);
                    break;

                default:
                    mLog.Log(JallaZa.Warning, "trolMessage00043", config.Action);
                    break;
            }
        }

        /// <summary>
        /// Snapshot of one request: fields come from the request element, the shared environment,
        /// stored account info and the job's jobinfo.xml, in that order.
        /// </summary>
        private class JobControlConfig
        {
            public String JobId;
            public String Action;

            public String JobDir;

            public String HostFullName;
            public String ServerHost;
            public int ServerPort;

            public String AgentType;
            public String ProcName;
            public String WorkingDir;
            public String Cmd;
            public String Arguments;
            public Boolean IsDefault;

            public String Domain;
            public String Username;
            public String Password;
            public String licenseSize;
            public string RootDir;

            public JobControlConfig(XmlElement xd, ServiceEnvironment env)
            {
                // Taken from the env parameter, while the fields below read
                // JobControlMessage.mEnv; ProcessMessage passes that same object, so they agree.
                RootDir = env.mRootDir;
                JobId = xd.GetAttribute("jobId");
                Action = xd.GetAttribute("action");

                // The job id is joined onto the path unchecked, so the containment test below is
                // what stops ids such as "..\x" from pointing outside the jobs folder.
                JobDir = JobControlMessage.mEnv.mRootDir + @"\jobs\" + JobId;
                if (!JobControlMessage.IsInsideFolder(JobControlMessage.mEnv.mRootDir + @"\jobs", JobDir))
                {
                    throw new ArgumentException("Invalid job id: " + JobId);
                }

                // Expects the first child node to carry agentAddress and default attributes; a
                // missing attribute ends in a NullReferenceException before any reply.
                HostFullName = xd.ChildNodes[0].Attributes["agentAddress"].Value;
                // Boolean.Parse accepts "true" or "false" in any case and throws FormatException
                // on anything else.
                IsDefault = Boolean.Parse(xd.ChildNodes[0].Attributes["default"].Value);
                if (!IsDefault)
                {
                    AgentAccountInfo accountInfo;
                    // Only non-default jobs look up an account. The password stays encrypted here
                    // and is decrypted just before a process is started.
                    accountInfo = MainServ.GetUserServiceInfo(xd.ChildNodes[0].Attributes["userInfoId"].Value);

                    Domain = accountInfo.mDomain;
                    Username = accountInfo.mUser;
                    Password = accountInfo.mPassword;
                }

                if (xd.HasAttribute("licenseSize"))
                {
                    licenseSize = xd.GetAttribute("licenseSize");
                }
                else
                {
                    // "-1" marks an absent license size; SetJobControlAction skips writing the
                    // attribute when it sees this value.
                    licenseSize = "-1";
                }

                ServerHost = JobControlMessage.mEnv.mServerName;
                ServerPort = JobControlMessage.mEnv.mPort;
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the file.
                doc.XmlResolver = null;
                doc.Load(JobDir + @"\jobinfo.xml");
                // The root is taken as the document's first child node.
                XmlElement element = (XmlElement)doc.FirstChild;
                AgentType = element.GetAttribute("agentType");
                // 2010
                if (string.IsNullOrEmpty(AgentType))
                {
                    // Fallback attribute read only when agentType is missing or empty.
                    AgentType = element.GetAttribute("agentType2010");
                }
                ProcName = element.GetAttribute("procName");
                WorkingDir = element.GetAttribute("workingDir");
                Cmd = element.GetAttribute("cmd");
                // Reverses XML name encoding, turning _xHHHH_ escapes in the stored arguments back
                // into their characters.
                Arguments = XmlConvert.DecodeName(element.GetAttribute("arguments"));
            }
           
        }

        /// <summary>
        /// Returns true only when path resolves to something strictly below baseDir. Example: base
        /// C:\R\jobs becomes "C:\R\jobs\"; job "42" gives "C:\R\jobs\42" (true), "..\x" gives
        /// "C:\R\x" (false), and an empty id resolves to the base itself (false).
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            // Trimming then appending one separator keeps "C:\R\jobs" from matching a sibling such
            // as "C:\R\jobs2".
            string basePath = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            // The length test rejects the base folder itself; comparison ignores case, as Windows
            // paths do.
            return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Stops the job, then deletes its whole directory; any failure in either step is logged
        /// and sent back as a Failed confirmation.
        /// </summary>
        private static void ProcessRemove(JobControlConfig config, AveNetwork output)
        {
            try
            {
                KillJob(config);
                // Recursive delete runs only after KillJob returns, since files held open by a
                // live job could make it fail.
                Directory.Delete(config.JobDir, true);
                SendMessage(output, "<Response type=\"0\"><Confirmation message=\"Success\"></Confirmation></Response>");
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "trolMessage00059", e.Message, e.StackTrace);
                SendErrorMessage(output, e.Message, config);
            }
        }

        /// <summary>
        /// Marks content.xml in the job's working directory with the requested control action, and
        /// the license size when one was given. Failures are only logged, so the caller carries on
        /// either way.
        /// </summary>
        private static void SetJobControlAction(string workingDir, int actionType,string licenseSize)
        {
            XmlDocument configDoc = null;
            XmlElement configElement = null;

            try
            {
                configDoc = new XmlDocument();
                configDoc.XmlResolver = null;
                configDoc.Load(workingDir + @"\content.xml");
                configElement = (XmlElement)configDoc.FirstChild;
                // ProcessResume passes 1 here; the value is written as its decimal text.
                configElement.SetAttribute("controlAction", actionType.ToString());

                if (!string.Equals(licenseSize, "-1"))
                {
                    configElement.SetAttribute("licenseSize", licenseSize);
                }

                // Saves over the same file it loaded from.
                configDoc.Save(workingDir + @"\content.xml");
            }
            catch (Exception ex)
            {
                mLog.Warn("Set resume action exception.Reason:" + ex.ToString());
            }
            finally
            {
                // Clears the in-memory trees in all cases, including when loading failed partway.
                if (configElement != null)
                {
                    configElement.RemoveAll();
                }
                if (configDoc != null)
                {
                    configDoc.RemoveAll();
                }
            }
        }

        /// <summary>
        /// Restarts a paused job. It writes the Resume.cmd marker and updates content.xml first,
        /// then either restarts item-backup jobs through ResumeItemBackupJob or starts the job
        /// command line again. Any exception becomes a Failed confirmation prefixed with "Restart
        /// Client Process Error:".
        /// </summary>
        private static void ProcessResume(JobControlConfig config, AveNetwork output)
        {
            string msgError;
            try
            {

                // Job process name plus job id, with no separator, used as the mutex name checked
                // by IsSuchProcessExists.
                string uniProcName = config.ProcName + config.JobId;
                string file_Path = config.JobDir + @"\Resume.cmd";
                // Creates or truncates Resume.cmd as an empty marker; one agent type later
                // overwrites it with the new process id.
                File.WriteAllText(file_Path, "");
                // Runs before any process start, so content.xml already carries the resume action
                // when the job reads it.
                SetJobControlAction(config.WorkingDir, 1, config.licenseSize);
                // For the two listed process names the pause marker is removed so the job
                // directory no longer signals a pause.
                if (config.ProcName.Equals(@"DocAveSP2007ArchiveBackup") || config.ProcName.Equals(@"DocAveSP2007EndUserArchiveBackup"))
                {
                    if (File.Exists(config.JobDir + @"\Pause.cmd"))
                        File.Delete(config.JobDir + @"\Pause.cmd");
                }
                // The same pause marker removal, chosen by agent type instead of process name.
                if (config.AgentType == "32768" && File.Exists(config.JobDir + @"\Pause.cmd"))
                {
                    File.Delete(config.JobDir + @"\Pause.cmd");
                }
                // This process name takes its own restart path, which also records the new pid in
                // JobPid.txt, and returns after replying.
                if (string.Equals("DocAve.SP2010.Item.Backup", config.ProcName, StringComparison.OrdinalIgnoreCase))
                {
                    ResumeItemBackupJob(config);
                    SendMessage(output, "<Response type=\"0\"><Confirmation message=\"Success\"></Confirmation></Response>");
                    return;
                }
                else if (string.Equals("AveSP2007ItemBackup", config.ProcName, StringComparison.OrdinalIgnoreCase) && IsSuchProcessExists(uniProcName))
                {
                    // A mutex held under uniProcName on all three checks means the job is still
                    // running, so it is not started again.
                    SendMessage(output, "<Response type=\"0\"><Confirmation message=\"Success\"></Confirmation></Response>");
                }
                else
                {
                    StartProcess proc = null;
                    // Default jobs start under the service's own account; otherwise the stored
                    // domain and user are used with the decrypted password.
                    if (config.IsDefault)
                    {
                        proc = new StartProcess(null, null, null, null, config.WorkingDir);
                    }
                    else
                    {
                        AveCrypto crypto = new AveCrypto();
                        proc = new StartProcess(config.Domain, config.Username, crypto.Decrypt(config.Password), null, config.WorkingDir);
                    }
                    System.Diagnostics.Process jobProcess = proc.Start(config.Cmd, config.Arguments);
                    // For this agent type the new process id is written into Resume.cmd, then the
                    // thread waits 30 seconds before replying.
                    if (config.AgentType.Equals("268435456", StringComparison.OrdinalIgnoreCase))
                    {
                        File.WriteAllText(file_Path, jobProcess.Id.ToString());
                        Thread.Sleep(30000);
                    }
                }

                SendMessage(output, "<Response type=\"0\"><Confirmation message=\"Success\"></Confirmation></Response>");

            }
            catch (Exception outer)
            {
                // The message prefix tells the caller the failure happened while restarting the
                // job process.
                msgError = "Restart Client Process Error:" + outer.Message;
                mLog.Log(JallaZa.Warning, "trolMessage00121", msgError, outer.Message, outer.StackTrace);
                SendErrorMessage(output, msgError, config);
            }
        }

        /// <summary>
        /// Returns true only if the named mutex opens on all three attempts, about one second
        /// apart. The first failure, such as the mutex not existing, returns false at once.
        /// </summary>
        private static bool IsSuchProcessExists(string name)
        {
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    Mutex mutex = Mutex.OpenExisting(name);
                    // Each successful open waits a second and checks again; three successes in a
                    // row fall through to the true result.
                    if (mutex != null) { Thread.Sleep(1000); continue; }
                    else { return false; }
                }
                catch { return false; }
            }

            return true;
        }

        /// <summary>
        /// Sends a Failed confirmation that carries a Log element with the agent host and the error
        /// text.
        /// </summary>
        private static void SendErrorMessage(AveNetwork output, string error, JobControlConfig config)
        {
            XmlDocument doc = new XmlDocument();
            // Building the element through XmlDocument escapes quotes and angle brackets in the
            // error text when OuterXml is read.
            XmlElement elem = doc.CreateElement("Log");
            elem.SetAttribute("type", "1");
            elem.SetAttribute("agent", config.HostFullName);
            elem.SetAttribute("message", error);
            // The response type stays "0" for failures; the Confirmation message "Failed" is what
            // marks the error.
            SendMessage(output, "<Response type=\"0\">\n" + "<Confirmation message=\"Failed\">" + elem.OuterXml + "</Confirmation></Response>");
        }

        #region private static void ProcessPause(JobControlConfig config, AveNetwork output)
        /// <summary>
        /// Pauses a job. The empty Pause.cmd marker is always written first, then the way the job
        /// is stopped is chosen by agent type and process name. Most paths end by telling the
        /// server the job is Inactive and replying Success to the caller.
        /// </summary>
        private static void ProcessPause(JobControlConfig config, AveNetwork output)
        {
            try
            {
                // Written before any stop attempt, so a job that checks for the marker can stop on
                // its own.
                File.WriteAllText(config.JobDir + @"\Pause.cmd", "");
                // This agent type is stopped by pid. In the worst case it waits 30 seconds and
                // kills, then 10 more here and 10 more below, so about 50 seconds before the
                // reply.
                if (config.AgentType.Equals("268435456", StringComparison.OrdinalIgnoreCase))
                {
                    mLog.Log(JallaZa.Debug, "trolMessage00169", "");

                    // Throws if JobPid.txt is missing or not an integer; the outer catch turns
                    // that into a Failed reply.
                    int pid = int.Parse(File.ReadAllText(config.JobDir + @"\JobPid.txt"));

                    Process proc = null;
                    try
                    {
                        // A pid with no running process throws here; the exception is swallowed
                        // and proc stays null.
                        proc = Process.GetProcessById(pid);
                    }
                    catch
                    { }

                    // Gives the job up to 30 one-second polls to exit after seeing the pause
                    // marker, then kills it.
                    if (proc != null && !proc.HasExited)
                    {
                        for (int i = 0; i < 30; i++)
                        {
                            if (proc.HasExited)
                                break;
                            Thread.Sleep(1000);
                        }

                        if (!proc.HasExited)
                            proc.Kill();
                    }
                    else
                    {
                        // With no live process to watch, a fixed 20-second wait takes the place of
                        // the polling loop.
                        Thread.Sleep(20 * 1000);
                    }
                    Thread.Sleep(10 * 1000);
                }
                else if (config.ProcName.Equals(@"DocAveSP2007ArchiveBackup") || config.ProcName.Equals(@"DocAveSP2007EndUserArchiveBackup"))
                {
                    // Archive jobs only wait for the job to stop. They reply Success and return
                    // without the Inactive notice to the server.
                    mLog.Log(JallaZa.Info, "trolMessage00261", "");
                    StopArchiverJob(config);
                    SendMessage(output, "<Response type=\"0\"><Confirmation message=\"Success\"></Confirmation></Response>");
                    return;
                }
                else if (string.Equals("DocAve.SP2010.Item.Backup", config.ProcName, StringComparison.OrdinalIgnoreCase))
                {
                    Exception error;
                    // Waits up to five minutes for the item-backup process. On success the server
                    // is told the job is Inactive; on failure the caller gets a Failed reply.
                    if (WaitingItemBackupStop(config, out error))
                    {
                        // Opened on a new connection to the configured server host and port,
                        // separate from the caller's connection.
                        SendMessage(config.ServerHost, config.ServerPort, "<Request type=\"14\" agentType=\"" + config.AgentType + "\"><Log type=\"1\" agent=\"" + config.HostFullName + "\" jobId=\"" + config.JobId + "\" message=\"Inactive\" /></Request>");
                        SendMessage(output, "<Response type=\"0\"><Confirmation message=\"Success\"></Confirmation></Response>");
                    }
                    else
                    {
                        mLog.Log(JallaZa.Error, "trolMessage00219", error.Message, error.StackTrace);
                        SendErrorMessage(output, error.Message, config);
                    }

                    return;
                }
                else
                {
                    KillJob(config);
                }

                // Runs on the pid-based path and after KillJob, giving the job time to settle
                // before the server hears it is Inactive.
                Thread.Sleep(10 * 1000);

                // Notifies the server first, then confirms to the caller on the existing
                // connection.
                SendMessage(config.ServerHost, config.ServerPort, "<Request type=\"14\" agentType=\"" + config.AgentType + "\"><Log type=\"1\" agent=\"" + config.HostFullName + "\" jobId=\"" + config.JobId + "\" message=\"Inactive\" /></Request>");
                SendMessage(output, "<Response type=\"0\"><Confirmation message=\"Success\"></Confirmation></Response>");

                // For these two process names a warning is logged after both messages have been
                // sent.
                if (string.Equals(config.ProcName, "AveSP2007SiteBackup", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(config.ProcName, "AveSP2007WebBackup", StringComparison.OrdinalIgnoreCase))
                {
                    mLog.Log(JallaZa.Warning, "trolMessage00215", "");
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "trolMessage00219", e.Message, e.StackTrace);
                SendErrorMessage(output, e.Message, config);
            }
        }
        #endregion

        /// <summary>
        /// Polls the pid stored in JobPid.txt once a second until that process exits, for at most
        /// five minutes. Returns true on exit; any exception, including a missing file, a bad pid,
        /// no such process or the timeout, goes into error and gives false.
        /// </summary>
        private static bool WaitingItemBackupStop(JobControlConfig config, out Exception error)
        {
            error = null;
            try
            {
                string pidText = File.ReadAllText(config.JobDir + @"\JobPid.txt");
                int pid = int.Parse(pidText);

                Process backupProcess = Process.GetProcessById(pid);

                //Five minutes of tolerance on cleaning old backup process.
                DateTime maxWaitingPoint = DateTime.Now.AddMinutes(5);
                // The deadline is checked only after each one-second sleep, so the wait can run
                // one second past five minutes.
                while (!backupProcess.HasExited)
                {
                    Thread.Sleep(1000);
                    if (DateTime.Now > maxWaitingPoint)
                    {
                        // Thrown inside the try so it comes back through error rather than
                        // escaping.
                        throw new Exception("Time out to pause or stop backup.");
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                error = e;
                return false;
            }
        }

        /// <summary>
        /// Restarts an item-backup job. It clears the pause marker written by ProcessPause, starts
        /// the job command and stores the new pid in JobPid.txt for the next pause to read.
        /// </summary>
        private static void ResumeItemBackupJob(JobControlConfig config)
        {
            // Removes the marker before the new process starts.
            if (File.Exists(config.JobDir + @"\Pause.cmd"))
                File.Delete(config.JobDir + @"\Pause.cmd");

            StartProcess proc = null;
            if (config.IsDefault)
            {
                proc = new StartProcess(null, null, null, null, config.WorkingDir);
            }
            else
            {
                AveCrypto crypto = new AveCrypto();
                proc = new StartProcess(config.Domain, config.Username, crypto.Decrypt(config.Password), null, config.WorkingDir);
            }

            System.Diagnostics.Process jobProcess = proc.Start(config.Cmd, config.Arguments);
            // The pid file is updated only when a process object came back; otherwise the old pid
            // stays in the file.
            if (jobProcess != null)
                File.WriteAllText(config.JobDir + @"\JobPid.txt", jobProcess.Id.ToString());
        }

        /// <summary>
        /// Waits for an archive job to stop. Only the first of the two archive process names does
        /// any work; the other returns at once.
        /// </summary>
        private static void StopArchiverJob(JobControlConfig config)
        {
            if (config.ProcName.Equals(@"DocAveSP2007ArchiveBackup"))
            {
                int pid = -1;

                string pidFilePath = config.JobDir + @"\JobPid.txt";
                // Counts from 10 down to 0, so JobPid.txt is checked up to 11 times, one second
                // apart.
                int time = 10;
                while (time >= 0)
                {
                    if (File.Exists(pidFilePath))
                    {
                        pid = int.Parse(File.ReadAllText(pidFilePath));

                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        time--;
                    }
                }
                // pid stays -1 only when the file never appeared; the exception reaches
                // ProcessPause's catch and becomes a Failed reply.
                if (-1 == pid)
                    throw new Exception("No JobPid.txt File Is Generated After 10 Seconds Waiting");

                Process proc = null;
                try
                {
                    proc = Process.GetProcessById(pid);
                }
                catch
                { }
                if (proc != null && !proc.HasExited)
                {
                    // Waits until the process exits, with no time limit, polling once a second.
                    while (true)
                    {
                        if (proc.HasExited)
                            break;
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    // If the process is already gone or the pid has no process, a fixed 15-second
                    // wait is used instead.
                    Thread.Sleep(15 * 1000);
                }
            }
        }

        /// <summary>
        /// Asks a job to stop by creating JobControlStop.cmd, waits a grace period, then kills the
        /// process if it is still running. Used by remove and by the default pause path; exceptions
        /// from reading the pid file reach the caller.
        /// </summary>
        private static void KillJob(JobControlConfig config)
        {
            // For this process name a named mutex (name, underscore, job id) stands for a running
            // job. If it never opens, the method returns without stopping anything.
            if (config.ProcName.Equals("AveSP2007ItemBackup", StringComparison.OrdinalIgnoreCase))
            {
                string name = config.ProcName + "_" + config.JobId;

                Mutex mutex = null;
                // Up to 10 attempts; a successful open breaks out before the one-second sleep, so
                // a missing mutex costs about 10 seconds.
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        mutex = Mutex.OpenExisting(name);
                        if (mutex != null) break;
                    }
                    catch (Exception e)
                    {
                        mLog.Log(JallaZa.Warning, "trolMessage00244", name, e.Message, e.StackTrace);
                    }

                    Thread.Sleep(1000);
                }
                // A mutex that never opened means nothing is treated as running, so the kill steps
                // are skipped.
                if (mutex == null)
                {
                    mLog.Log(JallaZa.Warning, "trolMessage00251", name);
                    return;
                }
                // Only the handle opened here is released; the mutex was needed only to confirm
                // the job is alive.
                mutex.Close();
            }

            // Seconds allowed for a clean exit after the stop marker: 30 by default, 600 for the
            // one named process.
            int kill_gracetime = 30;
            if (config.ProcName.Equals("AveVssBackupControl", StringComparison.OrdinalIgnoreCase))
                kill_gracetime = 600;

            string fname_jobctrl_stop = config.JobDir + @"\JobControlStop.cmd";
            string pidfile = config.JobDir + @"\JobPid.txt";

            // Waits up to three checks, 10 seconds apart, for the pid file. If it is still
            // missing, the read below throws FileNotFoundException.
            for (int i = 3; i > 0; i--)
            {
                if (File.Exists(pidfile))
                    break;
                Thread.Sleep(10 * 1000);
            }

            int pid = int.Parse(File.ReadAllText(pidfile));

            Process proc = null;
            // Up to three lookups 10 seconds apart. If the process is never found, proc stays null
            // and the method returns without creating the stop marker.
            for (int i = 3; i > 0; i--)
            {
                try
                {
                    proc = Process.GetProcessById(pid);
                    break;
                }
                catch
                {
                    Thread.Sleep(10 * 1000);
                }
            }
            if (proc != null && !proc.HasExited)
            {
                // Creates an empty stop marker and closes the handle right away so the job can see
                // and delete the file.
                File.Create(fname_jobctrl_stop).Close();
                mLog.Log(JallaZa.Debug, "trolMessage00280", "");
                // Polls once a second, so with the default grace of 30 the process is killed about
                // 30 seconds after the marker appears if it has not exited.
                for (int i = 0; i < kill_gracetime; i++)
                {
                    if (proc.HasExited)
                        break;
                    Thread.Sleep(1000);
                }

                if (!proc.HasExited)
                    proc.Kill();

                // Removes the marker whether the process exited or was killed, so a later run does
                // not find a stale stop request.
                if (File.Exists(fname_jobctrl_stop))
                    File.Delete(fname_jobctrl_stop);
            }
        }

        /// <summary>
        /// Opens a new connection for each message and shuts it down after sending.
        /// </summary>
        private static void SendMessage(string host, int port, string xml)
        {
            AveNetwork output = AveNetwork.Connect(host, port);
            output.SendMessage(xml);
            output.Shutdown();
        }

        /// <summary>
        /// Writes to the caller's connection and leaves it open; closing it is left to the caller.
        /// </summary>
        private static void SendMessage(AveNetwork output, string xml)
        {
            output.SendMessage(xml);
        }
    }
    #region Class ProjectInstaller
    /// <summary>
    /// RunInstaller(true) lets installer tools such as installutil find and run this class. It
    /// registers the service to run as LocalSystem with automatic start.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;
        /// <summary>
        /// Static and shared by all installer instances; InitializeComponent creates and
        /// initializes it only when it is still null.
        /// </summary>
        public static ServiceEnvironment env;
        private System.ComponentModel.Container components;
        /// <summary>
        /// CTOR.
        /// </summary>
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        // Override Dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit Dispose, not during
            // finalization, then lets the base installer clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Default names are set first and then possibly replaced by ReplaceServiceName, so the
        /// overrides must stay after those assignments.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();

            serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;

            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            if (env == null)
            {
                env = new ServiceEnvironment();
                env.initialize();
            }

            serviceInstaller1.ServiceName = @"DocAve Communication Service";
            serviceInstaller1.DisplayName = "DocAve Communication";
            serviceInstaller1.Description = "DocAve Manager and Agent Communication Interface";
            ReplaceServiceName();
            serviceInstaller1.StartType = ServiceStartMode.Automatic;
            
            Installers.AddRange(new System.Configuration.Install.Installer[]{
				this.serviceProcessInstaller1,
				this.serviceInstaller1});
        }

        // TSM for SharePoint
        [System.Diagnostics.Conditional("IBM")]
        private void ReplaceServiceNameForIBM()
        {
            // Runs only when the build defines this method's conditional symbol; otherwise the
            // call is dropped at compile time.
            this.serviceInstaller1.ServiceName = @"TSMSP Communication";
            this.serviceInstaller1.DisplayName = "TSMSP Communication Service";
            this.serviceInstaller1.Description = "TSM for SharePoint Manager and Agent Communication Interface";
        }

        // DocAve CE
        [System.Diagnostics.Conditional("DOCAVECE")]
        private void ReplaceServiceNameForDocaveCE()
        {
            // Replaces only the service name; display name and description keep the default
            // values.
            this.serviceInstaller1.ServiceName = @"RalmeNo - DocAve CE Client Service";
        }

        /// <summary>
        /// Calls both conditional overrides in order. If both symbols are defined, the second
        /// overwrites the ServiceName set by the first.
        /// </summary>
        private void ReplaceServiceName()
        {
            ReplaceServiceNameForIBM();
            ReplaceServiceNameForDocaveCE();
        }
    }
    #endregion
    #region assembly install
    /// <summary>
    /// Flag values passed as int to the global assembly cache calls below.
    /// </summary>
    [Flags]
    enum AssemblyCacheFlags
    {
        GAC = 2
    }

    /// <summary>
    /// Result reported through the out parameter of UninstallAssembly.
    /// </summary>
    public enum AssemblyCacheUninstallDisposition
    {
        Unknown = 0,
        Uninstalled = 1,
        StillInUse = 2,
        AlreadyUninstalled = 3,
        DeletePending = 4,
        HasInstallReference = 5,
        ReferenceNotFound = 6
    }

    /// <summary>
    /// Explicit values 1 and 2, matching what the native assembly cache API expects.
    /// </summary>
    public enum AssemblyCommitFlags
    {
        Default = 1,
        Force = 2
    }

    /// <summary>
    /// Bits choosing which parts of an assembly display name are produced; ALL combines them to
    /// 0x01|0x02|0x04|0x20|0x80 = 0xA7.
    /// </summary>
    [Flags]
    enum AssemblyNameDisplayFlags
    {
        VERSION = 0x01,
        CULTURE = 0x02,
        PUBLIC_KEY_TOKEN = 0x04,
        PROCESSORARCHITECTURE = 0x20,
        RETARGETABLE = 0x80,
        ALL = VERSION | CULTURE | PUBLIC_KEY_TOKEN | PROCESSORARCHITECTURE | RETARGETABLE,
    }

    /// <summary>
    /// Sequential layout so the fields match the native structure field for field; cbAssemblyInfo
    /// holds the structure's size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct AssemblyInfo
    {
        public int cbAssemblyInfo;
        public int assemblyFlags;
        public long assemblySizeInKB;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string currentAssemblyPath;
        public int cchBuf; // size of path buf.
    }

    /// <summary>
    /// Flags for creating an assembly name object, either blank or parsed from a display name.
    /// </summary>
    enum CreateAssemblyNameObjectFlags
    {
        CANOF_DEFAULT = 0,
        CANOF_PARSE_DISPLAY_NAME = 1
    }

    /// <summary>
    /// COM interface for the global assembly cache. Calls go by vtable slot, so method order must
    /// stay as declared; the Reserved members fill slots that are never called.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae")]
    interface IAssemblyCache
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing, so callers must check it.
        /// </summary>
        [PreserveSig]
        int UninstallAssembly(
               [In] int flags,
               [In, MarshalAs(UnmanagedType.LPWStr)] string assemblyName,
               [In] InstallReference refData,
               [Out] out AssemblyCacheUninstallDisposition disposition);

        [PreserveSig]
        int QueryAssemblyInfo(
               [In] int flags,
               [In, MarshalAs(UnmanagedType.LPWStr)] string assemblyName,
               [In, Out] ref AssemblyInfo assemblyInfo);

        /// <summary>
        /// Placeholder keeping the slot between QueryAssemblyInfo and InstallAssembly.
        /// </summary>
        [PreserveSig]
        int Reserved(
               [In] int flags,
               [In] IntPtr pvReserved,
               [Out] out Object ppAsmItem,
               [In, MarshalAs(UnmanagedType.LPWStr)] string assemblyName);

        /// <summary>
        /// Second placeholder slot; the overload only differs so both can be declared.
        /// </summary>
        [PreserveSig]
        int Reserved(out object ppAsmScavenger);

        [PreserveSig]
        int InstallAssembly(
               [In] int flags,
               [In, MarshalAs(UnmanagedType.LPWStr)] string assemblyFilePath,
               [In] InstallReference refData);
    }

    /// <summary>
    /// Enumerator over assemblies in the cache; GetNextAssembly hands back one IAssemblyName at a
    /// time.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("21b8916c-f28e-11d2-a473-00c04f8ef448")]
    interface IAssemblyEnum
    {
        [PreserveSig]
        int GetNextAssembly([In] IntPtr pvReserved,
                      [Out] out IAssemblyName ppName,
                      [In] int flags);

        [PreserveSig]
        int Reset();

        [PreserveSig]
        int Clone([Out] out IAssemblyEnum ppEnum);
    }

    /// <summary>
    /// Assembly name object; as with the other interfaces, member order defines the vtable and must
    /// not change.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CD193BC0-B4BC-11d2-9833-00C04FC31D2E")]
    interface IAssemblyName
    {
        [PreserveSig]
        int SetProperty(
            [In] int PropertyId,
            [In] IntPtr pvProperty,
            [In] int cbProperty);

        [PreserveSig]
        int GetProperty(
            [In] int PropertyId,
            [In] IntPtr pvProperty,
            [In, Out] ref int pcbProperty);

        [PreserveSig]
        int Finalize();

        [PreserveSig]
        int GetDisplayName(
            [Out] StringBuilder pDisplayName,
            [In, Out] ref int pccDisplayName,
            [In] int displayFlags);

        /// <summary>
        /// Placeholder for a slot between GetDisplayName and GetName that is never called.
        /// </summary>
        [PreserveSig]
        int Reserved(
            [In] ref Guid guid,
            [In, MarshalAs(UnmanagedType.IUnknown)] Object obj1,
            [In, MarshalAs(UnmanagedType.IUnknown)] Object obj2,
            [In, MarshalAs(UnmanagedType.LPWStr)] string string1,
            [In] Int64 llFlags,
            [In] IntPtr pvReserved,
            [In] int cbReserved,
            [Out] out IntPtr ppv);

        [PreserveSig]
        int GetName(
            [In, Out] ref int pccBuffer,
            [Out] StringBuilder pwzName);

        [PreserveSig]
        int GetVersion(
            [Out] out int versionHi,
            [Out] out int versionLow);

        [PreserveSig]
        int IsEqual(
            [In] IAssemblyName pAsmName,
            [In] int cmpFlags);

        [PreserveSig]
        int Clone(
            [Out] out IAssemblyName pAsmName);
    }

    /// <summary>
    /// Enumerator over the install references recorded for an assembly.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("56b1a988-7c0c-4aa2-8639-c3eb5a90226f")]
    interface IInstallReferenceEnum
    {
        [PreserveSig]
        int GetNextInstallReferenceItem(
               [Out] out IInstallReferenceItem ppRefItem,
               [In] int flags,
               [In] IntPtr pvReserced);
    }

    /// <summary>
    /// Single install reference; GetReference returns a pointer to native data.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("582dac66-e678-449f-aba6-6faaec8a9394")]
    interface IInstallReferenceItem
    {
        [PreserveSig]
        int GetReference(
            [Out] out IntPtr pRefData,
            [In] int flags,
            [In] IntPtr pvReserced);
    }

    /// <summary>
    /// Values are implicit, from 0 through 4, so inserting or reordering members changes the
    /// numbers they stand for.
    /// </summary>
    public enum SSLSocketMode
    {
        NoneSocket = 0,
        DefaultSocket,
        DocAveSSL,
        UserSSL,
        UnknownSocket
    }
    #endregion
}
