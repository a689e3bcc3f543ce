/*
 * Applies an update package to an installed agent folder. It reads the command line, stops the
 * agent processes, moves the files listed in a version XML into place and edits several XML config
 * files. It then re-registers assemblies and SharePoint solutions, runs helper programs and
 * reports the result. Main fills the shared static fields (mPath, the two versions, serialNo,
 * SPSType, mLog) before any helper runs, and every helper reads them. With a single "path?serial"
 * argument, Main sends XML progress and result messages through CommonClass.SendMessage and calls
 * Rollback on failure; in the two-argument command mode it prints to the console and calls
 * CMDRollback instead. Most helpers log and swallow their own errors, so only exceptions that
 * reach Main's try blocks, such as those UpdateSourceFile rethrows, start a rollback.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices; 
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using Microsoft.Win32;

namespace PelriTix
{
    /// <summary>
    /// Every member is static. The helpers are meaningful only after Main has set mPath, the
    /// versions and mLog, because they build every path and log line from those fields.
    /// </summary>
    class Patch
    {
        static bool mIsOutputLog = false;


        /// <summary>
        /// Sequential layout makes the marshaler hand the fields to GetSystemInfo in the declared
        /// order. This class reads only dwOemId from the filled structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] 
       public  struct SYSTEM_INFO   
        {   
            public   uint   dwOemId; 
            public   uint   dwPageSize;     
            public   System.UIntPtr   lpMinimumApplicationAddress;    
            public System.UIntPtr lpMaximumApplicationAddress;    
            public System.UIntPtr dwActiveProcessorMask; 
            public uint dwNumberOfProcessors;     
            public uint dwProcessorType;     
            public uint dwAllocationGranularity;     
            public uint dwProcessorLevel;     
            public uint dwProcessorRevision; 
        }

        /// <summary>
        /// Fills the structure passed by reference. It is called once in Main to set isx86 and
        /// again in Process64bitFiles, which forwards the raw dwOemId.
        /// </summary>
        [DllImport("kernel32")] 
        public static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo); 

        /// <summary>
        /// Every WaitForExit in this class uses this value as milliseconds, so each external tool
        /// gets at most 300000 ms (five minutes) before the code moves on. The same number is also
        /// passed to several CommonClass helpers.
        /// </summary>
        private const int exitTime = 300000;

        /// <summary>
        /// Install folder of the client. Relative paths that begin with a backslash, such as
        /// "\\data\\version.txt", are appended to it to reach files and folders inside the
        /// installation.
        /// </summary>
        private static string mPath = string.Empty;

        /// <summary>
        /// Taken from args[1] in command mode, or from CommonClass.GetProductType in the reported
        /// mode. KillServices reads it, so it has to be set before that call.
        /// </summary>
        private static string mProductType = string.Empty;

        /// <summary>
        /// First line of the version file in the patch folder. It is read before UpdateSourceFile
        /// deletes that folder, and it is passed on to UpdateVersion, the rollbacks, the report
        /// center upgrade and the replicator database upgrade.
        /// </summary>
        private static string mNewVersion = string.Empty;

        /// <summary>
        /// First line of the installed version file. Its first three characters are parsed as a
        /// number to choose the external-store branch in Main, and the full string goes to
        /// rollback, UpdateWebpartAndBlob and UpgradeReplicatorDB.
        /// </summary>
        private static string mOldVersion = string.Empty;

        /// <summary>
        /// Set to true by UpdateSourceFile when a moved file's path contains
        /// ArchiveBrowserSetUp.CAB. ProcessWebPart does nothing while it is false.
        /// </summary>
        private static bool mIsArchiveCAB = false;

        /// <summary>
        /// Last progress message built by UpdateSourceFile. It is rebuilt after every tenth moved
        /// file.
        /// </summary>
        static string InProgressReport = string.Empty;

        /// <summary>
        /// Percentage placed in the progress message. It stays 0 in command mode because
        /// UpdateSourceFile(false) builds no messages.
        /// </summary>
        static int progress = 0;


        /// <summary>
        /// Text taken from the single argument after its first '?'. It stays empty in command mode,
        /// and it is placed in every report message.
        /// </summary>
        static string serialNo = string.Empty;

        /// <summary>
        /// Success message. It is built before the patch steps run, with progress 100, and sent
        /// only after all of them finish.
        /// </summary>
        static string successReport = string.Empty;

        /// <summary>
        /// Failure message built in Main's catch. It carries the exception message and progress 0.
        /// </summary>
        static string failReport = string.Empty;

        /// <summary>
        /// Filled from the VCEnv host attribute only when the agentName/agentAddress migration in
        /// Main runs. On every other run the reports carry an empty host.
        /// </summary>
        static string host = string.Empty;

        /// <summary>
        /// Created by InitEventLog, which tries a second time if the first attempt throws. If both
        /// attempts fail it stays null.
        /// </summary>
        private static AveEventLog mLog = null;
        /// <summary>
        /// True only for the two-argument form whose lower-cased first argument equals
        /// Constant.StringInstallPatch. It selects the console branch of Main.
        /// </summary>
        static bool cmdPattern = false;
        static string currentPath = string.Empty;

        /// <summary>
        /// Recomputed in Main from GetSystemInfo just before InstVCCompenent. The default of true
        /// applies only until that point.
        /// </summary>
        public static bool isx86 = true;
        /// <summary>
        /// Both paths are filled by CommonClass.InitPath through ref parameters. mSPLocation goes
        /// to SetAttributeForConFirmTool, and mSPImagesPath is the target folder used by
        /// UpdateSPSystemFile.
        /// </summary>
        private static string mSPLocation;
        private static string mSPImagesPath;
        /// <summary>
        /// Result of CommonClass.SharePointTypeCheck. Constant.StringSp10 hands the whole run to
        /// Patch10. Constant.StringNoSp makes UpdateImportenceFeature, ReInstallFeature and
        /// UpgradeReplicatorDB skip their work, and it changes how the replicator event handler DLL
        /// is handled in UpGradeSpecialFiles.
        /// </summary>
        public static string SPSType = string.Empty;
        /// <summary>
        /// Set from CommonClass.IsIPv6Check on mPath in both branches of Main, once mPath is known.
        /// </summary>
        public static bool isIPv6 = false;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // If the process is not running as administrator, it relaunches itself elevated with
            // the same arguments and this instance returns. If the check or the relaunch throws,
            // the error is printed and patching continues in the current process.
            try
            {
                if (!VistaSecurity.IsAdmin())
                {
                    VistaSecurity.RestartElevated(args);
                    return;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred while elevating the right. \r\n" + ex.ToString());
            }
            // The SharePoint type is checked before the event log is created. The Patch10 route
            // therefore returns without using this class's log or any of its fields.
            SPSType = CommonClass.SharePointTypeCheck();

            if (SPSType == Constant.StringSp10)
            {
                Patch10.MainMethod(args);
                return;
            }
            // mLog has to exist before the parameter line below is written. Both this class's log
            // and the one inside CommonClass are set up here.
            InitEventLog();
            CommonClass.InitEventLog();

            CommonClass.InitPath(ref mSPLocation, ref mSPImagesPath);
            string text = string.Empty;

            mLog.WriteLog("Param: " + string.Join(" ", args), EventLogEntryType.Information);
            // Two arguments select command mode and one argument is the "path?serial" string of
            // the reported mode. Any other count ends the program without output.
            if (args.Length == 2)
            {
                // Only the argument is lower-cased before the comparison, so any capitalisation of
                // the keyword matches a lower-case constant.
                if (args[0].ToLower() == Constant.StringInstallPatch) 
                {
                    cmdPattern = true;
                    mProductType = args[1];
                    mLog.WriteLog("parameters: " + args[0] + "    " + args[1]);

                    // args[1] serves both as the product type and as the key used to look up the
                    // client path. An empty path ends the run before anything is changed.
                    mPath = CommonClass.GetClientPath(args[1]);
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
                text = args[0];
            }
            else
            {
                return;
            }

            if (!cmdPattern)
            {
                try
                {
                    // With one '?', the path is the text before it and the serial is the rest:
                    // "D:\\Agent?42" gives "D:\\Agent" and "42". With two or more, the serial is
                    // what lies between the first and the last '?': "D:\\Agent?42?x" gives "42".
                    // With no '?', IndexOf returns -1, Substring throws, and the catch below sends
                    // a failure report with empty versions.
                    int num = text.IndexOf("?");
                    int index = text.LastIndexOf("?");
                    if (num == index)
                    {
                        mPath = text.Substring(0, num);
                        serialNo = text.Substring(num + 1);
                    }
                    else
                    {
                        mPath = text.Substring(0, num);
                        serialNo = text.Substring(num + 1, index - num - 1);
                    }

                    isIPv6 = CommonClass.IsIPv6Check(mPath);


                    // Both version files are read here, before UpdateSourceFile deletes the patch
                    // folder that holds the new one. ReadLine returns null for an empty file,
                    // which leaves the version null.
                    using (
                        StreamReader version = new StreamReader(mPath + "\\data\\version.txt",
                            System.Text.Encoding.UTF8))
                    {
                        mOldVersion = version.ReadLine();
                    }
                    using (
                        StreamReader version =
                            new StreamReader(mPath + "\\data\\curversion\\version.txt", System.Text.Encoding.UTF8))
                    {
                        mNewVersion = version.ReadLine();
                    }

                    XmlDocument document = new XmlDocument();
                    document.Load(mPath + Constant.StringVCEnvcfgPath);
                    XmlElement documentElement = document.DocumentElement;
                    // This migration runs only once. When the root has host and hostFullName but
                    // neither agentName nor agentAddress, the two new attributes copy those
                    // values. The file is saved whether or not anything changed.
                    if (documentElement.HasAttribute("host") && documentElement.HasAttribute("hostFullName") &&
                        !documentElement.HasAttribute("agentName") && !documentElement.HasAttribute("agentAddress"))
                    {
                        host = documentElement.Attributes["host"].Value;
                        string hostFullName = documentElement.GetAttribute("hostFullName");
                        documentElement.SetAttribute("agentName", host);
                        documentElement.SetAttribute("agentAddress", hostFullName);
                    }
                    document.Save(mPath + Constant.StringVCEnvcfgPath);

                    successReport =
                        String.Concat(new string[]
                        {"<Request type=\"161\"><PatchAgentResponse serialNo=\"", serialNo,
                            "\" message=\"Patch installed successfully.\" oldVersion=\"", mOldVersion,
                            "\" host=\"", host, "\" progress=\"", Convert.ToString(100), "\" newVersion=\"",
                            mNewVersion, "\" /></Request> "});

                    // The product type must be known before KillServices, which uses it to decide
                    // whether to kill the content manager processes as well.
                    mProductType = CommonClass.GetProductType(mPath);
                    mLog.WriteLog("INFO : (Main) " + String.Concat(new string[]
                    {
                        "NewVersion: ", mNewVersion, "\tOldVersion: ", mOldVersion, "\tPath: ", mPath, "\tSerialNo: ",
                        serialNo, "\tProductType: ", mProductType
                    }));

                    // Processes are stopped first, before the log and history folders are cleared
                    // and before any file is replaced, because those processes may hold the files
                    // open.
                    KillServices();
                    CommonClass.ClearLogFolder(mPath);
                    CommonClass.ClearHisversionFolder(mPath);

                    try
                    {
                        if (CommonClass.IsAgentInstalled(AgentRole.SP2007AveExternalStore, mPath))
                        {
                            // Only the first three characters are parsed, using the invariant
                            // culture. "5.0.2" gives 5.0, which is below 5.1, so UnableEBS and
                            // UninstallBlobCom run; "6.1.0" gives 6.1 and skips them. A shorter or
                            // non-numeric version throws, the error is logged, and the patch
                            // continues.
                            double version = Convert.ToDouble(mOldVersion.Substring(0, 3), CultureInfo.InvariantCulture);
                            if (version < 5.1)
                            {
                                CommonClass.UnableEBS(Constant.StringMicrosoftSharePointdll07Path);
                                CommonClass.UninstallBlobCom(mPath, exitTime);
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        mLog.WriteLog("UnableEBS or UninstallBlobCom Error : " + ee.ToString(),
                            EventLogEntryType.Error);
                    }

                    // UpdateSourceFile rethrows its errors, so a failure while replacing files
                    // reaches the catch below and starts Rollback. Passing true turns on the
                    // progress messages sent after every tenth file.
                    UpdateSourceFile(true);
                    CommonClass.ChangeNamesForSpecialFiles(mPath);
                    try
                    {
                        // A dwOemId of 9 sets isx86 to false and any other value sets it to true.
                        // An error here, including one from InstVCCompenent, is only printed to
                        // the console and does not stop the patch.
                        SYSTEM_INFO systemInfo = new SYSTEM_INFO();
                        GetSystemInfo(ref systemInfo);
                        if (systemInfo.dwOemId == 9)
                            isx86 = false;
                        else
                            isx86 = true;
                        CommonClass.InstVCCompenent(isx86, mPath, exitTime);
                    }
                    catch (System.Exception ex)
                    {
                        Console.WriteLine("Get systeminfo or InstVCCompenent error:{0}", ex.ToString());
                    }
                    // Process64bitFiles calls GetSystemInfo again and passes the raw dwOemId on,
                    // rather than the isx86 value computed above.
                    Process64bitFiles();
                    CommonClass.ClearESFilesForIBM(mPath);
                    UpgradeConnectorSnapshotCfg();
                    CommonClass.DeleteOldFiles(mPath);

                    CommonClass.AddPackageCommonToGac(mPath);
                    // UpdateSpecialFiles reads the version list that UpdateSourceFile has just
                    // moved to the history path, so it must come after UpdateSourceFile.
                    UpdateSpecialFiles();
                    CommonClass.CreateShortcuts(mPath);
                    UpdateSPSystemFile();
                    CommonClass.ChangeAgentAccount(mPath, exitTime);
                    CommonClass.UpdateVersion(false, mOldVersion, mNewVersion, mPath);

                    CommonClass.StartService();
                    UpdateImportenceFeature();
                    // ClearHisversionFolder runs a second time here, after UpdateSpecialFiles has
                    // used the history list. In command mode the second call comes at the very end
                    // instead.
                    CommonClass.ClearHisversionFolder(mPath);

                    ReInstallFeature();
                    // Only the reported mode runs ProcessVersionTransition; the command branch
                    // below has no such step.
                    ProcessVersionTransition();
                    CommonClass.SetAttributeForConFirmTool(mPath,mSPLocation);
                    UpgradeReplicatorDB();
                    // The success report is sent only when every call above returned without an
                    // exception escaping to this try block.
                    CommonClass.SendMessage(successReport, true, mPath);
                    mLog.WriteLog("------------RalmeNo Patch Success------------");
                }
                catch (Exception ex)
                {
                    // The failure report carries the exception message and progress 0. Serial and
                    // versions may still be empty if the failure happened while they were being
                    // read, and Rollback receives those same values before the report is sent.
                    failReport =
                        String.Concat(new string[]
                        {"<Request type=\"161\"><PatchAgentResponse serialNo=\"", serialNo, "\" message=\"",
                            ex.Message, "\" oldVersion=\"", mOldVersion,
                            "\" host=\"", host, "\" progress=\"", Convert.ToString(0), "\" newVersion=\"",
                            mNewVersion, "\" /></Request> "});
                    mLog.WriteLog("ERROR : (Main)" + ex.ToString(), EventLogEntryType.Error);

                    CommonClass.Rollback(mOldVersion, mNewVersion, mPath);
                    CommonClass.SendMessage(failReport, true, mPath);
                }
            }
            else
            {
                // This branch runs the same sequence as above, with these differences: the version
                // paths come from constants, the VCEnv migration, all messages and
                // ProcessVersionTransition are skipped, results go to the console, and CMDRollback
                // handles failure.
                mLog.WriteLog("cmd pattern");
                try
                {
                    isIPv6 = CommonClass.IsIPv6Check(mPath);
                    using (
                        StreamReader version = new StreamReader(mPath + Constant.StringVersionTxtPath,
                            System.Text.Encoding.UTF8))
                    {
                        mOldVersion = version.ReadLine();
                    }

                    using (
                        StreamReader version =
                            new StreamReader(mPath + Constant.StringVersionTxtCurversionPath, System.Text.Encoding.UTF8))
                    {
                        mNewVersion = version.ReadLine();
                    }
                    mLog.WriteLog("INFO : (Main) " + string.Concat(new string[]
                    {
                        "NewVersion: ", mNewVersion, "\tOldVersion: ", mOldVersion, "\tPath: ", mPath,
                        "\tSerialNo: ", serialNo, "\tProductType: ", mProductType
                    }));

                    KillServices();
                    CommonClass.ClearLogFolder(mPath);
                    CommonClass.ClearHisversionFolder(mPath);

                    try
                    {
                        if (CommonClass.IsAgentInstalled(AgentRole.SP2007AveExternalStore, mPath))
                        {
                            double version = Convert.ToDouble(mOldVersion.Substring(0, 3), CultureInfo.InvariantCulture);
                            if (version < 5.1)
                            {
                                CommonClass.UnableEBS(Constant.StringMicrosoftSharePointdll07Path);
                                CommonClass.UninstallBlobCom(mPath, exitTime);
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        mLog.WriteLog("UnableEBS or UninstallBlobCom Error : " + ee.ToString(),
                            EventLogEntryType.Error);
                    }

                    // Passing false means no progress messages are built in this mode.
                    UpdateSourceFile(false);
                    CommonClass.ChangeNamesForSpecialFiles(mPath);

                    try
                    {
                        SYSTEM_INFO systemInfo = new SYSTEM_INFO();
                        GetSystemInfo(ref systemInfo);
                        if (systemInfo.dwOemId == 9)
                            isx86 = false;
                        else
                            isx86 = true;
                        CommonClass.InstVCCompenent(isx86, mPath, exitTime);
                    }
                    catch (System.Exception ex)
                    {
                        Console.WriteLine("Get systeminfo or InstVCCompenent error:{0}", ex.ToString());
                    }
                    Process64bitFiles();
                    CommonClass.ClearESFilesForIBM(mPath);
                    UpgradeConnectorSnapshotCfg();
                    CommonClass.DeleteOldFiles(mPath);

                    CommonClass.AddPackageCommonToGac(mPath);
                    UpdateSpecialFiles();
                    CommonClass.CreateShortcuts(mPath);
                    UpdateSPSystemFile();
                    CommonClass.ChangeAgentAccount(mPath, exitTime);
                    CommonClass.UpdateVersion(false, mOldVersion, mNewVersion, mPath);

                    CommonClass.StartService();
                    UpdateImportenceFeature();

                    ReInstallFeature();
                    CommonClass.SetAttributeForConFirmTool(mPath, mSPLocation);
                    UpgradeReplicatorDB();
                    // In this mode the history folder is cleared for the second time only now,
                    // after UpgradeReplicatorDB has finished.
                    CommonClass.ClearHisversionFolder(mPath);
                    Console.WriteLine("update client successfully.");
                    mLog.WriteLog("------------RalmeNo Patch Success------------");
                }
                catch (Exception ex)
                {
                    // Only the stack trace is logged and printed, not the exception message.
                    // CMDRollback receives the versions read so far, which are empty if reading
                    // them was what failed.
                    mLog.WriteLog("Error: " + ex.StackTrace, EventLogEntryType.Error);
                    Console.WriteLine("Error: " + ex.StackTrace);
                    CommonClass.CMDRollback(mOldVersion, mNewVersion, mPath);
                }
            }
            // The final log call is wrapped so that a missing or failing log cannot end the
            // program with an exception at this last step.
            try
            {
                mLog.WriteLog("Install patch end.", EventLogEntryType.Information);
            }
            catch
            {

            }
               
           
        }

        /// <summary>
        /// Replace event log name for IBM environment.
        /// </summary>
        /// <param name="name">[Out].</param>
        /// <param name="source">[Out].</param>		
        [Conditional("IBM")]
        private static void ReplaceEventLogNameForIBM(ref string name, ref string source)
        {
            // The Conditional attribute removes calls to this method unless the compilation symbol
            // named in the attribute is defined. In other builds, InitEventLog keeps its default
            // log name and source.
            name = "IBM TSM for SP";
            source = "AVE Patch";
        }

        /// <summary>
        /// Creates mLog from the default log name and source, or from the replaced ones when the
        /// conditional method is compiled in, after trying to set that log's Retention value in the
        /// registry. If anything throws, it retries once with the default names. If that also
        /// fails, mLog stays null and later WriteLog calls throw.
        /// </summary>
        private static void InitEventLog()
        {
            try
            {
                string logName = "Ralmeno";
                string logSource = "PelriTix";
                // This is for IBM Tivoli Storage Manager 
                ReplaceEventLogNameForIBM(ref logName, ref logSource);

                // Only ControlSet001 is edited, and the key is opened writable. When the key does
                // not exist, nothing is written and the log is still created below.
                string keyName = string.Format(
                    @"SYSTEM\ControlSet001\Services\Eventlog\{0}", logName);
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, true);
                    if (key != null)
                    {
                        key.SetValue("Retention", "0", RegistryValueKind.DWord);
                        key.Flush();
                        key.Close();
                    }
                }
                catch
                {
                    // Just ignore error about setting retention, because it has no effect for STS event log name.
                }
                mLog = new AveEventLog(logName, logSource);
            }
            catch (Exception ex)
            {
                Console.WriteLine("InitEventLog error:" + ex.ToString());
                try
                {
                    // The fallback always uses the default names, even in builds where the
                    // conditional replacement ran.
                    mLog = new AveEventLog("Ralmeno", "PelriTix");
                }
                catch (Exception ee)
                {
                    Console.WriteLine("InitEventLog retry error:" + ee.ToString());
                }

            }
        }

        /// <summary>
        /// Kill services.
        /// </summary>
        private static void KillServices()
        {
            // The browser process id is read before the services stop, then handed to KillProcess
            // for the browser. If reading it fails, null is passed, as it is for the other
            // processes.
            string browserPid = null;
            try
            {
                browserPid = CommonClass.GetBrowserPid(mPath);
                mLog.WriteLog("INFO : (GetBrowserPid) BrowserPid = " + browserPid);
            }
            catch ( Exception ex )
            {
                mLog.WriteLog("ERROR : (GetBrowserPid) " + ex.ToString());
            }
            // The services are stopped first, and then the remaining processes are killed by name.
            CommonClass.StopService();
                CommonClass.KillProcess("DocAveSP2007ArchServ", null);
                CommonClass.KillProcess("DocAveSP2007Browser", browserPid);
                CommonClass.KillProcess("DocAveSP2007ComArchBackup" , null);

                // Content manager processes are also killed when the product type is null or
                // "Ralmeno".
                if (mProductType == null || mProductType == "Ralmeno")
                {
                    CommonClass.KillProcess("DocAveContentManager2007", null);
                    CommonClass.KillProcess("DocAveContentManagerSP2007Browser", null);
                }

            // A fixed three-second pause gives the killed processes time to exit before Main
            // clears folders and replaces files.
            System.Threading.Thread.Sleep(3000);
        }

        /// <summary>
        /// Restores two images into the SharePoint images folder from the install folder. Images
        /// that already exist are never overwritten, and a missing images folder only produces a
        /// warning.
        /// </summary>
        private static void UpdateSPSystemFile()
        {
            if (!Directory.Exists(mSPImagesPath))
            {
                mLog.WriteLog(string.Format("Can not find path: {0}, stop updating SharePoint images.", mSPImagesPath),
                    EventLogEntryType.Warning);
                return;
            }
            UpdateSPSystemFile("\\bin\\SP2007Arch\\config\\setrect.gif", mSPImagesPath + "\\setrect.gif");
            UpdateSPSystemFile("\\bin\\SP2007Arch\\config\\topnav.gif", mSPImagesPath + "\\topnav.gif");

        }

        /// <summary>
        /// Copies only when the destination is missing. mFilePath is relative to mPath and starts
        /// with a backslash. File.Copy is called without overwrite, so if the file appears in the
        /// meantime the copy throws and the error is logged.
        /// </summary>
        private static void UpdateSPSystemFile(string mFilePath, string mDestFilePath)
        {
            if (!File.Exists(mDestFilePath))
            {
                mLog.WriteLog( string.Format("File {0} is missing, try to copy from patch.", mDestFilePath ), EventLogEntryType.Information );
                string sourceFilePath = mPath + mFilePath;
                if (File.Exists(sourceFilePath))
                {
                    try
                    {
                        File.Copy(sourceFilePath, mDestFilePath);
                    }
                    catch (Exception ex)
                    {
                        string error = string.Format(
                            "An error occurred while copying file {0} to {1}.\r\nError: {2}",
                            sourceFilePath, mDestFilePath, ex);
                        mLog.WriteLog(error, EventLogEntryType.Error);
                    }
                }
                else
                {
                    mLog.WriteLog(
                        string.Format( "An error occurred while updating SharePoint system file, cannot find the source file: {0}", sourceFilePath ),
                        EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Update the source file.
        /// </summary>
        /// <param name="mResponse">Wheater update the report to server.</param>
        private static void UpdateSourceFile( bool mResponse )
        {
            // Walks the children of the version list's root and moves each listed file into place
            // with CommonClass.MoveFile. It then moves the list to the history path, adds new
            // attributes to the config files, and deletes the package and the temporary folder.
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(mPath + Constant.StringCurversionXmlXmlPath);
                int num = 0;
                // count includes every child of the root, not just file elements, while num counts
                // only the files that are moved. progress therefore never exceeds the share of
                // list entries handled so far.
                int count = document.FirstChild.ChildNodes.Count;
                
                // foreach casts each child to XmlElement, so every child of the root must be an
                // element.
                foreach ( XmlElement fileInformation in document.FirstChild)
                {
                    if (fileInformation.Name == "file")
                    {
                        string attribute = fileInformation.GetAttribute("filename");
                        string mFilePath = fileInformation.GetAttribute("filepath");
                        // The external store DLL goes through UpdateAveExternalStore instead of
                        // MoveFile and is not counted toward progress.
                        if( attribute == "AveSP2007ExternalStore.dll" )
                        {
                            CommonClass.UpdateAveExternalStore( mFilePath , mPath , mNewVersion );
                            continue;
                        }
                        else if ((attribute != "VCEnv.cfg"
                            && attribute != "DomainMapping.cfg"
                            && attribute != "eRoomConfigurations.cfg"
                            && attribute != "PermissionMapping.cfg"
                            && attribute != "PortalListingListSchema.xml"
                            && attribute != "Web Template.xml"
                            && attribute != "Env.cfg"
                            && attribute != "FarmEnv.cfg"
                            && attribute != "ArchiveConfig.xml"
                            && attribute != "FieldMapping.cfg"
                            && attribute != "ListMapping.cfg"
                            && attribute != "WebMapping.cfg"
                            && attribute != "ListViewMapping.cfg"
                            && attribute != "RedundantWebParts.cfg"
                            && attribute != "DstWebOfLists.cfg"
                            && attribute != "QuickLaunch.cfg"
                            && attribute != "URLMapping.cfg"
                            && attribute != "ArchiveConfigBackUp.xml"
                            && attribute != "UserMapping.cfg"
                            && attribute != "LotusMigrationConfig.xml"
                            && attribute != "ConnectorSnapshot.cfg")
                            || !File.Exists(mPath + mFilePath)) // Not exist
                        {
                            CommonClass.MoveFile( attribute , mFilePath , mPath );
                            if (mFilePath.Contains( "ArchiveBrowserSetUp.CAB" ))
                            {
                                mIsArchiveCAB = true;
                            }
                            if( mResponse )
                            {
                                // A message goes out after every tenth moved file. With count 45,
                                // the messages come at num 10, 20, 30 and 40 and report 22, 44, 66
                                // and 88 by integer division. With count 40, the last message at
                                // num 40 reports 99, leaving 100 for the final success report.
                                if( (++num%10) == 0 )
                                {
                                    if( num == count )
                                    {
                                        progress = 99;
                                    }
                                    else
                                    {
                                        progress = (num*100)/count;
                                    }
                                    InProgressReport =
                                       String.Concat( new object[]
                                       { "<Request type=\"167\"><PatchAgentResponse serialNo=\"", serialNo,
                                           "\" progress=\"", progress, "\" /></Request> "} );
                                               CommonClass.SendMessage(InProgressReport, false, mPath);

                                }
                            }
                        }
                    }
                }
                mLog.WriteLog("INFO : (UpdateSourceFile) Replaced files successfully.");

                // The list is moved to the history path so that UpdateSpecialFiles can still read
                // it after the temporary folder is gone. File.Move throws if the history file
                // already exists, and that error sends the whole run into rollback.
                File.Move(mPath + Constant.StringCurversionXmlXmlPath, mPath + Constant.StringHisversionXmlXmlPath);
                CommonClass.AddAttributeToVCEnvCfg(mPath);
                AddAttributeToFarmEnv();
                AddAttributeToEnvCfg();
                // UpdateConfigFile reads data\\curversion\\PortalListingListSchema.xml, and it
                // runs before the recursive delete below.
                UpdateConfigFile();

                // File.Delete does nothing when the zip is absent. The recursive Directory.Delete
                // throws if the folder is missing, which also ends in rollback.
                File.Delete(mPath + "\\data\\patch.zip");
                Directory.Delete(mPath + Constant.StringCurversionPath, true);
                mLog.WriteLog("INFO : (UpdateSourceFile) Cleared patch temp files successfully.");
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown, so Main rolls back for a failure in this method.
                mLog.WriteLog("ERROR : UpdateSourceFile() error." +ex.ToString(), EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Errors are logged and not rethrown, so this step cannot start a rollback.
        /// </summary>
        private static void Process64bitFiles()
        {
            try
            {
                SYSTEM_INFO systeminfo = new SYSTEM_INFO();
                GetSystemInfo(ref systeminfo);
                CommonClass.ReplaceX64Files(systeminfo.dwOemId, mPath, mNewVersion);
            }
            catch (Exception ex)
            {
                mLog.WriteLog("Process64bitFiles Error: " + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Handles one spfile entry, chosen by file name. Some DLLs go into the GAC, some only when
        /// a matching agent role is installed. Packages ending in .wsp are upgraded as SharePoint
        /// solutions from their own folder, COM drivers are registered, and page and CAB files are
        /// copied under CommonProgramFiles. Names not listed are ignored. filePath is relative to
        /// mPath.
        /// </summary>
        private static void UpGradeSpecialFiles(string  fileName, string  filePath)
        {
             string commonprogramfiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                        string tempWebserviceASPPath = string.Empty;
                        string tempWebpartPath = string.Empty;
            switch (fileName)
                        {
                            case "DocAve.SP2010.Replicator.EventHandler.dll":
                                // The replicator event handler is added to the GAC only when
                                // SPSType equals Constant.StringNoSp. For any other type the case
                                // breaks out without doing anything.
                                if (SPSType != Constant.StringNoSp)
                                    break;
                                CommonClass.AddFileToGAC(mPath + filePath);
                                break;
                            case "BrareTra.dll":
                            case "DocAveWebService.dll":
                            case "DocAveWebPartCommon.dll":
                            case "JalnoRia.dll":
                            case "AveJSAnalyzer.dll":
                            case "ReplicatorEventHandler.dll":
                                {
                                    CommonClass.AddFileToGAC( mPath + filePath );
                                }
                                break;
                            case "AveExternStoreWrapper.dll":
                                {
                                    if( CommonClass.IsAgentInstalled( AgentRole.SP2007DocAveArchive, mPath ) ||  CommonClass.IsAgentInstalled( AgentRole.SP2007DocAveArchiveServer, mPath ) ||  CommonClass.IsAgentInstalled( AgentRole.SP2007AveWebDeployment, mPath ) )
                                    {
                                        CommonClass.AddFileToGAC( mPath + filePath );
                                    }
                                }
                                break;
                            case "GarroZa.dll":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007DocAveSiterecycle, mPath))
                                    {
                                        CommonClass.AddFileToGAC( mPath + filePath );
                                    }
                                }
                                break;
                            case "ValdeTro.dll":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007DocAveLinkTracking, mPath))
                                    {
                                        CommonClass.AddFileToGAC( mPath + filePath );
                                    }
                                }
                                break;
                            case "AveLivelinkTaskEventHandler.dll":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007DocAveReplicator, mPath))
                                    {
                                        CommonClass.AddFileToGAC( mPath + filePath );
                                    }
                                }
                                break;
                            case "DocAveEndUserItemRestore.wsp":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007AveEndUserExcutor, mPath))
                    {
                                        // This is the folder of the package: for
                                        // "\\bin\\eua\\x.wsp" it becomes mPath + "\\bin\\eua\\". A
                                        // path with no backslash gives an empty substring, so
                                        // mPath itself is used.
                                        tempWebpartPath = mPath + filePath.Substring(0, filePath.LastIndexOf("\\") + 1);
                                        UpgradeWebpart(tempWebpartPath, fileName);
                    }
                                }
                                break;
                            case "RalmeNo_EndUserArchiver.wsp":
                            case "ArchiveBrowser.wsp":
                            case "DocAve_FederatedSearch.wsp":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007DocAveArchiveEndUser, mPath))
                                    {
                                        tempWebpartPath = mPath + filePath.Substring(0, filePath.LastIndexOf("\\") + 1);
                                        UpgradeWebpart(tempWebpartPath, fileName);
                                    }
                                }
                                break;
                            case "EndUserFileMigration.wsp":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007AveEndUserFileMigration, mPath))
                                    {
                                        
                                        tempWebpartPath = mPath + filePath.Substring(0, filePath.LastIndexOf("\\") + 1);
                                        UpgradeWebpart(tempWebpartPath, fileName);
                                        // After the solution upgrade, stsadm copyappbincontent
                                        // runs. Its returned output is ignored.
                                        RunSTSADMCommand(" -o copyappbincontent");
                                    }
                                }
                                break;
                            case "MiveBex.wsp":
                            case "RalmeNo_AveSiteBin.wsp":
                                {
                                    // These two packages are upgraded without any agent-role
                                    // check.
                                    tempWebpartPath = mPath + filePath.Substring(0, filePath.LastIndexOf("\\") + 1);
                                    UpgradeWebpart(tempWebpartPath, fileName);
                                }
                                break;
                            case "AveReportCenter.wsp":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007AveReportCenter, mPath))
                                    {
                                        // The installer path comes from a constant. The package
                                        // path and the version arguments are added inside
                                        // UpdateReportCenter.
                                        UpdateReportCenter( mPath + Constant.StringDocAveSP2007ReportCenterSolutionInstallExePath);
                                    }
                                }
                                break;
                            case "VDIDriver_x86.dll":
                            case "VDIDriver_x64.dll":
                                {
                                    // Both bitness variants lead to the same RegistCOMFile call,
                                    // so a list that names both runs the registration twice.
                                    CommonClass.RegistCOMFile("VDIDriver");
                                }
                                break;
                            case "VSSDriver_x86.dll":
                            case "VSSDriver_x64.dll":
                                {
                                    CommonClass.RegistCOMFile("VSSDriver");
                                }
                                break;

                            case "AveUploadFolders.CAB":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007AveEndUserResourceConfig, mPath))
                                    {
                                        // UpdateCABFiles creates the target folder if it is
                                        // missing and overwrites any existing target.
                                        string buttonCommonDllPath = commonprogramfiles + Constant.StringAveUploadFoldersCABPath;
                                        UpdateCABFiles(mPath + filePath, buttonCommonDllPath);
                                    }
                                }
                                break;
                            case "AveLinkTracking.aspx":
                                {
                                    if (CommonClass.IsAgentInstalled(AgentRole.SP2007DocAveLinkTracking, mPath))
                                    {
                                        string TargetPath = commonprogramfiles + Constant.StringAveLinkTrackingAspxPath;
                                        UpdateASPFiles(mPath + filePath, TargetPath);
                                    }
                                }
                                break;
                            case "osssearchresults.aspx":
                                {
                                    // These pages are copied only over a target that already
                                    // exists, and no agent role is checked. UpdateASPFiles never
                                    // creates a new file.
                                    string TargetPath = commonprogramfiles + Constant.StringOsssearchresultsAspxPath;
                                    UpdateASPFiles(mPath + filePath, TargetPath);
                                }
                            break;
                            case "DocAveWebService.asmx":
                            {

                                tempWebserviceASPPath = commonprogramfiles + Constant.StringDocAveWebServiceasmx07Path;
                                UpdateASPFiles(mPath + filePath, tempWebserviceASPPath);

                            }
                            break;
                            default:
                                break;
                        }
        }

        /// <summary>
        /// Upgrade special files.
        /// </summary>
        private static void UpdateSpecialFiles()
        {
            mLog.WriteLog("Start UpdateSpecialFiles.", EventLogEntryType.Information);
            // Current supported environment such as Report Center and EUA, named as SpecialFiles.
            try
            {

                // The list is loaded from the history path, falling back to the current path. If
                // neither file exists, the document stays empty and FirstChild is null. The loop
                // then throws, and the outer catch logs the error and skips the remaining steps.
                XmlDocument document = new XmlDocument();
               
                if (File.Exists( mPath + Constant.StringHisversionXmlXmlPath))
                {
                    document.Load( mPath + Constant.StringHisversionXmlXmlPath);
                }
                else if (File.Exists(mPath + Constant.StringCurversionXmlXmlPath))
                {
                    document.Load(mPath + Constant.StringCurversionXmlXmlPath);
                }
                string fileName = string.Empty;
                string filePath = string.Empty;
                foreach ( XmlElement fileInformation in document.FirstChild)
                {
                    fileName = fileInformation.HasAttribute("filename") ? fileInformation.GetAttribute("filename") : string.Empty;
                    filePath = fileInformation.HasAttribute("filepath") ? fileInformation.GetAttribute("filepath") : string.Empty;
                    // Only elements named spfile, in any case, with a non-empty filename and
                    // filepath are handled. The file entries used by UpdateSourceFile are passed
                    // over.
                    if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(filePath)
                        && fileInformation.Name.ToLower() == "spfile")
                    {
                        // An error for one entry is logged as a warning and the loop moves on to
                        // the next entry.
                        try
                        {
                            UpGradeSpecialFiles(fileName, filePath);
                        }
                        catch (Exception ex)
                        {
                            mLog.WriteLog(
                                "UpdateSpecialFilesError: Update special file " + fileName + "faild.\r\n" + ex.ToString(), EventLogEntryType.Warning);
                            continue;
                        }
                    }
                }

                // These three steps run after the loop no matter which entries it handled. An
                // exception from one of them skips the steps that follow it.
                UpgradeWebPartAveMining( "AveMining.wsp" );
                CommonClass.UpgradeDsofile( mPath, exitTime );
              
                CommonClass.UpdateWebpartAndBlob(mOldVersion,Constant.StringMicSP07Path,mPath,exitTime); 
            }
            catch ( Exception ex )
            {
                mLog.WriteLog( "UpdateSpecialFiles Error: " + ex.ToString() , EventLogEntryType.Error );
            }
        }

        /// <summary>
        /// Upgrade .cab file
        /// </summary>
        /// <param name="sourceFilePath">Source file</param>
        /// <param name="targetFilePath">Target file</param>
        public static void UpdateCABFiles( string sourceFilePath , string targetFilePath )
        {
            // Creates the target folder when needed and then overwrites the target. A missing
            // source leaves the target untouched and logs nothing besides the start line. Errors
            // log only the stack trace.
            mLog.WriteLog( "Start copy file(" + sourceFilePath + ") to " + targetFilePath );
            try
            {
                FileInfo f = new FileInfo(targetFilePath);
                if (!Directory.Exists(f.DirectoryName))
                {
                    Directory.CreateDirectory(f.DirectoryName);
                }
                if ( File.Exists( sourceFilePath ) )
                {
                    File.Copy( sourceFilePath , targetFilePath , true );
                }
            }
            catch ( Exception ex )
            {
                mLog.WriteLog( "Copy File: " + sourceFilePath + " to File: " + targetFilePath + " Error: " + ex.StackTrace ,
                    EventLogEntryType.Error );
            }
        }

        /// <summary>
        /// Upgrade the configuration files
        /// </summary>
        /// <param name="sourceFilePath">Source file</param>
        /// <param name="targetFilePath">Target file</param>
        public static void UpdateASPFiles( string sourceFilePath , string targetFilePath )
        {
            // Overwrites only when both files exist, so a page that was never installed is not
            // added by the patch.
            mLog.WriteLog( "Start copy file(" + sourceFilePath + ") to " + targetFilePath );
            try
            {
                if( File.Exists( sourceFilePath ) )
                {
                    if( File.Exists( targetFilePath ) )
                    {
                        File.Copy(sourceFilePath, targetFilePath, true);
                    }
                    
                }
            }
            catch ( Exception ex )
            {
                mLog.WriteLog(
                    string.Format( "Copy File: {0} to File: {1} Error: {2}" , sourceFilePath , targetFilePath , ex.StackTrace ) ,
                    EventLogEntryType.Error );
            }
        }




        /// <summary>
        /// Run STSADM command.
        /// </summary>
        /// <param name="commandText">The command executed</param>
        /// <returns>If return is not empty, indicates execute failure.</returns>		
        public static string RunSTSADMCommand( string commandText )
        {
            // Runs stsadm from the path CommonClass.GetMossInstallPath returns, followed by
            // BIN\\STSADM.EXE. It returns standard output on exit code 0, standard error otherwise
            // (logged as a warning), and an empty string when anything throws. If the process is
            // still running after exitTime, reading ExitCode throws and the empty string is
            // returned.
            mLog.WriteLog( "Start RunSTSADMCommand: " + commandText );

            try
            {
                string outStr = string.Empty;
                Process proc = new Process();
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.Arguments = commandText;
                proc.StartInfo.FileName = CommonClass.GetMossInstallPath() + @"BIN\STSADM.EXE";
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.Start();
                if( proc != null )
                {
                    proc.WaitForExit( exitTime );
                    if( proc.ExitCode == 0 )
                    {
                        mLog.WriteLog(commandText + "    successfully.",EventLogEntryType.Information);
                        outStr = proc.StandardOutput.ReadToEnd();
                    }
                    else
                    {
                        outStr = proc.StandardError.ReadToEnd();
                        string err = string.Format( "{0} Warning.\r\nWarning message: {1}\r\n",
                        commandText, outStr );
                        mLog.WriteLog( err, EventLogEntryType.Warning );
                    }
                    proc.Close();
                }
                return outStr;
            }
            catch ( Exception ex )
            {
                mLog.WriteLog(commandText + "  Error:" + ex.ToString(), EventLogEntryType.Error);
                return string.Empty;
            }
        }



        /// <summary>
        /// Returns the displaysolution output for the name. GetSolutionStatus then parses that
        /// output as XML, and any error text also comes back through here.
        /// </summary>
        private static string DisplaySolution( string mSolutionName )
        {
            try
            {
                string cmdText = " -o displaysolution -name " + mSolutionName;
                return RunSTSADMCommand( cmdText );
            }
            catch ( Exception )
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Output that is not XML, or that has no /Solution/Deployed node (the indexer yields null,
        /// so InnerText throws), returns false. The raw text is logged as information and mStatus
        /// stays empty. Otherwise mStatus holds the Deployed text and the result is true.
        /// </summary>
        private static  bool GetSolutionStatus( string mSolutionName , string mDisplayString , out string mStatus )
        {
            mStatus = string.Empty;
            try
            {
                XmlDocument xDocument = new XmlDocument();
                xDocument.LoadXml( mDisplayString );
                mStatus = xDocument.SelectNodes( "/Solution/Deployed" )[0].InnerText;
                return true;
            }
            catch ( Exception )
            {
                string error = string.Format( "Solution {0} will not upgrade because: \r\n{1}." ,
                    mSolutionName , mDisplayString );
                mLog.WriteLog( error , EventLogEntryType.Information );
                return false;
            }
        }

        /// <summary>
        /// Solutions that displaysolution cannot describe return early and are not upgraded. The
        /// upgrade command names the file without a folder, so the current directory is switched to
        /// pathWithoutName first, and that change stays in effect for the rest of the process.
        /// </summary>
        private static void UpgradeWebpart(string  pathWithoutName, string  fileName)
        {
            mLog.WriteLog("Start Upgrade webpart " + fileName, EventLogEntryType.Information);
            string displayStr = string.Empty;
            try
            {
                displayStr = DisplaySolution(fileName);
                string tem;
                if (!GetSolutionStatus(fileName, displayStr, out tem))
                    return;
                string cmdText = string.Empty;
                if (tem.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    cmdText = " -o upgradesolution -name " + fileName + " -filename " + fileName + " -immediate -allowGacDeployment";
                }
                else
                {
                    cmdText = " -o upgradesolution -name " + fileName + " -filename " + fileName + " -immediate -allowGacDeployment";
                }
                // The directory must be set before RunSTSADMCommand so that -filename resolves
                // against the folder holding the package.
                Directory.SetCurrentDirectory(pathWithoutName);
                RunSTSADMCommand(cmdText);
            }
            catch (Exception ex)
            {
                string error = string.Format("Error in upgrading solution {0}.\r\nError message: {1}", fileName, ex.ToString());
                mLog.WriteLog(error, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Runs the report center installer with "Upgrade", the quoted package path under mPath,
        /// and mNewVersion. The exit code is not examined: "completed" is logged as soon as the
        /// wait ends, even after a timeout. The process object is disposed in finally.
        /// </summary>
        private static void UpdateReportCenter(string mReportCenter)
        {
            if (!File.Exists(mReportCenter))
            {
                mLog.WriteLog("An error occurred while upgrading Report Center; cannot find the file " +
                             mReportCenter, EventLogEntryType.Error);
                return;
            }
            Process proc = null;
            try
            {
                mLog.WriteLog("Upgrading Report Center", EventLogEntryType.Information);
                proc = new Process();
                proc.StartInfo.FileName = mReportCenter;
                proc.StartInfo.Arguments = "Upgrade \"" + mPath + @"\bin\reportcenter\AveReportCenter.wsp"+ "\" "+ mNewVersion;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();
                proc.WaitForExit(exitTime);
                mLog.WriteLog("Report Center upgrade completed", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                mLog.WriteLog("An error occurred while upgrading Report Center; " + ex.ToString(), EventLogEntryType.Error);
            }
            finally
            {
                if (proc != null)
                {
                    try
                    {
                        proc.Dispose();
                    }
                    catch
                    {
                    }
                }
            }

        }

        /// <summary>
        /// Follows the same pattern as UpdateReportCenter, but starts the given executable with no
        /// arguments and logs only whether it could be started.
        /// </summary>
        private static void UpdateArchiveEndUserArchving(string mEndUserArchving)
        {
            if (!File.Exists(mEndUserArchving))
            {
                mLog.WriteLog("An error occurred while upgrading Archive EndUserArchving cannot find the file " + mEndUserArchving, EventLogEntryType.Error);
                return;
            }
            Process proc = null;
            try
            {
                mLog.WriteLog("Upgrading Archive EndUserArchving", EventLogEntryType.Information);
                proc = new Process();
                proc.StartInfo.FileName = mEndUserArchving;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();
                proc.WaitForExit(exitTime);
                mLog.WriteLog("Archive EndUserArchving upgrade completed", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                mLog.WriteLog("An error occurred while upgrading  Archive EndUserArchving. " + ex.ToString(), EventLogEntryType.Error);
            }
            finally
            {
                if (proc != null)
                {
                    try
                    {
                        proc.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Runs stsadm addsolution for the file name, which resolves against the current directory.
        /// Unlike RunSTSADMCommand, a non-zero exit code is logged as an error and nothing is
        /// returned.
        /// </summary>
        static void AddSolutionForce(string solutionName)
        {
            string outStr = string.Empty;
            try
            {
                string cmdText = " -o addsolution -filename " + solutionName;
                Process proc = new Process();
                proc.StartInfo.Arguments = cmdText;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.FileName = CommonClass.GetMossInstallPath() + @"BIN\STSADM.EXE";
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.Start();
                if (proc != null)
                {
                    proc.WaitForExit(exitTime);
                    if (proc.ExitCode == 0)
                    {
                        mLog.WriteLog(cmdText + "    successfully.", EventLogEntryType.Information);
                        outStr = proc.StandardOutput.ReadToEnd();
                    }
                    else
                    {
                        outStr = proc.StandardError.ReadToEnd();
                        string err = string.Format("{0} Error.\r\nError message: {1}\r\n",
                            cmdText, outStr);
                        mLog.WriteLog(err, EventLogEntryType.Error);
                    }
                    proc.Close();
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("add sp solution " + solutionName + " error: " + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Upgrade Web part for Mining 
        /// </summary>
        /// <param name="WebPartName"></param>
        public static void UpgradeWebPartAveMining(string WebPartName)
        {
            // When the Mining agent role is not reported as installed, the solution is retracted,
            // deleted and added again with stsadm from the version 12 folder under
            // CommonProgramFiles. Each command is awaited in turn and none of the exit codes are
            // checked. When the role is installed, the upgrade goes through UpgradeWebpart
            // instead. Both routes work from the SP2007UserClustering Config folder.
            try
            {
                if (!CommonClass.IsAgentInstalled(AgentRole.SP2007AveMining, mPath))
                {
                    // The current directory is set so that the bare file name given to addsolution
                    // resolves to this folder.
                    Directory.SetCurrentDirectory(mPath + "\\bin\\SP2007UserClustering\\Config\\");
                    string commonprogramfiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                    string stsadm = string.Format(@"{0}\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE", commonprogramfiles);

                    // The three commands run in this order: retract, then delete, then add.
                    // deletesolution frees the solution name so that addsolution can register it
                    // again.
                    string cmdText = " -o retractsolution -local -allcontenturls -name " + WebPartName;
                    Process proc = new Process();
                    proc.StartInfo.Arguments = cmdText;
                    proc.StartInfo.FileName = stsadm;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.Start();
                    if (proc != null)
                    {
                        proc.WaitForExit(exitTime);
                        proc.Close();
                    }

                    string cmdText2 = " -o deletesolution -name " + WebPartName;
                    Process proc2 = new Process();
                    proc2.StartInfo.Arguments = cmdText2;
                    proc2.StartInfo.FileName = stsadm;
                    proc2.StartInfo.CreateNoWindow = true;
                    proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc2.Start();
                    if (proc2 != null)
                    {
                        proc2.WaitForExit(exitTime);
                        proc2.Close();
                    }

                    string cmdText3 = " -o addsolution -filename " + WebPartName;
                    Process proc3 = new Process();
                    proc3.StartInfo.Arguments = cmdText3;
                    proc3.StartInfo.FileName = stsadm;
                    proc3.StartInfo.CreateNoWindow = true;
                    proc3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc3.Start();
                    if (proc3 != null)
                    {
                        proc3.WaitForExit(exitTime);
                        proc3.Close();
                    }

                    mLog.WriteLog("Success to AveMining InstallWebpart", EventLogEntryType.Information);
                }
                else
                {
                    UpgradeWebpart(mPath + "\\bin\\SP2007UserClustering\\Config\\", WebPartName);
                    mLog.WriteLog("Success to AveMining updateWebpart", EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("Failed to UpgradeWebPartAveMining:" + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Skipped with a warning when no SharePoint is found. ImportancyLevel.aspx is replaced in
        /// the version 12 LAYOUTS folder only when it already exists there. A copy error logs and
        /// returns before the assembly step.
        /// </summary>
        private static void UpdateImportenceFeature()
        {
            if (SPSType == Constant.StringNoSp)
            {
                string warningStr = string.Format("An error occurred while upgrading ImportancyLevel.aspx, can not find any SharePoint.");
                mLog.WriteLog(warningStr, EventLogEntryType.Warning);
                return;
            }

            bool flag = false;
            try
            {
                string commonprogramfiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string backPath = commonprogramfiles + "\\Microsoft Shared\\web server extensions\\12\\TEMPLATE\\LAYOUTS\\ImportancyLevel.aspx";
                if (File.Exists(backPath))
                {
                    File.Delete(backPath);
                    File.Copy(mPath + "\\\\bin\\SP2007Feature\\layout\\ImportancyLevel.aspx", backPath);
                    // flag records the replacement, so the GAC assemblies are swapped (uninstall
                    // first, then install) only after the page was copied.
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("Update File: ImportancyLevel.aspx. Error: " + ex.StackTrace);
                return;
            }

            try
            {
                if (flag)
                {
                    UninstallImportenceAss();
                    InstallImportenceAss();
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("Load Assembly Error: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes from the GAC whichever of the two assembly files exist in the feature folder. A
        /// missing file is skipped.
        /// </summary>
        private static void UninstallImportenceAss()
        {
            try
            {
                if (File.Exists(mPath + "\\bin\\SP2007Feature\\DefineImportancy_Deploy.dll"))
                {
                    string path2 = mPath + "\\bin\\SP2007Feature\\DefineImportancy_Deploy.dll";
                    AveGACUtil gacUtil = new AveGACUtil();
                    gacUtil.RemoveAssembly(path2);
                }
                if( File.Exists( mPath + "\\bin\\SP2007Feature\\RalmeNo_DefineImportancyArchiver.DefineImportancy_Deploy.dll" ) )
                {
                    string path2 = mPath + "\\bin\\SP2007Feature\\RalmeNo_DefineImportancyArchiver.DefineImportancy_Deploy.dll";
                    AveGACUtil gacUtil = new AveGACUtil();
                    gacUtil.RemoveAssembly( path2 );
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("UninstallImportenceAssembly  Error: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Installs only the longer-named assembly, so DefineImportancy_Deploy.dll, removed above,
        /// is not put back.
        /// </summary>
        private static void InstallImportenceAss()
        {
            try
            {
                string path2 = mPath + "\\bin\\SP2007Feature\\RalmeNo_DefineImportancyArchiver.DefineImportancy_Deploy.dll";
                AveGACUtil gacUtil = new AveGACUtil();
                gacUtil.InstallAssembly(path2);
            }
            catch (Exception ex)
            {
                mLog.WriteLog("InstallImportenceAssembly Error: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs the version change tool when it is present and logs success only for exit code 0. A
        /// timeout makes ExitCode throw, and the catch logs that error.
        /// </summary>
        private static void ProcessVersionTransition()
        {
            try
            {
                if (File.Exists(mPath + "\\bin\\DocAveCliChangeVersion.exe"))
                {
                    Process proc = System.Diagnostics.Process.Start(mPath + "\\bin\\DocAveCliChangeVersion.exe");
                    proc.WaitForExit(exitTime);
                    int exitCode = proc.ExitCode;

                    if (exitCode.Equals(0)) 
                    {
                        mLog.WriteLog("INFO : (ProcessVersionTransition) Update successfully.");
                    }
                    else
                    {
                        mLog.WriteLog("ERROR : (ProcessVersionTransition) ExitCode = " + exitCode);
                    }
                    proc.Close();
                }
                else
                {
                    mLog.WriteLog("INFO : (ProcessVersionTransition) Cannot find DocAveCliChangeVersion.exe.");
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("ERROR : (ProcessVersionTransition) " + ex.ToString());
            }
        }

        /// <summary>
        /// Acts only after UpdateSourceFile has moved ArchiveBrowserSetUp.CAB. It installs the CAB
        /// with stsadm addwppack -globalinstall -force from the SP2007Arch Config folder, which
        /// also becomes the process's current directory.
        /// </summary>
        private static void ProcessWebPart()
        {
            try
            {
                if (mIsArchiveCAB)
                {
                    Directory.SetCurrentDirectory(mPath + "\\bin\\SP2007Arch\\Config\\");
                    string commonprogramfiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                    string stsadm = string.Format(@"{0}\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE", commonprogramfiles);
                    string stsadmCmd = " -o addwppack -globalinstall -force -f ArchiveBrowserSetUp.CAB";
                    Process proc = Process.Start(stsadm, stsadmCmd);
                    proc.WaitForExit(exitTime);
                    proc.Close();
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("ERROR : (Install WebPart ArchiveBrowserSetUp.CAB) " + ex.ToString());
            }
        }

        static void ReInstallFeature()
        {
            try
            {
                if (SPSType == Constant.StringNoSp)
                {
                    string warningStr = string.Format("An error occurred while upgrading DocAve Connector, can not find any SharePoint.");
                    mLog.WriteLog(warningStr, EventLogEntryType.Warning);
                    return;
                }
                if (File.Exists(mPath + "\\bin\\Connector\\update.cmd"))
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = mPath + "\\bin\\Connector\\update.cmd";
                    proc.StartInfo.WorkingDirectory = mPath + "\\bin\\Connector\\";
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardError = true;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.Start();
                    proc.WaitForExit(exitTime);
                    proc.Dispose();
                    mLog.WriteLog("INFO : (ReInstallFeature) Ran update.cmd successfully.");
                }
                else
                {
                    mLog.WriteLog("INFO : (ReInstallFeature) Cannot find the update.cmd.");
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("ERROR : (ReInstallFeature) " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Carries three settings from the old connector snapshot file into the new one. Nothing
        /// happens if the old file is missing, an error is logged if any of the three values is
        /// null, and the new file is edited only when it exists.
        /// </summary>
        static void UpgradeConnectorSnapshotCfg()
        {
            try
            {
                if (File.Exists(mPath + Constant.StringOldConnectorSnapshotCfgPath))
                {
                    string exePath = string.Empty;
                    string interval = string.Empty;
                    string netShareFlag = string.Empty;

                    XmlDocument oldConnectorSnapShotDoc = new XmlDocument();
                    oldConnectorSnapShotDoc.Load(mPath + Constant.StringOldConnectorSnapshotCfgPath);
                    exePath = CommonClass.GetXmlValue(oldConnectorSnapShotDoc.SelectSingleNode( "/getsnapshot"), "exepath");
                    interval = CommonClass.GetXmlValue(oldConnectorSnapShotDoc.SelectSingleNode("/getsnapshot"), "interval");
                    netShareFlag = CommonClass.GetXmlValue(oldConnectorSnapShotDoc.SelectSingleNode("/getsnapshot"), "NetShareCofictFlag");
                    if (exePath != null && interval != null && netShareFlag != null)
                    {
                        if (File.Exists(mPath + Constant.StringConnectorSnapshotCfgPath))
                        {
                            // The same XmlDocument is reloaded with the new file. The old values
                            // survive the reload only because they were copied into the local
                            // strings first.
                            oldConnectorSnapShotDoc.Load(mPath + Constant.StringConnectorSnapshotCfgPath);
                            CommonClass.SetXmlValue(oldConnectorSnapShotDoc.SelectSingleNode("/getsnapshot"), "exepath", exePath);
                            CommonClass.SetXmlValue(oldConnectorSnapShotDoc.SelectSingleNode("/getsnapshot"), "interval", interval);
                            // The value read from NetShareCofictFlag is written under
                            // NetShareConflictFlag.
                            CommonClass.SetXmlValue(oldConnectorSnapShotDoc.SelectSingleNode("/getsnapshot"), "NetShareConflictFlag", netShareFlag);
                            oldConnectorSnapShotDoc.Save(mPath + Constant.StringConnectorSnapshotCfgPath);
                        }
                    }
                    else
                    {
                        mLog.WriteLog("ERROR : (UpgradeConnectorSnapshotCfg) Get the property error.", EventLogEntryType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.WriteLog("ERROR : (UpgradeConnectorSnapshotCfg) " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Runs the replicator tool with "-o dbupgrade &lt;old&gt; &lt;new&gt;", for example "-o
        /// dbupgrade 5.0.2 6.1". The result is judged by the last line of standard output alone:
        /// "Successful" and "NotSupportAgentReplicator" (in any case) log information, and anything
        /// else, including no output at all, logs an error containing that line.
        /// </summary>
        private static void UpgradeReplicatorDB()
        {
            if (SPSType == Constant.StringNoSp)
            {
                string warningStr = string.Format("An error occurred while upgrading DocAve Replicator database, can not find any SharePoint.");
                mLog.WriteLog(warningStr, EventLogEntryType.Warning);
                return;
            }

            string tempFilePath = mPath + "\\bin\\DocAveReplicatorPrimary.exe";
            if (!File.Exists(tempFilePath))
            {
                string warningStr = string.Format("An error occurred while upgrading DocAve Replicator database, can not find file {0}.", tempFilePath);
                mLog.WriteLog(warningStr, EventLogEntryType.Warning);
                return;
            }

            try
            {
                Process tempProcess = new Process();
                tempProcess.StartInfo.FileName = tempFilePath;
                tempProcess.StartInfo.UseShellExecute = false;
                tempProcess.StartInfo.RedirectStandardOutput = true;
                tempProcess.StartInfo.CreateNoWindow = true;
                tempProcess.StartInfo.Arguments = string.Format("-o dbupgrade {0} {1}", mOldVersion, mNewVersion);
                tempProcess.Start();
                tempProcess.WaitForExit(exitTime);

                string tempResult = string.Empty;
                // Each line overwrites the previous one, so only the final line of output is kept.
                while (!tempProcess.StandardOutput.EndOfStream)
                {
                    tempResult = tempProcess.StandardOutput.ReadLine();
                }

                if (tempResult.Equals("Successful", StringComparison.OrdinalIgnoreCase))
                {
                    mLog.WriteLog("Upgrade DocAve Replicator database successfully.", EventLogEntryType.Information);
                }
                else if (tempResult.Equals("NotSupportAgentReplicator", StringComparison.OrdinalIgnoreCase))
                {
                    mLog.WriteLog("This does not support DocAve Replicator.", EventLogEntryType.Information);
                }
                else
                {
                    string tempError = string.Format("An error occurred while upgrading DocAve Replicator database.\r\nError: {0}", tempResult);
                    mLog.WriteLog(tempError, EventLogEntryType.Error);
                }
            }
            catch (Exception ex)
            {
                string tempError = string.Format("An error occurred while upgrading DocAve Replicator database.\r\nError: {0}", ex.Message);
                mLog.WriteLog(tempError, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Adds missing defaults to data\\SP2007\\FarmEnv.cfg. Each piece is added only when
        /// absent, so when the root is FarmLevel a second run leaves an already upgraded file
        /// unchanged. Errors are logged as warnings, and in that case the file is not saved.
        /// </summary>
        public static void AddAttributeToFarmEnv()
        {
            string tempPath = mPath + @"\data\SP2007\FarmEnv.cfg";
            try
            {
                XmlDocument tempDoc = new XmlDocument();
                tempDoc.Load(tempPath);
                XmlElement documentElement = tempDoc.DocumentElement;
                if (!documentElement.HasAttribute("changePermissionRestore"))
                {
                    documentElement.SetAttribute("changePermissionRestore", "false");
                }
                if (!documentElement.HasAttribute("AutomateFullFarmRestore"))
                {
                    documentElement.SetAttribute("AutomateFullFarmRestore", "true");
                }
                // The select path assumes a FarmLevel root. The new GACFilterConfig element goes
                // under DocumentElement with its comments, followed by two Exclude rules for
                // Microsoft* and System*.
                if (tempDoc.SelectSingleNode("/FarmLevel/GACFilterConfig") == null)
                {
                    XmlNode xn = tempDoc.CreateNode(XmlNodeType.Element, "GACFilterConfig", null);
                    tempDoc.DocumentElement.AppendChild(xn);
                    AddComment(xn, tempDoc, "Copyright (c) 2010 by RalmeNo, Inc.");
                    AddComment(xn, tempDoc, "This is a sample Global Assembly file used by Ralmeno filter for GAC.");
                    AddComment(xn, tempDoc, "This file contains the mappings of Company name or Gac Assembly name to choices.");
                    AddComment(xn, tempDoc, "Additionally, Items are not case-sensitive.");
                    AddComment(xn, tempDoc, "Usage: CompanyName||AssemblyName CompanyName|AssemblyName Include||Exclude");
                    AddComment(xn, tempDoc, "Example:\tMicrosoft\tCompanyName\tExclude");
                    AddComment(xn, tempDoc, "Example:\tMicrosoft.Jscript\tAssemblyName\tExclude");
                    AddComment(xn, tempDoc, "Example:\ts*\tCompanyName|AssemblyName\tInclude");
                    AddChildNode(xn, tempDoc, "config", "name", "Microsoft*", "detail", "CompanyName|AssemblyName", "levels", "Exclude");
                    AddChildNode(xn, tempDoc, "config", "name", "System*", "detail", "CompanyName|AssemblyName", "levels", "Exclude");
                }
                if (tempDoc.SelectSingleNode("/FarmLevel/SpaceUnCheckAgentsConfig") == null)
                {
                    // This element and the example comment after it are appended to
                    // tempDoc.FirstChild. That node is the root element only when the file has no
                    // XML declaration or leading comment.
                    AddChildNode(tempDoc.FirstChild, tempDoc, "SpaceUnCheckAgentsConfig");
                    string tempComment =
                        "\r\n      Example:\r\n          <SpaceUnCheckAgentsConfig>\r\n              <config agentName=\"AgentHost01\"></config>\r\n          </SpaceUnCheckAgentsConfig>\r\n\r\n          Note:\tAgentHost01 is the host name in Docave agent monitor.\r\n  ";
                    AddComment(tempDoc.FirstChild, tempDoc, tempComment);
                }
                tempDoc.Save(tempPath);
            }
            catch (Exception ex)
            {
                mLog.WriteLog("Error when set FarmEnv Attribute ::->>" + ex.ToString(), EventLogEntryType.Warning);
            }
        }

        /// <summary>
        /// Sets siteBinFlag to "0" and archServThreadCount to "5" only when they are missing,
        /// keeping any values already configured.
        /// </summary>
        public static void AddAttributeToEnvCfg()
        {
            string tempPath = mPath + @"\data\SP2007\Env.cfg";
            try
            {
                XmlDocument tempDoc = new XmlDocument();
                tempDoc.Load(tempPath);
                XmlElement documentElement = tempDoc.DocumentElement;
                if (!documentElement.HasAttribute("siteBinFlag"))
                {
                    documentElement.SetAttribute("siteBinFlag", "0");
                }
                if (!documentElement.HasAttribute("archServThreadCount"))
                {
                    documentElement.SetAttribute("archServThreadCount", "5");
                }
                tempDoc.Save(tempPath);
            }
            catch (Exception ex)
            {
                mLog.WriteLog("Error when set Env Attribute ::->>" + ex.ToString(), EventLogEntryType.Warning);
            }
        }

        /// <summary>
        /// Appends the comment as the last child of xn, so comments and elements keep the order in
        /// which they are added.
        /// </summary>
        private static void AddComment(XmlNode xn, XmlDocument xd, string comment)
        {
            XmlComment tempComment = xd.CreateComment(comment);

            xn.AppendChild(tempComment);
        }

        /// <summary>
        /// name_values are read as attribute name/value pairs: AddChildNode(n, d, "config", "name",
        /// "System*", "levels", "Exclude") appends a config element with name="System*" and
        /// levels="Exclude". With no pairs, an empty element is appended. An odd number of strings
        /// makes the last lookup read past the array and throw.
        /// </summary>
        private static XmlElement AddChildNode(XmlNode xn, XmlDocument xd, string nodename, params string[] name_values)
        {
            XmlElement configNode = xd.CreateElement(nodename);
            for (int i = 0; i < name_values.Length; i += 2)
            {
                configNode.SetAttribute(name_values[i], name_values[i + 1]);
            }
            xn.AppendChild(configNode);

            return configNode;
        }

        /// <summary>
        /// Move curversion\\PortalListingListSchema.xml to 102 data folder only in 102 patch and the web aplication has archived.
        /// </summary>
        private static void UpdateConfigFile()
        {
            // Replaces data\\Migrator\\PortalListingListSchema.xml with the copy in
            // data\\curversion only when both files exist and the installed copy has no Type
            // attribute, has Type "100" in any case, or cannot be parsed. An installed copy with
            // Type "102" is kept, and if the Migrator copy is missing nothing is moved.
            const string fileName = "PortalListingListSchema.xml";
            if (File.Exists(mPath + @"\data\curversion\" + fileName))
            {
                string tempTargetPath = @"\data\Migrator\PortalListingListSchema.xml";
                bool moveFile = false;
                if (File.Exists(mPath + tempTargetPath))
                {
                    try
                    {
                        XmlDocument schemaDoc = new XmlDocument();
                        schemaDoc.Load(mPath + tempTargetPath);
                        XmlElement listConfig = schemaDoc.DocumentElement;
                        if (listConfig.HasAttribute("Type"))
                        {
                            string type = listConfig.GetAttribute("Type");
                            if (type.Equals("100", StringComparison.OrdinalIgnoreCase))
                            {
                                moveFile = true;
                            }
                        }
                        else
                        {
                            moveFile = true;
                        }
                    }
                    catch
                    {
                        moveFile = true;
                    }
                    if (moveFile)
                    {
                        // MoveFile receives the bare file name and the Migrator path relative to
                        // mPath.
                        CommonClass.MoveFile(fileName, tempTargetPath, mPath);
                    }
                }
            }
        }
    }
}
