/*
 * Applies a patch to an installed agent: it reads the old and new version strings from the agent's
 * data folder, stops the agent service, moves the files listed in the curversion manifest into
 * place, runs per-file upgrade steps for listed SharePoint solution packages and assemblies, then
 * restarts the service and records the new version. MainMethod picks one of two modes from its
 * arguments: a server-driven mode that sends XML progress, success and failure reports tagged with
 * a serial number, and a command-line mode that only writes to the console. All state is held in
 * static fields. MainMethod fills them before any helper reads them, so the helpers rely on mPath,
 * mLog and the version fields being set first. An exception that escapes the main sequence
 * triggers a rollback in either mode.
 */
namespace PelriTix
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using DradaLio;
    using Microsoft.Win32;

    internal class Patch10
    {
        private const int exitTime = 300000;
        /// <summary>
        /// Filled by CommonClass.InitPath through a ref argument; mSPImagesPath is later checked by
        /// UpdateSPSystemFile before any image is copied.
        /// </summary>
        private static string mSPLocation;
        private static string mSPImagesPath;
        private static bool mIsOutputLog = false;
        /// <summary>
        /// Agent install folder. Every file and manifest path in this class is built by appending a
        /// relative path to it, so it must be set before any helper runs.
        /// </summary>
        private static string mPath = string.Empty;
        private static string mProductType = string.Empty;
        private static string mNewVersion = string.Empty;
        private static string mOldVersion = string.Empty;
        /// <summary>
        /// Set to true by UpdateSourceFile when a moved file's path contains
        /// ArchiveBrowserSetUp.CAB.
        /// </summary>
        private static bool mIsArchiveCAB = false;
        private static string InProgressReport = string.Empty;
        private static int progress = 0;
        private static string serialNo = string.Empty;
        private static string successReport = string.Empty;
        private static string failReport = string.Empty;
        private static string host = string.Empty;
        private static AveEventLog mLog = null;
        /// <summary>
        /// True only when MainMethod is started with the install-patch keyword and a product type.
        /// It selects the console-only branch, which has no serial number and sends no reports.
        /// </summary>
        private static bool cmdPattern = false;
        private static string currentPath = string.Empty;

        /// <summary>
        /// Starts as true and is set again on each run from GetSystemInfo: any dwOemId other than 9
        /// counts as x86.
        /// </summary>
        public static bool isx86 = true;
        public static string SPSType = string.Empty;

        /// <summary>
        /// Sequential layout so the fields match the order GetSystemInfo writes them. In this class
        /// only dwOemId is read after the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_INFO
        {
            public uint dwOemId;
            public uint dwPageSize;
            public System.UIntPtr lpMinimumApplicationAddress;
            public System.UIntPtr lpMaximumApplicationAddress;
            public System.UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public uint dwProcessorLevel;
            public uint dwProcessorRevision;
        }

        [DllImport("kernel32")]
        public static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

        /// <summary>
        /// Two arguments must be the install-patch keyword plus a product type; one argument is a
        /// packed "path?serial" string. Any other count returns after logging the parameters, and
        /// nothing else is done.
        /// </summary>
        public static void MainMethod(string[] args)
        {
            // SharePoint type detection and log setup happen before argument checks, so even a run
            // with bad arguments creates the event log and writes the parameter line.
            SPSType = CommonClass.SharePointTypeCheck();

            InitEventLog();
            CommonClass.InitEventLog();

            // Both SharePoint paths come back through ref parameters and are stored in the static
            // fields for UpdateSPSystemFile and SetAttributeForConFirmTool.
            CommonClass.InitPath(ref mSPLocation, ref mSPImagesPath);

            string str = string.Empty;
            mLog.WriteLog("Param: " + string.Join(" ", args), EventLogEntryType.Information);
            if (args.Length == 2)
            {
                // The keyword comparison is case-insensitive on the caller's side only, because
                // args[0] is lowered and the constant is used as stored.
                if (args[0].ToLower() == Constant.StringInstallPatch)
                {
                    cmdPattern = true;
                    mProductType = args[1];
                    mLog.WriteLog("parameters: " + args[0] + "    " + args[1]);
                    mPath = CommonClass.GetClientPath(args[1]);
                    // When no client path is found for the product type, the run ends here with a
                    // console message, before any service is stopped.
                    if (mPath == string.Empty)
                    {
                        Console.WriteLine("Error:  Can not get client install path");
                        return;
                    }
                }
                else
                {
                    Console.WriteLine("Wrong parameter");
                    return;
                }
            }
            else if (args.Length == 1)
            {
                str = args[0];
            }
            else
            {
                return;
            }

            if (!cmdPattern)
            {
                try
                {
                    // Splits the single argument on '?'. With "C:\Agent?42", both indexes are 8,
                    // so mPath is "C:\Agent" and serialNo is "42". With "C:\Agent?42?x", the
                    // serial is the text between the first and last '?', again "42". With no '?',
                    // both indexes are -1 and Substring throws, which reaches the rollback and
                    // failure report below.
                    int index = str.IndexOf("?");
                    int num2 = str.LastIndexOf("?");
                    if (index == num2)
                    {
                        mPath = str.Substring(0, index);
                        serialNo = str.Substring(index + 1);
                    }
                    else
                    {
                        mPath = str.Substring(0, index);
                        serialNo = str.Substring(index + 1, (num2 - index) - 1);
                    }
                    Patch.isIPv6 = CommonClass.IsIPv6Check(mPath);
                    // Only the first line of each version.txt is kept. The old version comes from
                    // data and the new one from data\curversion, which UpdateSourceFile later
                    // deletes.
                    using (StreamReader reader = new StreamReader(mPath + @"\data\version.txt", Encoding.UTF8))
                    {
                        mOldVersion = reader.ReadLine();
                    }
                    using (StreamReader reader2 = new StreamReader(mPath + @"\data\curversion\version.txt", Encoding.UTF8))
                    {
                        mNewVersion = reader2.ReadLine();
                    }
                    XmlDocument document = new XmlDocument();
                    document.Load(mPath + Constant.StringVCEnvcfgPath);
                    XmlElement element = document.DocumentElement;
                    // Copies host and hostFullName into agentName and agentAddress only when both
                    // source attributes exist and neither target does. In any other case host
                    // stays empty in both reports. The document is saved either way.
                    if (((element.HasAttribute("host") && element.HasAttribute("hostFullName")) && (!element.HasAttribute("agentName") && !element.HasAttribute("agentAddress"))))
                    {
                        host = element.Attributes["host"].Value;
                        string attribute = element.GetAttribute("hostFullName");
                        element.SetAttribute("agentName", host);
                        element.SetAttribute("agentAddress", attribute);
                    }
                    document.Save(mPath + Constant.StringVCEnvcfgPath);

                    // Built before any work is done, with progress fixed at 100, but sent only
                    // after every later step has succeeded.
                    successReport = "<Request type=\"161\"><PatchAgentResponse serialNo=\"" + serialNo + "\" message=\"Patch installed successfully.\" oldVersion=\"" + mOldVersion + "\" host=\"" + host + "\" progress=\"" + Convert.ToString(100) + "\" newVersion=\"" + mNewVersion + "\" /></Request> ";
                    mProductType = CommonClass.GetProductType(mPath);
                    mLog.WriteLog("INFO : (Main) NewVersion: " + mNewVersion + "\tOldVersion: " + mOldVersion + "\tPath: " + mPath + "\tSerialNo: " + serialNo + "\tProductType: " + mProductType);

                    KillServices();
                    CommonClass.ClearLogFolder(mPath);
                    CommonClass.ClearHisversionFolder(mPath);
                    try
                    {
                        // The check and the version parse share one try, so a version string
                        // shorter than three characters, or one that does not parse, is logged and
                        // the patch carries on.
                        if (CommonClass.IsAgentInstalled(0x1000L, mPath))
                        {
                            // Parses the first three characters with the invariant culture, so
                            // "5.0.3" gives 5.0 and takes the uninstall branch, while "6.1.0"
                            // gives 6.1 and skips it.
                            double num3 = Convert.ToDouble(mOldVersion.Substring(0, 3), CultureInfo.InvariantCulture);
                            if (num3 < 5.1)
                            {
                                CommonClass.UnableEBS(Constant.StringMicrosoftSharePointdll10Path);
                                CommonClass.UninstallBlobCom(mPath, 300000);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        mLog.WriteLog("UnableEBS or UninstallBlobCom Error : " + exception.ToString(), EventLogEntryType.Error);
                    }
                    // UpdateSourceFile logs its own errors and rethrows them, so a failed file
                    // replacement reaches the rollback below. It must run before
                    // UpdateSpecialFiles, which reads the manifest this call moves to the history
                    // path.
                    UpdateSourceFile(true);
                    // Runs after UpdateSourceFile, so it acts on the files that were just moved
                    // into the install folder.
                    CommonClass.ChangeNamesForSpecialFiles(mPath);
                    try
                    {
                        // A failure to read system info or to install the VC component is only
                        // printed to the console. It does not stop the patch and does not trigger
                        // a rollback.
                        SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
                        GetSystemInfo(ref cpuinfo);
                        isx86 = cpuinfo.dwOemId != 9L;
                        CommonClass.InstVCCompenent(isx86, mPath, 300000);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Get systeminfo or InstVCCompenent error:{0}", ex.ToString());
                    }
                    // Process64bitFiles reads GetSystemInfo again and logs its own errors, so a
                    // failure there also lets the sequence continue.
                    Process64bitFiles();
                    CommonClass.ClearESFilesForIBM(mPath);
                    CommonClass.DeleteOldFiles(mPath);
                    CommonClass.AddPackageCommonToGac(mPath);
                    // Reads the manifest from the history path that UpdateSourceFile moved it to,
                    // so it has to follow that call. It catches its own errors, so a failed
                    // special-file upgrade never triggers a rollback.
                    UpdateSpecialFiles();
                    CommonClass.CreateShortcuts(mPath);
                    UpdateSPSystemFile();
                    CommonClass.ChangeAgentAccount(mPath, 300000);
                    CommonClass.UpdateVersion(false, mOldVersion, mNewVersion, mPath);
                    // The service is restarted only after every file step is done. The history
                    // folder is cleared again after restart, just as it was before the files were
                    // replaced.
                    CommonClass.StartService();
                    CommonClass.ClearHisversionFolder(mPath);
                    CommonClass.SetAttributeForConFirmTool(mPath, mSPLocation);
                    // The success report is sent last, so the server sees it only if every earlier
                    // step returned without throwing.
                    CommonClass.SendMessage(successReport, true, mPath);

                    mLog.WriteLog("------------RalmeNo Patch Success------------");
                }
                catch (Exception exception2)
                {
                    // The exception message goes into the message attribute as it is, with
                    // progress 0. Rollback runs before the report is sent, so the server is told
                    // of the failure only after the restore attempt.
                    failReport = "<Request type=\"161\"><PatchAgentResponse serialNo=\"" + serialNo + "\" message=\"" + exception2.Message + "\" oldVersion=\"" + mOldVersion + "\" host=\"" + host + "\" progress=\"" + Convert.ToString(0) + "\" newVersion=\"" + mNewVersion + "\" /></Request> ";
                    mLog.WriteLog("ERROR : (Main)" + exception2.ToString(), EventLogEntryType.Error);
                    CommonClass.Rollback(mOldVersion, mNewVersion, mPath);
                    CommonClass.SendMessage(failReport, true, mPath);
                }
            }
            else
            {
                mLog.WriteLog("cmd pattern");
                try
                {
                    // Same sequence as the server-driven branch, with three differences: the
                    // version files come from constant paths, UpdateSPSystemFile is not called,
                    // and no reports are sent. The outcome is only printed and logged.
                    Patch.isIPv6 = CommonClass.IsIPv6Check(mPath);
                    using (StreamReader reader3 = new StreamReader(mPath + Constant.StringVersionTxtPath, Encoding.UTF8))
                    {
                        mOldVersion = reader3.ReadLine();
                    }
                    using (StreamReader reader4 = new StreamReader(mPath + Constant.StringVersionTxtCurversionPath, Encoding.UTF8))
                    {
                        mNewVersion = reader4.ReadLine();
                    }
                    mLog.WriteLog("INFO : (Main) NewVersion: " + mNewVersion + "\tOldVersion: " + mOldVersion + "\tPath: " + mPath + "\tSerialNo: " + serialNo + "\tProductType: " + mProductType);

                    KillServices();
                    CommonClass.ClearLogFolder(mPath);
                    CommonClass.ClearHisversionFolder(mPath);
                    try
                    {
                        if (CommonClass.IsAgentInstalled(0x1000L, mPath))
                        {
                            double num4 = Convert.ToDouble(mOldVersion.Substring(0, 3), CultureInfo.InvariantCulture);
                            if (num4 < 5.1)
                            {
                                CommonClass.UnableEBS(Constant.StringMicrosoftSharePointdll10Path);
                                CommonClass.UninstallBlobCom(mPath, 300000);
                            }
                        }
                    }
                    catch (Exception exception3)
                    {
                        mLog.WriteLog("UnableEBS or UninstallBlobCom Error : " + exception3.ToString(), EventLogEntryType.Error);
                    }
                    // false turns off progress reports, since this mode has no serial number to
                    // tag them with.
                    UpdateSourceFile(false);
                    CommonClass.ChangeNamesForSpecialFiles(mPath);
                    try
                    {
                        SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
                        GetSystemInfo(ref cpuinfo);
                        isx86 = cpuinfo.dwOemId != 9L;
                        CommonClass.InstVCCompenent(isx86, mPath, 300000);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Get systeminfo or InstVCCompenent error:{0}", ex.ToString());
                    }
                    Process64bitFiles();
                    CommonClass.ClearESFilesForIBM(mPath);
                    CommonClass.DeleteOldFiles(mPath);
                    CommonClass.AddPackageCommonToGac(mPath);
                    UpdateSpecialFiles();
                    CommonClass.CreateShortcuts(mPath);
                    CommonClass.ChangeAgentAccount(mPath, 300000);
                    CommonClass.UpdateVersion(false, mOldVersion, mNewVersion, mPath);
                    CommonClass.StartService();
                    CommonClass.SetAttributeForConFirmTool(mPath, mSPLocation);
                    CommonClass.ClearHisversionFolder(mPath);
                    Console.WriteLine("update client successfully.");
                    mLog.WriteLog("------------RalmeNo Patch Success------------");
                }
                catch (Exception exception4)
                {
                    // Only the stack trace is logged and printed, not the message. Rollback here
                    // goes through CMDRollback instead of Rollback.
                    mLog.WriteLog("Error: " + exception4.StackTrace, EventLogEntryType.Error);
                    Console.WriteLine("Error: " + exception4.StackTrace);
                    CommonClass.CMDRollback(mOldVersion, mNewVersion, mPath);
                }
            }

            // Any exception from this final log write is swallowed, so the method ends normally
            // whichever branch ran.
            try
            {
                mLog.WriteLog("Install patch end.", EventLogEntryType.Information);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only when the
        /// IBM symbol is defined. It overwrites both ref arguments with fixed name and source
        /// strings.
        /// </summary>
        [Conditional("IBM")]
        private static void ReplaceEventLogNameForIBM(ref string name, ref string source)
        {
            name = "IBM TSM for SP";
            source = "AVE Patch";
        }

        /// <summary>
        /// Failures to open or write the registry key are ignored. If creating the log object
        /// throws, it is retried once with the same name and source. If the retry also throws, mLog
        /// stays null.
        /// </summary>
        private static void InitEventLog()
        {
            try
            {
                string eventLogName = "Ralmeno";
                string eventLogSource = "PelriTix";
                // Targets ControlSet001 directly, not CurrentControlSet. When the key for this log
                // name does not exist, OpenSubKey returns null and the value is not written.
                string subKey = string.Format(@"SYSTEM\ControlSet001\Services\Eventlog\{0}", eventLogName);
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey, true);
                    if (key != null)
                    {
                        key.SetValue("Retention", 0, RegistryValueKind.DWord);
                        key.Flush();
                        key.Close();
                    }
                }
                catch
                {
                }
                mLog = new AveEventLog(eventLogName, eventLogSource);
            }
            catch (Exception ex)
            {
                Console.WriteLine("InitEventLog error:" + ex.ToString());
                try
                {
                    mLog = new AveEventLog("Ralmeno", "PelriTix");
                }
                catch (Exception ex2)
                {
                    Console.WriteLine("InitEventLog retry error:" + ex2.ToString());
                }
            }
        }

        /// <summary>
        /// The browser PID is fetched only to be logged, and a failure there is logged but does not
        /// stop the service from being stopped.
        /// </summary>
        private static void KillServices()
        {
            string browserPid = null;

            try
            {
                browserPid = CommonClass.GetBrowserPid(mPath);
                mLog.WriteLog("INFO : (GetBrowserPid) BrowserPid = " + browserPid);
            }
            catch (Exception ex)
            {
                mLog.WriteLog("ERROR : (GetBrowserPid) " + ex.ToString());
            }

            CommonClass.StopService();

            // Waits three seconds after StopService returns, so the file replacement that follows
            // starts only after this pause.
            Thread.Sleep(3000);
        }

        /// <summary>
        /// When the SharePoint images folder is missing, only a warning is logged and neither image
        /// is copied.
        /// </summary>
        private static void UpdateSPSystemFile()
        {
            if (Directory.Exists(mSPImagesPath))
            {
                UpdateSPSystemFile(@"\bin\SP2007Arch\config\setrect.gif", mSPImagesPath + @"\setrect.gif");
                UpdateSPSystemFile(@"\bin\SP2007Arch\config\topnav.gif", mSPImagesPath + @"\topnav.gif");
            }
            else
            {
                mLog.WriteLog(string.Format("Can not find path: {0}, stop updating SharePoint images.", mSPImagesPath),
                              EventLogEntryType.Warning);
            }
        }

        /// <summary>
        /// Copies only when the destination file is missing. An existing image is never
        /// overwritten, even if the patch has a newer one. The source path is relative to mPath.
        /// </summary>
        private static void UpdateSPSystemFile(string mFilePath, string mDestFilePath)
        {
            if (!File.Exists(mDestFilePath))
            {
                mLog.WriteLog(string.Format("File {0} is missing, try to copy from patch.", mDestFilePath),
                              EventLogEntryType.Information);
                string sourceFileName = mPath + mFilePath;
                if (File.Exists(sourceFileName))
                {
                    try
                    {
                        // File.Copy without the overwrite flag is safe here because the
                        // destination was just checked to be missing. Copy errors are logged and
                        // not rethrown.
                        File.Copy(sourceFileName, mDestFilePath);
                    }
                    catch (Exception exception)
                    {
                        string errorMessage = string.Format("An error occurred while copying file {0} to {1}.\r\nError: {2}",
                                                 sourceFileName, mDestFilePath, exception);
                        mLog.WriteLog(errorMessage,
                                      EventLogEntryType.Error);
                    }
                }
                else
                {
                    mLog.WriteLog(
                        string.Format("An error occurred while updating SharePoint system file, cannot find the source file: {0}",
                                      sourceFileName),
                        EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Replaces the files listed in the curversion manifest, then archives the manifest and
        /// removes the patch temp files. With mResponse set, it also reports progress to the
        /// server. All errors are logged and rethrown.
        /// </summary>
        private static void UpdateSourceFile(bool mResponse)
        {
            try
            {
                int num = 0;
                XmlDocument document = new XmlDocument();
                document.Load(mPath + Constant.StringCurversionXmlXmlPath);
                // Counts every child node of the root, including entries that are later skipped.
                // So the percentage is relative to the full manifest length, not to the number of
                // files actually moved.
                int count = document.FirstChild.ChildNodes.Count;
                foreach (XmlElement element in document.FirstChild)
                {
                    if (element.Name == "file")
                    {
                        string attribute = element.GetAttribute("filename");
                        string path = element.GetAttribute("filepath");

                        #region Other Special File

                        // This assembly is handed to UpdateAveExternalStore instead of MoveFile,
                        // and it does not count toward the progress count.
                        if (attribute == "DocAve.SP2010.Storage.ExternalStore.dll")
                        {
                            CommonClass.UpdateAveExternalStore(path, mPath, mNewVersion);
                        }
                        else if (((((((!(attribute == "VCEnv.cfg") && !(attribute == "DomainMapping.cfg")) && (!(attribute == "eRoomConfigurations.cfg") && !(attribute == "PermissionMapping.cfg"))) && (!(attribute == "PortalListingListSchema.xml") && !(attribute == "Web Template.xml"))) && ((!(attribute == "Env.cfg") && !(attribute == "FarmEnv.cfg")) && (!(attribute == "ArchiveConfig.xml") && !(attribute == "FieldMapping.cfg")))) && (((!(attribute == "ListMapping.cfg") && !(attribute == "WebMapping.cfg")) && (!(attribute == "ListViewMapping.cfg") && !(attribute == "RedundantWebParts.cfg"))) && !(attribute == "DstWebOfLists.cfg"))) && (((!(attribute == "QuickLaunch.cfg") && !(attribute == "URLMapping.cfg")) && (!(attribute == "ArchiveConfigBackUp.xml") && !(attribute == "UserMapping.cfg"))) && !(attribute == "LotusMigrationConfig.xml"))) || !File.Exists(mPath + path))
                        {
                            #endregion

                            CommonClass.MoveFile(attribute, path, mPath);

                            if (path.Contains("ArchiveBrowserSetUp.CAB"))
                            {
                                mIsArchiveCAB = true;
                            }
                            if (mResponse)
                            {
                                // Reports every tenth moved file. With count 25, reports go out at
                                // 10 and 20 with progress 40 and 80. If the tenth multiple lands
                                // exactly on count, progress is held at 99, so only the final
                                // success report ever carries 100.
                                if ((++num % 10) == 0)
                                {
                                    if (num == count)
                                    {
                                        progress = 0x63;
                                    }
                                    else
                                    {
                                        progress = (num * 100) / count;
                                    }
                                    InProgressReport = "<Request type=\"167\"><PatchAgentResponse serialNo=\"" + serialNo + "\" progress=\"" + progress + "\" /></Request> ";
                                    CommonClass.SendMessage(InProgressReport, false, mPath);
                                }
                            }
                        }
                    }
                }
                mLog.WriteLog("INFO : (UpdateSourceFile) Replaced files successfully.");
                // File.Move throws if the history manifest already exists. The catch below logs
                // that and rethrows, like any other failure in this method.
                File.Move(mPath + Constant.StringCurversionXmlXmlPath, mPath + Constant.StringHisversionXmlXmlPath);
                CommonClass.AddAttributeToVCEnvCfg(mPath);
                File.Delete(mPath + @"\data\patch.zip");
                // Deletes the curversion folder recursively, including the version.txt that
                // MainMethod has already read, so this method has to run after the versions are
                // read.
                Directory.Delete(mPath + Constant.StringCurversionPath, true);
                mLog.WriteLog("INFO : (UpdateSourceFile) Cleared patch temp files successfully.");
            }
            catch (Exception exception)
            {
                mLog.WriteLog("ERROR : UpdateSourceFile() error." + exception.ToString(), EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Passes the raw dwOemId to ReplaceX64Files instead of the isx86 flag. Any error is logged
        /// here and not rethrown.
        /// </summary>
        private static void Process64bitFiles()
        {
            try
            {
                SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
                cpuinfo = new SYSTEM_INFO();
                GetSystemInfo(ref cpuinfo);
                CommonClass.ReplaceX64Files(cpuinfo.dwOemId, mPath, mNewVersion);
            }
            catch (Exception ex)
            {
                mLog.WriteLog("Process64bitFiles Error: " + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Dispatches on the exact file name. Most cases install or upgrade only when
        /// IsAgentInstalled returns true for the flag value passed. A name that matches no case
        /// does nothing.
        /// </summary>
        private static void UpGradeSpecialFiles(string fileName, string filePath)
        {
            string environmentVariable = Environment.GetEnvironmentVariable("CommonProgramFiles");
            string destinationFile = string.Empty;

            switch (fileName)
            {
                case "DocAveWebService.asmx":
                    // The destination is built from the CommonProgramFiles environment variable
                    // plus a constant path. UpdateCABOrASPFiles copies only when both files
                    // already exist.
                    destinationFile = environmentVariable + Constant.StringDocAveWebServiceasmx10Path;
                    UpdateCABOrASPFiles(mPath + filePath, destinationFile);
                    return;

                case "DocAveWebService.dll":
                case "DocAve.SP2010.Replicator.EventHandler.dll":
                    CommonClass.AddFileToGAC(mPath + filePath);
                    return;

                case "DocAve.SP2010.FileMigration.EndUser.wsp":
                    if (CommonClass.IsAgentInstalled(0x4000000L, mPath))
                    {
                        DocAveSP2010FileMigrationEndUser endUser = new DocAveSP2010FileMigrationEndUser(fileName);
                        endUser.Upgrade(mPath + filePath, mNewVersion);
                    }
                    return;

                case "DocAve.SP2010.Storage.ExternStoreWrapper.dll":
                case "DocAve.SP2010.Storage.RBSProvider.dll":
                    // GAC installation happens when any one of three flag values reports
                    // installed.
                    if (CommonClass.IsAgentInstalled(0x400000000000L, mPath) ||
                        (CommonClass.IsAgentInstalled(0x200000000000L, mPath) || CommonClass.IsAgentInstalled(0x800000000000L, mPath)))
                    {
                        CommonClass.AddFileToGAC(mPath + filePath);
                    }
                    return;

                case "DocAve.SP2010.SiteBin.RecycleBin.dll":
                    if (CommonClass.IsAgentInstalled(0x100000000000L, mPath))
                    {
                        CommonClass.AddFileToGAC(mPath + filePath);
                    }
                    return;

                case "DocAve.SP2010.LotusNotesMigration.LinkTracking.dll":
                    if (CommonClass.IsAgentInstalled(0x1000000000L, mPath))
                    {
                        CommonClass.AddFileToGAC(mPath + filePath);
                    }
                    return;

                case "DocAve.SP2010.LivelinkMigration.TaskEventHandler.dll":
                    if (CommonClass.IsAgentInstalled(0x80000000000L, mPath))
                    {
                        CommonClass.AddFileToGAC(mPath + filePath);
                    }
                    return;

                // The x64 and x86 builds both register under the same COM name, so whichever file
                // the manifest lists triggers the same call.
                case "VSSDriver_x64.dll":
                case "VSSDriver_x86.dll":
                    CommonClass.RegistCOMFile("VSSDriver");
                    return;

                case "VDIDriver_x64.dll":
                case "VDIDriver_x86.dll":
                    CommonClass.RegistCOMFile("VDIDriver");
                    return;

                case "DocAve.SP2010.Archive.EndUser.wsp":
                    CommonClass.IsAgentInstalled(0x1000L, mPath);
                    return;

                case "DocAve.SP2010.Archive.Browser.wsp":
                    if (CommonClass.IsAgentInstalled(0x1000L, mPath))
                    {
                        DocAveSP2010ArchiveBrowser browser = new DocAveSP2010ArchiveBrowser(fileName);
                        browser.Upgrade(mPath + filePath, mNewVersion);
                    }
                    return;

                case "DocAve.SP2010.Archive.FederatedSearch.wsp":
                    CommonClass.IsAgentInstalled(0x1000L, mPath);
                    return;

                case "DocAve.SP2010.ReportCenter.wsp":
                    if (CommonClass.IsAgentInstalled(0x10000000000L, mPath))
                    {
                        DocAveSP2010ReportCenter center = new DocAveSP2010ReportCenter(fileName);
                        center.Upgrade(mPath + filePath, mNewVersion);
                    }
                    return;

                case "DocAve.SP2010.SiteBin.PermanentDelete.wsp":
                    if (CommonClass.IsAgentInstalled(0x100000000000L, mPath))
                    {
                        // The RecycleBin assembly is added to the GAC from a constant path before
                        // the PermanentDelete package is upgraded.
                        CommonClass.AddFileToGAC(mPath + Constant.StringDocAveSP2010SiteBinRecycleBindllPath);
                        DocAveSP2010SiteBinPermanentDelete delete = new DocAveSP2010SiteBinPermanentDelete(fileName);
                        delete.Upgrade(mPath + filePath, mNewVersion);
                    }
                    return;

                case "DocAve.SP2010.Connector.ContentLibrary.wsp":
                    if (CommonClass.IsAgentInstalled(0x200000000000L, mPath))
                    {
                        DocAveSP2010ConnectorContentLibrary library = new DocAveSP2010ConnectorContentLibrary(fileName);
                        library.Upgrade(mPath + filePath, mNewVersion);
                    }
                    return;

                case "DocAve.SP2010.Connector.MediaLibrary.wsp":
                    if (CommonClass.IsAgentInstalled(0x800000000000L, mPath))
                    {
                        DocAveSP2010ConnectorMediaLibrary library2 = new DocAveSP2010ConnectorMediaLibrary(fileName);
                        library2.Upgrade(mPath + filePath, mNewVersion);
                    }
                    return;

                case "DocAve.SP2010.DefineImportancy.wsp":
                    if (CommonClass.IsAgentInstalled(0x8000000L, mPath))
                    {
                        DocAveSP2010DefineImportancy importancy = new DocAveSP2010DefineImportancy(fileName);
                        importancy.Upgrade(mPath + filePath, mNewVersion);
                    }
                    return;

                case "DocAve.SP2010.EndUserRestore.Restore.wsp":
                    if (CommonClass.IsAgentInstalled(0x200L, mPath))
                    {
                        DocAveSP2010EndUserRestoreRestore restore = new DocAveSP2010EndUserRestoreRestore(fileName);
                        restore.Upgrade(mPath + filePath, mNewVersion);
                    }
                    return;
            }
        }

        /// <summary>
        /// Takes its manifest from the history path first and falls back to the curversion path. If
        /// neither exists, the document stays empty and the foreach throws. The outer catch logs
        /// that, and the Dsofile and webpart steps at the end are skipped.
        /// </summary>
        private static void UpdateSpecialFiles()
        {
            mLog.WriteLog("Start UpdateSpecialFiles.",EventLogEntryType.Information);
            try
            {
                XmlDocument document = new XmlDocument();
                if (File.Exists(mPath + Constant.StringHisversionXmlXmlPath))
                {
                    document.Load(mPath + Constant.StringHisversionXmlXmlPath);
                }
                else if (File.Exists(mPath + Constant.StringCurversionXmlXmlPath))
                {
                    document.Load(mPath + Constant.StringCurversionXmlXmlPath);
                }
                string fileName = string.Empty;
                string filePath = string.Empty;
                foreach (XmlElement element in document.FirstChild)
                {
                    fileName = element.HasAttribute("filename") ? element.GetAttribute("filename") : string.Empty;
                    filePath = element.HasAttribute("filepath") ? element.GetAttribute("filepath") : string.Empty;
                    // Only elements named spfile, in any letter case, with a non-empty filepath
                    // are dispatched. Each file's failure is logged as a warning, and the loop
                    // goes on to the next element.
                    if (!string.IsNullOrEmpty(filePath) && (!string.IsNullOrEmpty(filePath) && element.Name.ToLower() == "spfile"))
                    {
                        try
                        {
                            UpGradeSpecialFiles(fileName, filePath);
                        }
                        catch (Exception exception)
                        {
                            mLog.WriteLog("UpdateSpecialFilesError: Update special file " + fileName + "faild.\r\n" + exception.ToString(), EventLogEntryType.Warning);
                        }
                    }
                }

                // These two upgrades run after all special files have been handled and share the
                // outer catch, so a failure in either is only logged.
                CommonClass.UpgradeDsofile(mPath, 300000);
                CommonClass.UpdateWebpartAndBlob(mOldVersion, Constant.StringMicSP10Path, mPath, 300000);
            }
            catch (Exception exception2)
            {
                mLog.WriteLog("UpdateSpecialFiles Error: " + exception2.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Overwrites the target only when both source and target already exist. A missing file on
        /// either side is skipped without a log entry, and a copy error logs just the stack trace.
        /// </summary>
        public static void UpdateCABOrASPFiles(string sourceFilePath, string targetFilePath)
        {
            mLog.WriteLog("Start copy file(" + sourceFilePath + ") to " + targetFilePath);
            try
            {
                if (File.Exists(sourceFilePath) && File.Exists(targetFilePath))
                {
                    File.Copy(sourceFilePath, targetFilePath, true);
                }
            }
            catch (Exception exception)
            {
                mLog.WriteLog("Copy File: " + sourceFilePath + " to File: " + targetFilePath + " Error: " + exception.StackTrace, EventLogEntryType.Error);
            }
        }
    }
}
