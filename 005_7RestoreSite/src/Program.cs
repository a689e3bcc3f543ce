/*
 * Restores a SharePoint site collection from a backup file into the web application whose
 * default-zone URL matches the first argument, then prints "true". It first waits for as long as a
 * marker file exists. If the object-model restore throws, it prints "false" and runs stsadm.exe
 * with the same site, file and overwrite choice instead. In that case it saves the tool's output
 * beside the backup file and returns the tool's exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.SharePoint.Administration;

namespace _7RestoreSite
{


    class Program
    {
        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
 
        static int Main(string[] args)
        {
            // Reads four positional arguments; with fewer, this throws before the try block, so
            // the stsadm fallback never runs.
            String webApp = args[0];
            String restoreWebSiteUrl = args[1];
            String siteCollectionFileName = args[2];
            String overWriteflag = args[3];
            
            try
            {
                mLog.Info("Start 03 restor site");

                // Polls every three seconds with no time limit.
                while (File.Exists("C:\\AveSP2007SiteRestore.sleep"))
                {
                    Thread.Sleep(3000);
                }
                
                bool overWrite = true;
                // Only the exact string "False" turns overwrite off; "false", "0" or any other
                // value leaves it on.
                if (overWriteflag.Equals(false.ToString()))
                    overWrite = false;
                
                SPWebService contentService = SPWebService.ContentService;
                SPWebApplicationCollection webApplications = contentService.WebApplications;
                foreach (SPWebApplication aWebApp in webApplications)
                {
                    string thisWebApp = aWebApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                    if (thisWebApp.Equals(webApp))
                    {
                        aWebApp.Sites.Restore(restoreWebSiteUrl, siteCollectionFileName, overWrite);
                        break;
                    }
                }

                
                Console.Write("true");
                return 0;

            }
            catch (Exception e)
            {
                mLog.Warn(e.ToString());
                Console.Write("false");
                
                // The fallback passes -overwrite unless the flag is exactly "False". Quotes are
                // stripped so the values cannot break out of their quoted arguments.
                String restoreArgs = "-o restore -url \"" + restoreWebSiteUrl.Replace("\"", "") + "\" -filename \"" + siteCollectionFileName.Replace("\"", "") + "\"" + (overWriteflag.Equals(false.ToString()) ? "" : " -overwrite");
                String tempcmd = Environment.GetEnvironmentVariable("CommonProgramFiles");
                // Takes the backup's folder, keeping its trailing backslash: "D:\bak\site.bak"
                // gives "D:\bak\". A path with no backslash gives an empty string, so output files
                // land in the current directory.
                String restoreOutput = siteCollectionFileName.Substring(0, siteCollectionFileName.LastIndexOf("\\") + 1);
                int exitCode = RunStsAdmOperation(restoreArgs, true, tempcmd, restoreWebSiteUrl, restoreOutput);
                return exitCode;
            }

        }


        /// <summary>
        /// ReadToEnd blocks until the child closes stdout. The text then overwrites fileLocation +
        /// "OutPut.txt", and any failure is only logged.
        /// </summary>
        private static void SaveExeOutput(StreamReader reader, string fileLocation)
        {
            try
            {
                string output = reader.ReadToEnd();
                StreamWriter outputWriter = new StreamWriter(fileLocation + "OutPut.txt");
                outputWriter.WriteLine(output);
                outputWriter.Close();
            }
            catch (System.Exception ex)
            {
                mLog.Warn("An error occurred while saving output. " + ex.ToString());
            }
        }
        /// <summary>
        /// Same as the reader overload, but writes text that has already been collected.
        /// </summary>
        private static void SaveExeOutput(string str, string fileLocation)
        {
            try
            {
                StreamWriter outputWriter = new StreamWriter(fileLocation + "OutPut.txt");
                outputWriter.WriteLine(str);
                outputWriter.Close();
            }
            catch (System.Exception ex)
            {
                mLog.Warn("An error occurred while saving output. " + ex.ToString());
            }
        }
        private static int RunStsAdmOperation(string args, bool needLog, string tempcmd, string webUrl, string outputLocation)
        {
            ProcessStartInfo si = new ProcessStartInfo();
            // Sets the process-wide current directory to the SharePoint 12 BIN folder so the bare
            // name stsadm.exe is found there.
            Environment.CurrentDirectory = tempcmd + "\\Microsoft Shared\\web server extensions\\12\\BIN";

            si.CreateNoWindow = true;
            si.FileName = "stsadm.exe";
            si.Arguments = args;
            si.RedirectStandardOutput = true;
            si.RedirectStandardError = true;
            si.RedirectStandardInput = true;
            si.UseShellExecute = false;

            Process proc = null;
            try
            {
                proc = Process.Start(si);
                StreamReader errReader = proc.StandardError;
                string errText = null;
                // Drains stderr on its own thread while stdout is read on this one, so neither
                // pipe can fill and stall the child.
                Thread errThread = new Thread(delegate() { errText = errReader.ReadToEnd(); });
                errThread.Start();
                if (needLog)
                    SaveExeOutput(proc.StandardOutput, outputLocation);

                proc.WaitForExit();
                errThread.Join();
                if (proc.ExitCode != 0)
                {
                    // On a non-zero exit, stderr goes to a separate file, e.g.
                    // "D:\bak\01OutPut.txt".
                    SaveExeOutput(errText, outputLocation + "01");
                }
                return proc.ExitCode;
            }
            finally
            {
                if (proc != null)
                    proc.Close();
            }
        }
    }
}
