/*
 * Stops a set of named processes and, with the restart option, starts the communication service
 * again. Main first waits until a marker file at c:\abc is gone, then reads two values from files
 * under the environment's root directory: a server type from data\version.txt and a browser
 * process id from data\BrowserPid.txt. The first argument chooses the action: "-h" only kills,
 * while "-r" kills a slightly shorter list and then starts the service. Both paths hand each
 * process name to KillProcess, which matches names without regard to case and can be limited to
 * one process id.
 */
using System;
using System.Text;
using System.Diagnostics;
using Ralmeno.Common;
using System.ServiceProcess;
using System.IO;
using System.Threading;

namespace Ralmeno.APVCRestart
{
    [AveVersion("$Revision: 117853 $")]
    class ClientRestart
    {
        /// <summary>
        /// A single logger keyed on this class, used by KillProcess to record failed kills.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        [STAThread]
        static void Main(string[] args)
        {
            // Polls every three seconds and never gives up, so the program does nothing else while
            // that file exists.
            while (File.Exists(@"c:\abc"))
            {
                Thread.Sleep(3000);
            }

            ServiceEnvironment e = new ServiceEnvironment();
            // Must run before mRootDir and mIsKillArchiveSer are read below.
            e.initialize();

            // Stays null when version.txt is missing, has fewer than three lines, or cannot be
            // read; every read error is swallowed.
            string serversp = null;
            try
            {
                string versionpath = e.mRootDir + @"\data\version.txt";
                if (File.Exists(versionpath))
                {
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(versionpath, System.Text.Encoding.UTF8);
                        // The first two lines are skipped, so only the third line is kept as the
                        // server type.
                        sr.ReadLine();
                        sr.ReadLine();
                        serversp = sr.ReadLine();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                    }
                }
            }
            catch
            {
            }
            // Read once and used for both the SP2007 and SP2010 browser kills, so only a process
            // with this id is stopped under either name. When it is null, the first process found
            // with that name is stopped.
            string pid = GetBrowserPid(e.mRootDir);

            if (args[0] == "-h")
            {
                // The second argument is the id of the service process to stop. For example, "-h
                // 4120" stops only the DocAveAPVCService process whose Id is 4120.
                KillProcess("DocAveAPVCService", args[1], false);
                KillProcess("DocAveSP2007Browser", pid, false);
                KillProcess("DocAveSP2007ComArchBrowser", null, false);
                KillProcess("DocAveReplicatorBrowser", null, false);
                KillProcess("DocAveContentManagerBrowser", null, false);
                KillProcess("DocAveContentManager2007Browser", null, false);
                KillProcess("DocAveSiteLevelDeployManagerBrowser", null, false);
                KillProcess("DocAveSP2007NewAuditorBrowser", null, false);
                // The only entry that passes true, so every process with this name is stopped, not
                // just the first.
                KillProcess("DocAveSPFarm2007CentralAdmin", null, true);
                KillProcess("DocAveeRoomMigratorBrowser", null, false);
                KillProcess("RenlaTra", null, false);
                KillProcess("DocAveeRoomERMBrowser", null, false);
                KillProcess("DocAveSP2007EDiscovery", null, false);
                KillProcess("DocAveFEWReplicatorBrowser", null, false);
                KillProcess("DocAveReportCenter", null, false);
                KillProcess("DocAveSP2010Browser", pid, false);
                KillProcess("DocAveSP2010ComArchBrowser", null, false);
                KillProcess("DocAveSP2010NewAuditorBrowser", null, false);
                KillProcess("DocAveSP2010EDiscovery", null, false);
                KillProcess("DocAveFileMigratorBrowserV2", null, false);
                KillProcess("DocAve.SP2010.FileMigration.Browser", null, false);
                KillProcess("DocAve.SP2010.FileMigration.EndUserWorker", null, false);
                KillProcess("DocAveFMEndUserWorker", null, false);
                
                // The archive and TB group is stopped when no server type was read, or when it
                // equals "Ralmeno" in any letter case.
                if (serversp == null || serversp.Equals("Ralmeno", StringComparison.OrdinalIgnoreCase))
                {
                    if(e.mIsKillArchiveSer == true)
                    {
                        KillProcess("DocAveSP2007ArchServ", null, false);
                    }
                    KillProcess("DocAveSP2007TBBrowser", null, false);
                    KillProcess("DocAVemssp2007TBRestore", null, false);
                    KillProcess("DocAve.SP2010.Storage.ArchServ", null, false);
                    KillProcess("DocAveSP2010TBBrowser", null, false);
                }
            }

            if (args[0] == "-r")
            {
                // This list differs from the "-h" list: it leaves out the ContentManager,
                // ContentManager2007 and SiteLevelDeployManager browsers.
                KillProcess("DocAveAPVCService", args[1], false);
                KillProcess("DocAveSP2007Browser", pid, false);
                KillProcess("DocAveSP2007ComArchBrowser", null, false);
                KillProcess("DocAveReplicatorBrowser", null, false);
                KillProcess("DocAveSP2007NewAuditorBrowser", null, false);
                KillProcess("DocAveSPFarm2007CentralAdmin", null, true);
                KillProcess("DocAveeRoomMigratorBrowser", null, false);
                KillProcess("RenlaTra", null, false);
                KillProcess("DocAveeRoomERMBrowser", null, false);
                KillProcess("DocAveSP2007EDiscovery", null, false);
                KillProcess("DocAveReportCenter", null, false);
                KillProcess("DocAveFEWReplicatorBrowser", null, false);
                KillProcess("DocAveSP2010Browser", pid, false);
                KillProcess("DocAveSP2010ComArchBrowser", null, false);
                KillProcess("DocAveSP2010NewAuditorBrowser", null, false);
                KillProcess("DocAveSP2010EDiscovery", null, false);
                KillProcess("DocAveFileMigratorBrowserV2", null, false);
                KillProcess("DocAve.SP2010.FileMigration.Browser", null, false);
                KillProcess("DocAve.SP2010.FileMigration.EndUserWorker", null, false);
                KillProcess("DocAveFMEndUserWorker", null, false);

                if (serversp == null || serversp.Equals("Ralmeno", StringComparison.OrdinalIgnoreCase))
                {
                    if (e.mIsKillArchiveSer == true)
                    {
                        KillProcess("DocAveSP2007ArchServ", null, false);
                    }
                    KillProcess("DocAveSP2007TBBrowser", null, false);
                    // Spelled differently in case from the "-h" entry, but KillProcess ignores
                    // case, so both stop the same process.
                    KillProcess("DocAvemssp2007TBRestore", null, false);
                    KillProcess("DocAve.SP2010.Storage.ArchServ", null, false);
                    KillProcess("DocAveSP2010TBBrowser", null, false);
                }

                // Waits two seconds after the kills before trying to start the service.
                Thread.Sleep(2000);

                string servicename = "DocAve Communication Service";
                ReplaceServiceName(ref servicename);
                ServiceController com = new ServiceController(servicename);
                try
                {
                    // ServiceController.Start throws when the service cannot be started, for
                    // example when it is already running or not installed. Here that exception
                    // ends the attempt without retrying.
                    com.Start();
                }
                catch 
                { 
                    //do not do anything.
                }
            }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only when the
        /// IBM symbol is defined.
        /// </summary>
        [Conditional("IBM")]
        private static void ReplaceServiceNameForIBM(ref string name)
        {
            name = "TSMSP Communication";
        }

        /// <summary>
        /// Calls to this method are compiled only when the DOCAVECE symbol is defined.
        /// </summary>
        [Conditional("DOCAVECE")]
        private static void ReplaceServiceNameForDocaveCE(ref string name)
        {
            name = "RalmeNo - DocAve CE Client Service";
        }

        private static void ReplaceServiceName(ref string name)
        {
            
        }

        /// <summary>
        /// Takes one snapshot of all processes and stops those whose name matches without regard to
        /// case. When pid is given, only the process with that id is a match. Without multiProcess,
        /// the loop stops after the first successful kill. A kill that throws is logged and the
        /// loop moves on, so a later process with the same name may be stopped instead.
        /// </summary>
        private static void KillProcess(string name,string pid,bool multiProcess)
        {
            Process[] ps = Process.GetProcesses();
            
            foreach (Process p in ps )
            {
                // A process that ended after the list was taken (one killed by an earlier call
                // among them) has no name left to read: it is skipped.
                string processName;
                try { processName = p.ProcessName; } catch (InvalidOperationException) { continue; }
                if (string.Compare(processName, name, true) == 0)
                {
                    if (pid != null)
                    {
                        // The id is compared as a string, so a pid such as " 4120" with a space,
                        // or with leading zeros, matches no process.
                        if (string.Compare(p.Id.ToString(),
                                           pid, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            continue;
                        }
                    }
                    try
                    {
                        p.Kill();
                        if (!multiProcess)
                        {
                            break;
                        }
                    }
                    catch(Exception ex)
                    {
                        mLog.Log(JallaZa.Error,
                            "ientRestart00154", name, ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first line of data\BrowserPid.txt under the given root. It returns null when
        /// the file is missing or empty, or when any read fails.
        /// </summary>
        private static string GetBrowserPid(string path)
        {
            string result = null;

            try
            {
                string filepath = path + @"\data\BrowserPid.txt";
                if (File.Exists(filepath))
                {
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(filepath, System.Text.Encoding.UTF8);
                        result = sr.ReadLine();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                    }
                }

                return result;
            }
            catch
            {
                return null;
            }
        }
    }
}
