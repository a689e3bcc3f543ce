/*
 * Command-line helper that deploys or retracts a SharePoint farm solution on web applications and
 * reports the results through tab-separated files in a temp folder. Main waits while a marker file
 * exists, then InitialVar turns the first argument into a mode and, for install or uninstall,
 * builds the list of target URLs. Main then dispatches to LoadWebApps, InstallSln or UnInstallSln
 * and returns 0 on success, 1 otherwise. Each mode takes its own named mutex, recreates its result
 * file and writes one line per web application. Install and uninstall run stsadm through
 * RunStsAdmOperation and store the outcome in a web application property, which the load mode
 * reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralmeno.Common;
using Ralmeno.Service;
using Microsoft.SharePoint.Administration;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace RenteLio
{
    class Program
    {
        /// <summary>
        /// Modes chosen by the first command-line argument; None is the fallback for an unknown or
        /// missing argument and makes Main exit with 1.
        /// </summary>
        private enum FunType { LoadWebApp, InstallSln, UnInstallSln, None };

        /// <summary>
        /// Most Info messages below are guarded by IsDebugEnabled, so they are written only when
        /// debug logging is on.
        /// </summary>
        static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Initialized in InitialVar; its mRootDir locates the package file that InstallSln adds to
        /// the farm.
        /// </summary>
        static ServiceEnvironment mEnv = new ServiceEnvironment();

        /// <summary>
        /// Mode, target list and select-all flag are filled by InitialVar and read by the mode
        /// methods, so InitialVar must run before dispatch.
        /// </summary>
        static FunType mFunType = FunType.None;
        static List<string> mWebAppList = new List<string>();
        static bool mSelectAll = false;

        /// <summary>
        /// Result file names, joined to mTempDir; each mode deletes and rewrites only its own file.
        /// </summary>
        static readonly string mWebAppFile = "WebAppcation.list";
        static readonly string mInstallRetFile = "InstallSln.ret";
        static readonly string mUnInstallRetFile = "UnInstallSln.ret";
        /// <summary>
        /// One mutex name per mode, so two runs of the same mode wait for each other while
        /// different modes do not block each other.
        /// </summary>
        static readonly string mLoadMutexName = "LoadWebAppMutex";
        static readonly string mInstallMutexName = "InstallMutex";
        static readonly string mUnInstallMutexName = "UnInstallMutex";
        /// <summary>
        /// Web application property holding the string "true" or "false"; install and uninstall
        /// write it, LoadWebApps reads it.
        /// </summary>
        static readonly string mInstalledAttr = "InstalledEndUserItemRestore";

        /// <summary>
        /// Set in Main before any mode method builds a file path from it.
        /// </summary>
        static string mTempDir = string.Empty;

        #region public 
        static int Main(string[] args)
        {
            // Blocks for as long as the marker file exists, checking every three seconds, before
            // any logging or argument parsing.
            while (File.Exists(@"C:\RenteLio.Sleep"))
            {
                Thread.Sleep(3 * 1000);
            }
            if (mLog.IsDebugEnabled)
            {
                mLog.Info("Start Install solution.");
            }

            // Any exception inside InitialVar is only logged, so a bad argument list leaves the
            // mode at None or the target list empty rather than stopping the process.
            InitialVar(args);

            // Uses the configured path when it is set and falls back to DefaultDir when Path is
            // null or empty.
            TempFolder tempFold = GlobalCounter.GetTempFolder();
            if (string.IsNullOrEmpty(tempFold.Path))
            {
                mTempDir = tempFold.DefaultDir;
            }
            else
            {
                mTempDir = tempFold.Path;
            }
            // Maps each mode's boolean result to the exit code: true gives 0 and false gives 1.
            switch (mFunType)
            {
                case FunType.LoadWebApp:
                    {
                        if (LoadWebApps())
                        {
                            return 0;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                case FunType.InstallSln:
                    {
                        if (InstallSln())
                        {
                            return 0;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                case FunType.UnInstallSln:
                    {
                        if (UnInstallSln())
                        {
                            return 0;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                // With mode None, nothing is read or written and the exit code is 1.
                default:
                    {
                        return 1;
                    }
            }



        }
        #endregion

        #region private     
        private static void InitialVar(string[] args)
        {
            try
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Start InitialVar");
                }
                // Runs before parsing so mEnv is ready even when the arguments are invalid.
                mEnv.initialize();

                // A call with no arguments throws IndexOutOfRangeException here; the outer catch
                // logs it and the mode stays None.
                switch (args[0])
                {
                    case "LoadWebApp":
                        {
                            mFunType = FunType.LoadWebApp;
                            break;
                        }
                    case "InstallSln":
                        {
                            mFunType = FunType.InstallSln;
                            break;
                        }
                    case "UnInstallSln":
                        {
                            mFunType = FunType.UnInstallSln;
                            break;
                        }
                    default:
                        {
                            mFunType = FunType.None;
                            break;
                        }
                }

                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Function type is " + mFunType.ToString());
                }

                if (mFunType == FunType.InstallSln || mFunType == FunType.UnInstallSln)
                {
                    mSelectAll = bool.Parse(args[1]);
                    // Clearing keeps the list to exactly this call's targets.
                    mWebAppList.Clear();
                    if (mSelectAll)
                    {
                        try
                        {
                            SPWebService cService = SPWebService.ContentService;
                            // Select-all takes every web application's default-zone URL with no
                            // status filter; FindWebApplication later skips those that are not
                            // online or upgrading or that have no content database.
                            foreach (SPWebApplication cWebApp in cService.WebApplications)
                            {
                                mWebAppList.Add(cWebApp.GetResponseUri(SPUrlZone.Default).ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            // If enumeration fails partway, the URLs added before the failure stay
                            // in the list.
                            mLog.Warn("GetAllWebApplication exception: " + ex.ToString());
                        }
                    }
                    else
                    {
                        // Arguments from index 2 onward are taken verbatim and must equal the
                        // default-zone response URI string exactly, so a URL that differs, for
                        // example by a trailing slash, will not be found.
                        for (int n = 2; n < args.Length; ++n)
                        {
                            mWebAppList.Add(args[n]);
                        }
                    }
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Info("There are " + mWebAppList.Count.ToString() + " webapplications need to install the solution.");
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Warn("InitialVar exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Get all online webapplications and write whether the solution is installed on each.
        /// </summary>
        private static bool LoadWebApps()
        {
            if (mLog.IsDebugEnabled)
            {
                mLog.Info("Start LoadWebApps");
            }
            StreamWriter mWriter = null;
            Mutex cMutex = null;
            try
            {
                bool bCreated;
                // With initiallyOwned true, a newly created mutex is owned at once; if it already
                // existed, WaitOne blocks until the other holder releases it. The finally block
                // releases it.
                cMutex = new Mutex(true, mLoadMutexName, out bCreated);
                if (!bCreated)
                {
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Info("Other load application is running now.");
                    }
                    cMutex.WaitOne();
                }

                // Deleting first means no lines from an earlier run survive, even though the
                // writer below opens in append mode.
                string sFilePath = mTempDir + "\\" + mWebAppFile;
                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                }
                // A failed lookup of the solution is only logged and does not stop the listing.
                try
                {
                    SPSolution cSolution = SPFarm.Local.Solutions[new Guid("37b9de4e-246f-41e1-8b78-818e2ad1becc")];
                }
                catch (Exception ex)
                {
                    mLog.Warn("Get the specified solution failed: " + ex.ToString());
                }

                mWriter = new StreamWriter(mTempDir + "\\" + mWebAppFile, true);
                SPWebService cService = SPWebService.ContentService;
                string sIsInstall;
                // The filter matches the one in FindWebApplication, so every URL listed here can
                // be found again by install and uninstall.
                foreach (SPWebApplication cWebApp in cService.WebApplications)
                {
                    if (cWebApp.Status == SPObjectStatus.Online || cWebApp.Status == SPObjectStatus.Upgrading)//Status == Online
                    {
                        if (cWebApp.AlternateUrls != null && cWebApp.ContentDatabases.Count > 0)//AlternateURL != null
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get webapplication: " + cWebApp.GetResponseUri(SPUrlZone.Default).ToString());
                            }
                            sIsInstall = "false";
                            // A web application counts as installed only when the property exists
                            // and its string value is exactly "true".
                            if (cWebApp.Properties.ContainsKey(mInstalledAttr) && cWebApp.Properties[mInstalledAttr].ToString() == "true")
                            {
                                sIsInstall = "true";
                            }
                            mWriter.WriteLine(cWebApp.GetResponseUri(SPUrlZone.Default).ToString() + "\t" + sIsInstall + "\t" + "true");
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                mLog.Error("LoadWebApplictions exception: " + ex.ToString());
                return false;
            }
            finally
            {
                // The writer is closed before the mutex is released, so a waiting process only
                // sees a complete file.
                if (mWriter != null)
                {
                    mWriter.Close();
                    mWriter = null;
                }
                if (cMutex != null)
                {
                    cMutex.ReleaseMutex();
                    cMutex = null;
                }
            }
        }

        private static bool InstallSln()
        {
            StreamWriter mWriter = null;
            Mutex cMutex = null;
            string sCurUrl = string.Empty;
            try
            {
                SPFarm cFarm = SPFarm.Local;
                bool bExist = false;
                // Guid.ToString produces the lowercase hyphenated form, so it can be compared
                // directly with this literal.
                foreach (SPSolution cSln in cFarm.Solutions)
                {
                    if (cSln.Id.ToString() == "37b9de4e-246f-41e1-8b78-818e2ad1becc")
                    {
                        bExist = true;
                        break;
                    }
                }
                string sCmd = "";
                // The package is added once per farm, before the install mutex is taken. If the
                // add fails, false is returned and no result file is written; an "already exist"
                // error counts as success through RunStsAdmOperation.
                if (!bExist)
                {
                    sCmd = string.Format("-o addsolution -filename \"{0}\"", mEnv.mRootDir + @"\bin\DeploymentFiles\NorreZoEndUserItemRestore.wsp");
                    if (RunStsAdmOperation(sCmd) != 0)
                    {
                        return false;
                    }
                }

                bool bNewMutex;
                // Same mutex pattern as LoadWebApps, using the install name.
                cMutex = new Mutex(true, mInstallMutexName, out bNewMutex);
                if (!bNewMutex)
                {
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Info("Other install application is running now.");
                    }
                    cMutex.WaitOne();
                }

                string sFilePath = mTempDir + "\\" + mInstallRetFile;
                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                }
                mWriter = new StreamWriter(sFilePath, true);

                //find webapplication
                foreach (string sUrl in mWebAppList)
                {
                    // URLs that do not match an online web application are skipped and get no line
                    // in the result file.
                    SPWebApplication cWebApp = FindWebApplication(sUrl);
                    if (cWebApp == null)
                        continue;
                    sCurUrl = sUrl;
                    // Double quotes are removed from the URL so it cannot end the quoted -url
                    // argument early.
                    sCmd = string.Format("-o deploysolution -name NorreZoEndUserItemRestore.wsp -url \"{0}\" -local -force -allowgacdeployment",
                        sUrl.Replace("\"", ""));
                    //Try to install
                    if (RunStsAdmOperation(sCmd) != 0)
                    {
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Info("Install solution to " + sUrl + " failed.");
                        }
                        if (cWebApp.Properties.ContainsKey(mInstalledAttr))
                        {
                            cWebApp.Properties[mInstalledAttr] = "false";
                        }
                        else
                        {
                            cWebApp.Properties.Add(mInstalledAttr, "false");
                        }
                        try
                        {
                            cWebApp.Update();
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("Update webapplication exception: " + ex.ToString());
                        }
                        mWriter.WriteLine(sUrl + "\t" + "false" + "\t" + "false");
                    }
                    else
                    {
                        if (cWebApp.Properties.ContainsKey(mInstalledAttr))
                        {
                            cWebApp.Properties[mInstalledAttr] = "true";
                        }
                        else
                        {
                            cWebApp.Properties.Add(mInstalledAttr, "true");
                        }
                        try
                        {
                            cWebApp.Update();
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("Update webapplication exception: " + ex.ToString());
                        }
                        mWriter.WriteLine(sUrl + "\t" + "true" + "\t" + "true");
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                // Writes one failure line for sCurUrl, which is empty if the exception came before
                // the loop reached a matched URL. The empty catch swallows errors from logging or
                // writing, including when the writer was never opened.
                try
                {
                    mLog.Error("Install solution exception: " + ex.ToString());
                    mWriter.WriteLine(sCurUrl + "\t" + "false" + "\t" + "false");
                }
                catch { }

                return false;
            }
            finally
            {
                if (mWriter != null)
                {
                    mWriter.Close();
                    mWriter = null;
                }
                if (cMutex != null)
                {
                    cMutex.ReleaseMutex();
                    cMutex = null;
                }
            }
        }

        /// <summary>
        /// Mirrors InstallSln with retraction, but returns false without creating a result file
        /// when the solution is not in the farm.
        /// </summary>
        private static bool UnInstallSln()
        {
            StreamWriter mWriter = null;
            Mutex cMutex = null;
            string sCurUrl = string.Empty;
            try
            {
                SPFarm cFarm = SPFarm.Local;
                bool bExist = false;
                foreach (SPSolution cSln in cFarm.Solutions)
                {
                    if (cSln.Id.ToString() == "37b9de4e-246f-41e1-8b78-818e2ad1becc")
                    {
                        bExist = true;
                        break;
                    }
                }
                string sCmd = "";
                if (!bExist)
                {
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Warn("There is no NorreZoEndUserItemRestore.wsp solution in the local farm.");
                    }
                    return false;
                }

                bool bNewMutex;
                cMutex = new Mutex(true, mUnInstallMutexName, out bNewMutex);
                if (!bNewMutex)
                {
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Info("Other uninstall application is running now.");
                    }
                    cMutex.WaitOne();
                }

                string sFilePath = mTempDir + "\\" + mUnInstallRetFile;
                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                }
                mWriter = new StreamWriter(sFilePath, true);


                foreach (string sUrl in mWebAppList)
                {
                    // sCurUrl is set before the lookup, so the exception line names the URL being
                    // handled even if it has no match.
                    sCurUrl = sUrl;
                    SPWebApplication cWebApp = FindWebApplication(sUrl);
                    if (cWebApp == null)
                        continue;
                    // Quotes are stripped for the same reason as in the deploy command.
                    sCmd = string.Format("-o retractsolution -name NorreZoEndUserItemRestore.wsp -url \"{0}\" -local",
                        sUrl.Replace("\"", ""));
                    //Try to uninstall
                    if (RunStsAdmOperation(sCmd) != 0)
                    {
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Info("Uninstall solution to " + sUrl + " failed.");
                        }
                        mWriter.WriteLine(sUrl + "\t" + "true" + "\t" + "false");
                    }
                    else
                    {
                        if (cWebApp.Properties.ContainsKey(mInstalledAttr))
                        {
                            cWebApp.Properties[mInstalledAttr] = "false";
                        }
                        else
                        {
                            cWebApp.Properties.Add(mInstalledAttr, "false");
                        }
                        try
                        {
                            cWebApp.Update();
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("Update webapplication exception: " + ex.ToString());
                        }
                        mWriter.WriteLine(sUrl + "\t" + "false" + "\t" + "true");
                    }
                }
                // Returns true even when some retractions failed; per-URL outcomes are only in the
                // result file.
                return true;

            }
            catch (Exception ex)
            {
                try
                {
                    mLog.Error("UnInstall solution exception: " + ex.ToString());
                    mWriter.WriteLine(sCurUrl + "\t" + "false" + "\t" + "false");
                }
                catch { }
                return false;
            }
            finally
            {
                if (mWriter != null)
                {
                    mWriter.Close();
                    mWriter = null;
                }
                if (cMutex != null)
                {
                    cMutex.ReleaseMutex();
                    cMutex = null;
                }
            }
        }

        /// <summary>
        /// Linear scan with the same online-or-upgrading and content-database filter as
        /// LoadWebApps. Returns null for no match or for any exception, and callers skip null.
        /// </summary>
        private static SPWebApplication FindWebApplication(string sUrl)
        {
            try
            {
                SPWebService cService = SPWebService.ContentService;
                foreach (SPWebApplication cWebApp in cService.WebApplications)
                {
                    if (cWebApp.Status == SPObjectStatus.Online || cWebApp.Status == SPObjectStatus.Upgrading)
                    {
                        if (cWebApp.AlternateUrls != null && cWebApp.ContentDatabases.Count > 0)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get webapplication: " + cWebApp.GetResponseUri(SPUrlZone.Default).ToString());
                            }
                            string sTmpUrl = cWebApp.GetResponseUri(SPUrlZone.Default).ToString();
                            // string.CompareTo is a case-sensitive, culture-aware comparison, so
                            // only an identical URL string matches.
                            if (sTmpUrl.CompareTo(sUrl) == 0)
                            {
                                return cWebApp;
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                mLog.Error("FindWebApplication exception: " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Run an Stsadm operation.
        /// Exit code of Stsadm operation.
        /// </summary>
        /// <param name="args">The command-line arguments.</param> 
        private static int RunStsAdmOperation(string args)
        {
            if (mLog.IsDebugEnabled)
            {
                mLog.Info("Start RunStsadmoperation " + args);
            }

            // Configure the process using the StartInfo properties.
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Changes the process-wide current directory to the stsadm BIN folder under
            // CommonProgramFiles so the bare file name below is found there; the change stays in
            // effect for the rest of the run.
            Environment.CurrentDirectory = Environment.GetEnvironmentVariable("CommonProgramFiles") + @"\Microsoft Shared\web server extensions\12\BIN";
            startInfo.CreateNoWindow = true;
            startInfo.FileName = "stsadm.exe";
            startInfo.Arguments = args;
            // Standard output is drained asynchronously and discarded while standard error is read
            // to the end on this thread, so neither pipe fills and stalls the child; standard
            // input is redirected but never written.
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardInput = true;
            startInfo.UseShellExecute = false;

            // Start the process with the info we specified.
            Process mProcess = null;
            try
            {
                mProcess = System.Diagnostics.Process.Start(startInfo);
                mProcess.OutputDataReceived += (sender, e) => { };
                mProcess.BeginOutputReadLine();
                string sErr = mProcess.StandardError.ReadToEnd();
                // Wait for it to finish.
                mProcess.WaitForExit();
                // Nonzero exits are logged with the error text, for example when addsolution
                // reports a package that already exists in the farm.
                if (mProcess.ExitCode != 0)
                {
                    mLog.Warn("Stsadm exception: " + sErr);
                    if (sErr.Contains("already exist"))
                    {
                        return 0;
                    }
                }

                return mProcess.ExitCode;
            }
            finally
            {
                // Close frees the process handle whether or not the run succeeded.
                if (mProcess != null)
                {
                    mProcess.Close();
                }
            }

        }
        #endregion
    }
}
