/*
 * Command-line tool that stops local processes and, with "-r", restarts a Windows service. Main
 * takes the root directory from ServiceEnvironment, reads a restart sign from the third line of
 * data\version.txt and a browser process id from data\BrowserPid.txt, then branches on the first
 * argument. With "-h" it kills one DocAPVCService process, sends 'K' to the local browser port and
 * waits for the reply, then kills further processes chosen by the sign. With "-r" it kills
 * processes, waits, and starts the communication service. KillProcess does every kill, matching by
 * name and optionally by id.
 */
using System;
using System.Text;
using System.ServiceProcess;
using System.Diagnostics;
using System.Threading;
using System.IO;

using Ralmeno.Common;
using Ralmeno.AgentSP2003;

namespace Ralmeno.APVCRestart
{
    class ClientRestart
    {
        [STAThread]
        static void Main(string[] args)
        {
            ServiceEnvironment se = new ServiceEnvironment();
            se.initialize();
            string restartSign = null;

            // Find version
            try
            {
                string temp = se.mRootDir + "\\data\\version.txt";
                if (File.Exists(temp))
                {
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(temp, Encoding.UTF8);
                        // The first two lines are skipped; if the file has fewer than three lines,
                        // restartSign stays null, which later counts the same as "Ralmeno".
                        sr.ReadLine();
                        sr.ReadLine();
                        restartSign = sr.ReadLine();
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

            // Get PID of TheBrowser
            string browserPath = GetBrowserPid(se.mRootDir);

            // The DocAPVCService instance to stop is the one whose id equals args[1].
            if (args[0] == "-h")
            {
                KillProcess("DocAPVCService", args[1]);
                char eventChar = 'K';
                string eventString = eventChar.ToString();
                SP2003Common soc = new SP2003Common();
                soc.Initialize();
                AveNetwork net = AveNetwork.Connect("localhost", soc.mDefaultBrowserPort);
                net.SendMessage(eventString);
                eventString = null;
                // ReceiveMessage is called before Shutdown, so the process kills below come only
                // after the browser replies to 'K'.
                eventString = net.ReceiveMessage();
                net.Shutdown();

                // A null or "Ralmeno" sign stops three processes and "IBM" stops the browser; any
                // other sign stops nothing more.
                if (restartSign == null || restartSign == "Ralmeno")
                {
                    KillProcess("AveSP2003ArchServ", null);
                    KillProcess("AveSP2003TBBrowser", null);
                    KillProcess("mssp2003TBRestore", null);
                }
                else if (restartSign == "IBM")
                {
                    KillProcess("DocAveSP2003Browser", null);
                }
            }

            // Restart service
            if (args[0] == "-r")
            {
                KillProcess("DocAPVCService", args[1]);
                // When BrowserPid.txt is missing or empty, browserPath is null and the first
                // DocAveSP2003Browser process found is killed, whatever its id.
                KillProcess("DocAveSP2003Browser", browserPath);

                if (restartSign == null || restartSign == "Ralmeno")
                {
                    KillProcess("AveSP2003ArchServ", null);
                    KillProcess("AveSP2003TBBrowser", null);
                    KillProcess("mssp2003TBRestore", null);
                }
                // Waits two seconds after the kills before the service is started.
                System.Threading.Thread.Sleep(2000);
                string serviceName = se.mProductEvent + " DocAve Communication Service";
                // ReplaceServiceName has an empty body, so the name passed to ServiceController
                // stays as built from mProductEvent.
                ReplaceServiceName(ref serviceName);
                ServiceController windowsServiceComm = new ServiceController(serviceName);
                try
                {
                    // Any exception from Start, such as the service not being installed or already
                    // running, is swallowed and the tool exits.
                    windowsServiceComm.Start();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Calls to this method are compiled only when the IBM symbol is defined.
        /// </summary>
        [System.Diagnostics.Conditional("IBM")]
        private static void ReplaceServiceNameForIBM(ref string name)
        {
            name = "TSMSP Communication";
        }

        /// <summary>
        /// Calls to this method are compiled only when the DOCAVECE symbol is defined.
        /// </summary>
        [System.Diagnostics.Conditional("DOCAVECE")]
        private static void ReplaceServiceNameForDocaveCE(ref string name)
        {
            name = "RalmeNo - DocAve CE Client Service";
        }

        private static void ReplaceServiceName(ref string name)
        {
        }

        /// <summary>
        /// Kills at most one process: the first whose name matches case-insensitively and, when pid
        /// is not null, whose id string equals pid. If Kill throws, the search moves on to the next
        /// match.
        /// </summary>
        private static void KillProcess(string name, string pid)
        {
            Process[] pro = Process.GetProcesses();
            foreach (Process p in pro)
            {
                if (string.Compare(p.ProcessName, name, true) == 0)
                {
                    if (pid != null)
                    {
                        if (string.Compare(p.Id.ToString(), pid, true) != 0)
                        {
                            continue;
                        }
                    }
                    try
                    {
                        p.Kill();
                    }
                    catch
                    {
                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first line of data\BrowserPid.txt, or null if the file is missing, empty or
        /// cannot be read.
        /// </summary>
        private static string GetBrowserPid(string path)
        {
            string browserPid = null;
            try
            {
                string path1 = path + "\\data\\BrowserPid.txt";
                if (File.Exists(path1))
                {
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(path1, Encoding.UTF8);
                        browserPid = sr.ReadLine();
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
                return browserPid;
            }
            catch
            {
                return null;
            }
        }
    }
}
