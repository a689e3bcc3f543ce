/*
 * Applies a staged patch to an installed agent. It stops the agent's service, swaps each file
 * listed in a manifest for its staged copy while backing up the old one, rewrites the version
 * file, deletes files listed for removal, runs a version-transition tool and then restarts the
 * service. Main picks one of two modes from the arguments. A single argument carries the install
 * root, a serial number and an optional IIS-reset flag, and results go out as TCP reports. The
 * two-argument "installpatch" form looks the root up in the registry and reports on the console.
 * Every helper reads the shared static fields, so Main must set mPath first, and an exception
 * during the file swap leads to a rollback from data\hisversion.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net.Sockets;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;
using Ralmeno.Common;

namespace Ralmeno.PelriTix
{
    /// <summary>
    /// Every member is static; the fields act as the shared state of one run, filled in by Main
    /// before the helpers read them.
    /// </summary>
    class Patch
    {
        /// <summary>
        /// Binds the Win32 call that disables registry reflection for an open key;
        /// GetLocal_LocalMachineRegValue passes it the raw handle it pulls out of a RegistryKey.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegDisableReflectionKey(IntPtr hBase);

        /// <summary>
        /// Install root with no trailing backslash. Every data, bin and temp path is built by
        /// appending a suffix such as \data\version.txt, and DeleteOldFiles takes its parent folder
        /// from it.
        /// </summary>
        static string mPath = String.Empty;
        /// <summary>
        /// In argument mode this becomes the third line of data\version.txt (see GetProductType)
        /// and can be null. In command mode it is the raw second argument.
        /// </summary>
        static string mProductType = String.Empty;
        /// <summary>
        /// First line of the staged version file. UpdateVersion(false) writes it back as line one
        /// of data\version.txt.
        /// </summary>
        static string mNewVersion = String.Empty;
        /// <summary>
        /// First line of data\version.txt before patching; UpdateVersion(true) restores it on
        /// rollback.
        /// </summary>
        static string mOldVersion = String.Empty;
        /// <summary>
        /// Interim report text, rebuilt after every fifth file in UpdateSourceFile.
        /// </summary>
        static string InProgressReport = String.Empty;
        /// <summary>
        /// Percentage placed in the interim reports; only UpdateSourceFile sets it.
        /// </summary>
        static int progress = 0;
        /// <summary>
        /// Echoed into every report so the receiver can match the report to its request.
        /// </summary>
        static string serialNo = String.Empty;
        static string successReport = String.Empty;
        static string failReport = String.Empty;
        static string host = String.Empty;
        /// <summary>
        /// Single event log shared by every method; most failures are written here rather than
        /// rethrown.
        /// </summary>
        static AveEventLog mLog = new AveEventLog("RalmeNo");

        /// <summary>
        /// Set only by the "installpatch" form and chooses which branch of Main runs.
        /// </summary>
        static bool cmdPattern = false;

        [STAThread]
        static void Main(string[] args)
        {
            String arg = String.Empty;
            // The two-argument form requires "installpatch" as the first argument, compared
            // case-insensitively; anything else prints an error and exits.
            if (args.Length == 2)
            {
                if (args[0].ToLower() == "installpatch")
                {
                    cmdPattern = true;
                    mProductType = args[1];
                    // GetClientPath fills mPath from the registry. An unknown product type, or the
                    // one type with no case, leaves it empty, and the check below then stops the
                    // run.
                    GetClientPath(args[1]);
                    mLog.WriteLog("parameters: " + args[0] + "    " + args[1]);
                    if (mPath == String.Empty)
                    {
                        Console.WriteLine("Error:  Can not get client install path");
                        return;
                    }
                }
                else
                {
                    Console.WriteLine("Wrong parameters");
                    return;
                }
            }
            else if (args.Length == 1)
            {
                arg = args[0];
            }
            else if (args.Length > 2 || args.Length < 1)
            {
                return;
            }

            if (!cmdPattern)
            {
                string isResetIIS = "0";
                // The argument must contain at least one '?'. For "C:\App?42" both indexes are 6,
                // giving mPath "C:\App" and serial "42". For "C:\App?42?1", pos1 is 6 and pos2 is
                // 9, giving serial Substring(7, 2) = "42" and isResetIIS "1".
                int pos1 = arg.IndexOf("?");
                int pos2 = arg.LastIndexOf("?");
                if (pos1 == pos2)
                {
                    mPath = arg.Substring(0, pos1);
                    serialNo = arg.Substring(pos1 + 1);
                }
                else
                {
                    mPath = arg.Substring(0, pos1);
                    serialNo = arg.Substring(pos1 + 1, pos2 - pos1 - 1);
                    isResetIIS = arg.Substring(pos2 + 1);
                }

                //get current version
                using (StreamReader sr = new StreamReader(mPath + "\\data\\version.txt", Encoding.UTF8))
                {
                    // Only the first line is the version; GetProductType and UpdateVersion use the
                    // lines after it.
                    mOldVersion = sr.ReadLine();
                }

                using (StreamReader sr = new StreamReader(mPath + "\\data\\curversion\\version.txt", Encoding.UTF8))
                {
                    // data\curversion is the staging folder. It holds the new version file, the
                    // manifest and every replacement file.
                    mNewVersion = sr.ReadLine();
                }

                //update agentName and AgentAddress
                XmlDocument doc = new XmlDocument();
                doc.Load(mPath + "\\data\\VCEnv.cfg");

                XmlElement configElement = doc.DocumentElement;
                string oldAgentName = string.Empty;
                // Migrates an older config: if it has host and hostFullName but neither agentName
                // nor agentAddress, their values are copied to the new attribute names.
                if (configElement.HasAttribute("host") && configElement.HasAttribute("hostFullName") &&
                    !configElement.HasAttribute("agentName") && !configElement.HasAttribute("agentAddress"))
                {
                    // oldAgentName stays empty unless the migration runs, and the reports below
                    // send it as their host.
                    oldAgentName = configElement.Attributes["host"].Value;
                    string oldAgentAddress = configElement.GetAttribute("hostFullName");
                    configElement.SetAttribute("agentName", oldAgentName);
                    configElement.SetAttribute("agentAddress", oldAgentAddress);
                }
                // The file is saved whether or not it changed. SendQueryMessage later reads the
                // agentName attribute, which exists only after this migration or in an already
                // migrated config.
                doc.Save(mPath + "\\data\\VCEnv.cfg");

                // The success report is built before any file changes, with progress fixed at 100
                // and the versions read above.
                successReport = "<Request type=\"161\"><PatchAgentResponse serialNo=\"" + serialNo + "\" message=\"Patch installed successfully.\" oldVersion=\"" + mOldVersion + "\" host=\"" + oldAgentName + "\" progress=\"" + Convert.ToString(100) + "\" newVersion=\"" + mNewVersion + "\" /></Request> ";

                // UpdateSourceFile compares this value before deciding whether to kill the two
                // helper processes.
                mProductType = GetProductType();

                mLog.WriteLog("INFO : (Main) NewVersion: " + mNewVersion + "\tOldVersion: " + mOldVersion + "\tPath: " + mPath + "\tSerialNo: " + serialNo + "\tResetIIS: " + isResetIIS + "\tProductType: " + mProductType);

                // Of the calls in this block, only UpdateSourceFile lets exceptions out. ClearIIS,
                // the IIS reset, ProcessVersionTransition, the cleanup blocks and SendMessage
                // catch their own, so Rollback runs only for failures during the file swap.
                try
                {
                    UpdateSourceFile();
                    // ClearIIS runs after the swap, so the CheckArchiveAndAudit.exe it starts is
                    // the copy now in bin. It takes the old version because its check depends on
                    // the version being patched from.
                    ClearIIS(mOldVersion);
                    try
                    {
                        if (isResetIIS == "1")
                        {
                            mLog.WriteLog("INFO : (Main) IIS Resetting .");
                            // iisreset is started without waiting for it to finish. The fixed
                            // 6-second sleep is the only gap before the version-transition tool
                            // runs.
                            Process.Start("iisreset.exe");
                            Thread.Sleep(6000);
                        }
                    }
                    catch (Exception x)
                    {
                        mLog.WriteLog("INFO: (Main) IIS--Message  " + x.ToString());
                    }

                    ProcessVersionTransition();

                    //  Delete start.txt.
                    try
                    {
                        if (Directory.Exists(mPath + "\\data\\SP2003\\Item"))
                        {
                            // Each subfolder of Item has its own try, so one undeletable start.txt
                            // does not stop the rest.
                            DirectoryInfo fatherDirectory = new DirectoryInfo(mPath + "\\data\\SP2003\\Item");
                            DirectoryInfo[] item2003Directory = fatherDirectory.GetDirectories();
                            foreach (DirectoryInfo item in item2003Directory)
                            {
                                try
                                {
                                    FileInfo[] itemFileInfo = item.GetFiles("start.txt");
                                    if (itemFileInfo.Length > 0)
                                    {
                                        itemFileInfo[0].Delete();
                                    }
                                }
                                catch (Exception e)
                                {
                                    mLog.WriteLog("Error : (Main) Delete Temp Files(start.txt)." + e.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        mLog.WriteLog("Error : (Main) Get Directorys Error." + x.ToString());
                    }
                    try
                    {
                        // Delete SP2003Browser.tmp temp file.
                        string path = mPath + "\\temp\\SP2003Browser.tmp";
                        if (System.IO.File.Exists(path))
                        {
                            System.IO.File.Delete(path);
                        }
                    }
                    catch (Exception e)
                    {
                        mLog.WriteLog("Error : (Main) Delete Temp Files(SP2003Browser.tmp)." + e.ToString());
                    }
                    // The reply is awaited. SendMessage makes up to ten attempts a minute apart
                    // and gives up silently after that.
                    SendMessage(successReport, true);
                    mLog.WriteLog("------------RalmeNo Patch Success------------");
                }
                catch (Exception x)
                {
                    // Only the exception message is escaped for XML. Unlike the success report,
                    // this one carries no progress attribute.
                    failReport = "<Request type=\"161\"><PatchAgentResponse serialNo=\"" + serialNo + "\" message=\"" + SecurityElement.Escape(x.Message) + "\" oldVersion=\"" + mOldVersion + "\" host=\"" + oldAgentName + "\" newVersion=\"" + mNewVersion + "\" /></Request> ";

                    mLog.WriteLog("ERROR : (Main)" + x.Message);
                    // Rollback runs before the report is sent, so the service has already been
                    // restarted when the failure goes out.
                    Rollback();
                    SendMessage(failReport, true);
                }
                finally
                {
                    mLog.WriteLog("------------RalmeNo Patch Finished------------");
                }
            }
            else
            {
                // Command mode always resets IIS.
                string isResetIIS = "1";

                //get current version
                using (StreamReader sr = new StreamReader(mPath + "\\data\\version.txt", Encoding.UTF8))
                {
                    mOldVersion = sr.ReadLine();
                }

                // Read relative to the working directory, as is the xml.xml manifest used by
                // UpdateSourceFileCMD. The run must therefore start from the folder holding them.
                using (StreamReader sr = new StreamReader("Version.txt", Encoding.UTF8))
                {
                    mNewVersion = sr.ReadLine();
                }
                mLog.WriteLog("INFO : (Main) NewVersion: " + mNewVersion + "\tOldVersion: " + mOldVersion);

                try
                {
                    // This mode skips ClearIIS, the interim and final network reports, and the
                    // temp-file cleanup; results go to the console only.
                    UpdateSourceFileCMD();
                    try
                    {
                        if (isResetIIS == "1")
                        {
                            mLog.WriteLog("INFO : (Main) IIS Resetting .");
                            Process.Start("iisreset.exe");
                            Thread.Sleep(6000);
                        }
                    }
                    catch (Exception x)
                    {
                        mLog.WriteLog("INFO: (Main) IIS--Message  " + x.ToString());
                    }

                    ProcessVersionTransition();

                    Console.WriteLine("update client successfully.");

                    mLog.WriteLog("------------RalmeNo Patch Success------------");
                }
                catch (Exception x)
                {
                    mLog.WriteLog("ERROR : (Main)" + x.Message);
                    RollbackCMD();
                    // The console gets the stack trace, while the log above gets the message.
                    Console.WriteLine("Error: " + x.StackTrace);
                }
                finally
                {
                    mLog.WriteLog("------------RalmeNo Patch Finished------------");
                }
            }
        }

        /// <summary>
        /// Opens the key under HKEY_LOCAL_MACHINE and returns the named value as a string. If the
        /// key is missing or the value is absent, it returns an empty string.
        /// </summary>
        private static string GetLocal_LocalMachineRegValue(string subKey, string valueName)
        {
            RegistryKey LocaMachineRk = Registry.LocalMachine.OpenSubKey(subKey);
            if (LocaMachineRk == null)
                return string.Empty;

            Type KeyType = typeof(RegistryKey);
            // Reads RegistryKey's private "hkey" field by reflection. Depending on the runtime it
            // holds either a bare IntPtr or a handle object, and the else branch gets the pointer
            // through that object's DangerousGetHandle.
            System.Reflection.FieldInfo Key = KeyType.GetField("hkey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            IntPtr RefValue = IntPtr.Zero;
            object KeyValue = Key.GetValue(LocaMachineRk);
            if (KeyValue is IntPtr)
            {
                RefValue = (IntPtr)Key.GetValue(LocaMachineRk);
            }
            else
            {
                KeyType = KeyValue.GetType();
                System.Reflection.MethodInfo SafeRegistryHandleValue = KeyType.GetMethod("DangerousGetHandle");
                RefValue = (IntPtr)SafeRegistryHandleValue.Invoke(KeyValue, null);
            }
            // Reflection is disabled on the opened key before the value is read; the call's return
            // value is not checked.
            RegDisableReflectionKey(RefValue);

            object valueObj = LocaMachineRk.GetValue(valueName);
            if (valueObj != null)
                return valueObj.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Sets mPath only for the two product types that have registry cases. Any other type
        /// leaves mPath as it was, which is empty at this point in Main.
        /// </summary>
        private static void GetClientPath(string productType)
        {
            switch (productType.ToLower())
            {
                case "docave5":
                    mPath = GetLocal_LocalMachineRegValue("SOFTWARE\\ralmeno\\DocAve5", "path");
                    break;
                case "ibm":
                    mPath = GetLocal_LocalMachineRegValue("SOFTWARE\\ralmeno\\IBM_DocAve5", "path");
                    break;
                case "docavece":
                    break;
            }
        }

        /// <summary>
        /// Command-mode version of UpdateSourceFile. The manifest comes from the working directory,
        /// the product type is compared in lower case, no progress is reported and the staging
        /// folder is left in place.
        /// </summary>
        private static void UpdateSourceFileCMD()
        {
            StopService();

            // Kill ArchivedProcess and AuditProcess
            if (mProductType == null || mProductType.ToLower() == "docavece")
            {
                KillProcess("DocAveSP2003ArchServ", null);//ArchivedProcess
                KillProcess("DocAveSP2003TBBrowser", null);//AuditProcess
            }
            // Gives the stopped service and the killed processes a fixed 3 seconds before the
            // files they may hold are moved.
            Thread.Sleep(3000);

            // Empties the backup folder first so that it holds only this run's backups, which is
            // all Rollback restores.
            ClearHisversionFolder();

            XmlDocument curXmlDoc = new XmlDocument();
            curXmlDoc.Load("xml.xml");
            // Each child element of the document's first node names a file. filename is its name
            // in curversion and hisversion, and filepath is its location under mPath with a
            // leading backslash, such as \bin\A.dll.
            foreach (XmlElement item in curXmlDoc.FirstChild)
            {
                string filename = item.GetAttribute("filename");
                string filepath = item.GetAttribute("filepath");

                // An existing target is moved into hisversion as the backup. Backups are keyed by
                // file name alone, so if a backup with that name already exists the target is
                // simply deleted and the earlier backup is the one kept.
                if (File.Exists(mPath + filepath))
                {
                    if (System.IO.File.Exists(mPath + "\\data\\hisversion\\" + filename))
                    {
                        File.Delete(mPath + filepath);
                    }
                    else
                    {
                        File.Move(mPath + filepath, mPath + "\\data\\hisversion\\" + filename);
                    }
                }
                else
                {
                    // For a file that is new to the install, the parent folder is created. A
                    // filepath of \bin\sub\A.dll creates mPath + \bin\sub.
                    int lastIndex = filepath.LastIndexOf("\\");
                    if (lastIndex >= 0 && !Directory.Exists(mPath + filepath.Substring(0, lastIndex)))
                    {
                        Directory.CreateDirectory(mPath + filepath.Substring(0, lastIndex));
                    }
                }
                // The target is gone by now, so the move succeeds unless the staged file is
                // missing. In that case the exception leaves the method and the caller rolls back.
                File.Move(mPath + "\\data\\curversion\\" + filename, mPath + filepath);

                // copy DocAve.SP2010.PackageCommon.AgentInstall.dll to GAC
                if (filename == "DocAve.SP2010.PackageCommon.AgentInstall.dll")
                {
                    mLog.WriteLog("Start add file(" + filename + ") to GAC.");
                    try
                    {
                        global::Ralmeno.Service.AveGAC1Util gacUtil = new global::Ralmeno.Service.AveGAC1Util();
                        gacUtil.InstallAssembly(mPath + filepath);
                    }
                    catch (Exception e)
                    {
                        mLog.WriteLog("WARNING : (AddFileToGAC) Add file: " + filename + " to GAC faild.\r\n" + e.ToString(), EventLogEntryType.Warning);
                    }
                }
            }
            mLog.WriteLog("INFO : (UpdateSourceFile) Replaced files in the bin.");

            // Runs after the swap, so the removal list is applied to the freshly patched tree.
            DeleteOldFiles();
            mLog.WriteLog("INFO : ( DeleteOldFiles) Delete old files.");

            UpdateVersion(false);
            // The manifest is moved beside the backups so that Rollback can still find it if a
            // later step fails. The final ClearHisversionFolder removes it on success.
            File.Move("xml.xml", mPath + "\\data\\hisversion\\xml.xml");

            // Delete temp file.
            File.Delete(mPath + "\\data\\patch.zip");

            mLog.WriteLog("INFO : (UpdateSourceFile) Updated version and cleared patch temp files.");

            // The service is restarted before the backups are cleared. Once this method returns,
            // hisversion is empty and a rollback could not restore anything.
            StartService();

            ClearHisversionFolder();
        }

        /// <summary>
        /// Replaces the installed files with those staged in data\curversion, following the
        /// manifest there, and sends an interim progress report after every fifth file. If it
        /// returns without an exception the patch is in place, and the staging folder and the
        /// backups are removed.
        /// </summary>
        private static void UpdateSourceFile()
        {
            StopService();

            // Kill ArchivedProcess and AuditProcess
            if (mProductType == null || mProductType == "DocAveCE")
            {
                KillProcess("DocAveSP2003ArchServ", null);//ArchivedProcess
                KillProcess("DocAveSP2003TBBrowser", null);//AuditProcess
            }
            Thread.Sleep(3000);

            ClearHisversionFolder();

            XmlDocument curXmlDoc = new XmlDocument();
            curXmlDoc.Load(mPath + "\\data\\curversion\\xml.xml");
            int finishedCount = 0;
            // Counts every child node of the manifest's first node and is used only as the
            // denominator for progress.
            int totalCount = curXmlDoc.FirstChild.ChildNodes.Count;
            foreach (XmlElement item in curXmlDoc.FirstChild)
            {
                string filename = item.GetAttribute("filename");
                string filepath = item.GetAttribute("filepath");

                if (File.Exists(mPath + filepath))
                {
                    if (System.IO.File.Exists(mPath + "\\data\\hisversion\\" + filename))
                    {
                        File.Delete(mPath + filepath);
                    }
                    else
                    {
                        File.Move(mPath + filepath, mPath + "\\data\\hisversion\\" + filename);
                    }
                }
                else
                {
                    int lastIndex = filepath.LastIndexOf("\\");
                    if (lastIndex >= 0 && !Directory.Exists(mPath + filepath.Substring(0, lastIndex)))
                    {
                        Directory.CreateDirectory(mPath + filepath.Substring(0, lastIndex));
                    }
                }
                File.Move(mPath + "\\data\\curversion\\" + filename, mPath + filepath);

                // copy DocAve.SP2010.PackageCommon.AgentInstall.dll to GAC
                if (filename == "DocAve.SP2010.PackageCommon.AgentInstall.dll")
                {
                    mLog.WriteLog("Start add file(" + filename + ") to GAC.");
                    try
                    {
                        global::Ralmeno.Service.AveGAC1Util gacUtil = new global::Ralmeno.Service.AveGAC1Util();
                        gacUtil.InstallAssembly(mPath + filepath);
                    }
                    catch (Exception e)
                    {
                        mLog.WriteLog("WARNING : (AddFileToGAC) Add file: " + filename + " to GAC faild.\r\n" + e.ToString(), EventLogEntryType.Warning);
                    }
                }
                // With 10 entries, reports go out at 5 (50) and 10 (80, because the last file is
                // capped so the final report can carry 100). With 12 entries they go out at 5 (41)
                // and 10 (83), and none is sent for entries 11 and 12.
                if (++finishedCount % 5 == 0)
                {
                    if (finishedCount == totalCount)
                    {
                        progress = 80;
                    }
                    else
                    {
                        progress = finishedCount * 100 / totalCount;
                    }
                    InProgressReport = "<Request type=\"167\"><PatchAgentResponse serialNo=\"" + serialNo + "\" progress=\"" + progress + "\" /></Request> ";
                    // Interim reports do not wait for a reply.
                    SendMessage(InProgressReport, false);
                }
            }
            mLog.WriteLog("INFO : (UpdateSourceFile) Replaced files in the bin.");

            DeleteOldFiles();
            mLog.WriteLog("INFO : ( DeleteOldFiles) Delete old files.");

            UpdateVersion(false);
            File.Move(mPath + "\\data\\curversion\\xml.xml", mPath + "\\data\\hisversion\\xml.xml");

            // Delete temp file.
            File.Delete(mPath + "\\data\\patch.zip");
            // The staging folder is removed recursively; the final report still uses the versions
            // held in memory.
            Directory.Delete(mPath + "\\data\\curversion", true);

            mLog.WriteLog("INFO : (UpdateSourceFile) Updated version and cleared patch temp files.");

            StartService();

            ClearHisversionFolder();
        }

        /// <summary>
        /// Rewrites data\version.txt with either the old or the new version as line one. Lines two
        /// and three are kept and anything after them is dropped.
        /// </summary>
        private static void UpdateVersion(bool isRollback)
        {
            string version = string.Empty;
            string temp = string.Empty;
            if (isRollback)
            {
                version = mOldVersion;
                using (StreamReader sr = new StreamReader(mPath + "\\data\\version.txt", Encoding.UTF8))
                {
                    sr.ReadLine();
                    temp = sr.ReadLine();
                    if (temp != null)
                        version = version + "\r\n" + temp;
                    temp = sr.ReadLine();
                    if (temp != null)
                        version = version + "\r\n" + temp;
                }
                using (StreamWriter sw = new StreamWriter(mPath + "\\data\\version.txt"))
                {
                    sw.WriteLine(version);
                }
                mLog.WriteLog("INFO : (UpdateVersion)Update version successfully.");
            }
            else
            {
                version = mNewVersion;
                using (StreamReader sr = new StreamReader(mPath + "\\data\\version.txt", Encoding.UTF8))
                {
                    sr.ReadLine();
                    temp = sr.ReadLine();
                    if (temp != null)
                        version = version + "\r\n" + temp;
                    temp = sr.ReadLine();
                    if (temp != null)
                        version = version + "\r\n" + temp;
                }
                using (StreamWriter sw = new StreamWriter(mPath + "\\data\\version.txt"))
                {
                    sw.WriteLine(version);
                }
                mLog.WriteLog("INFO : (UpdateVersion)Update version successfully.");
            }
        }

        /// <summary>
        /// Deletes the files directly inside hisversion and logs each failure separately;
        /// subfolders are left alone. If the folder is missing it is created, so the later backup
        /// moves have a target.
        /// </summary>
        private static void ClearHisversionFolder()
        {
            if (Directory.Exists(mPath + "\\data\\hisversion"))
            {
                String[] existFiles = Directory.GetFiles(mPath + "\\data\\hisversion");
                foreach (String item in existFiles)
                {
                    try
                    {
                        File.Delete(item);
                    }
                    catch (Exception x)
                    {
                        mLog.WriteLog("ERROR : (ClearHisversionFolder) " + x.Message);
                    }
                }
            }
            else
            {
                Directory.CreateDirectory(mPath + "\\data\\hisversion");
            }
        }

        /// <summary>
        /// IIS_Audit and ARCH
        /// </summary>
        private static void ClearIIS(string oldVersion)
        {
            try
            {
                if (oldVersion.StartsWith("4.0."))
                {
                    int pos = oldVersion.LastIndexOf(".");
                    if (pos >= 0)
                    {
                        // A version with no part after the middle one makes the length negative.
                        // The exception that follows is caught below and only logged.
                        int oldVersionSP = Int32.Parse(oldVersion.Substring(4, pos - 4));
                        if (oldVersionSP < 15 || (oldVersionSP == 15 && Int32.Parse(oldVersion.Substring(pos + 1)) < 3))
                        {
                            // The license is one character from the central reply, or "0" after
                            // ten failed attempts. It is passed to the tool as its only argument.
                            string license = SendQueryMessage(true);
                            mLog.WriteLog("INFO : (ClearIIS) Clearing IIS . License = " + license);
                            
                            Process p = new Process();
                            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(mPath + "\\bin\\CheckArchiveAndAudit.exe", license);
                            p.StartInfo = start;
                            p.Start();
                            // Waits for the tool to exit and then a further 3 seconds before the
                            // caller continues.
                            p.WaitForExit();
                            Thread.Sleep(3000);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                mLog.WriteLog("ERROR : (ClearIIS) " + x.Message);
            }
        }

        /// <summary>
        /// Asks the central host for the license setting over a raw TCP socket and retries up to
        /// ten times with a 60-second pause between attempts. The worst case is about ten minutes
        /// before it returns "0".
        /// </summary>
        private static string SendQueryMessage(bool getResponse)
        {
            int pos;
            int num = 10;
            string license = "";
            while (num > 0)
            {
                num--;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(mPath + "\\data\\VCEnv.cfg");

                    // Config layout: the root element holds the agent's port and agentName, and
                    // its first child holds the central host and port that the socket connects to.
                    XmlElement metalcoreElement = (XmlElement)doc.FirstChild;
                    int agentPort = Int32.Parse(metalcoreElement.Attributes["port"].Value);
                    string agentHost = metalcoreElement.Attributes["agentName"].Value;
                    XmlElement networkRepeaterElement = (XmlElement)metalcoreElement.FirstChild;
                    int centralPort = Int32.Parse(networkRepeaterElement.Attributes["port"].Value);
                    string centralHost = networkRepeaterElement.Attributes["host"].Value;

                    string sentMsg = "<Request type=\"74\"><ClientQueryLicenseMessage agentHost=\"" + agentHost + "\"  agentPort=\"" + agentPort + "\" /></Request> ";

                    TcpClient client = new TcpClient(centralHost, centralPort);
                    NetworkStream nwStream = client.GetStream();
                    byte[] bytesToSend = ASCIIEncoding.UTF8.GetBytes(sentMsg);

                    nwStream.Write(bytesToSend, 0, bytesToSend.Length);
                    nwStream.WriteByte(0);  //send 1 byte to mean message send end
                    if (getResponse)
                    {
                        // The reply is read into the send buffer with a single Read, so at most as
                        // many bytes as the request arrive.
                        int bytesRead = nwStream.Read(bytesToSend, 0, bytesToSend.Length);
                        string dataReceived = System.Text.Encoding.UTF8.GetString(bytesToSend, 0, bytesRead);
                        // An empty reply closes the socket and waits a minute; the attempt counts
                        // against the ten.
                        if (bytesRead == 0)
                        {
                            nwStream.Close();
                            client.Close();
                            Thread.Sleep(60000);
                            continue;
                        }
                        pos = dataReceived.IndexOf("message=");
                        if (pos >= 0)
                        {
                            // Skips the 9 characters of `message="` and keeps the one character
                            // after them, so `message="1"` gives "1". A reply without the
                            // attribute returns an empty string.
                            license = dataReceived.Substring(pos + 9, 1);
                        }
                    }
                    nwStream.Close();
                    client.Close();

                    return license;
                }
                catch
                {
                    // Any failure, from reading the config to connecting, is retried after a
                    // minute without being logged.
                    Thread.Sleep(60000);
                    continue;
                }
            }
            return "0";
        }

        /// <summary>
        /// Sends one message to the central host from the config, using up to ten attempts a minute
        /// apart. It returns on the first success and returns silently once every attempt has
        /// failed.
        /// </summary>
        private static void SendMessage(string sentMsg, bool getResponse)
        {
            int num = 10;
            while (num > 0)
            {
                num--;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(mPath + "\\data\\VCEnv.cfg");

                    XmlElement metalcoreElement = (XmlElement)doc.FirstChild;
                    XmlElement networkRepeaterElement = (XmlElement)metalcoreElement.FirstChild;
                    int port = Int32.Parse(networkRepeaterElement.Attributes["port"].Value);
                    string ip = networkRepeaterElement.Attributes["host"].Value;

                    AveNetwork network = AveNetwork.Connect(ip, port);
                    network.SendMessage(sentMsg);

                    if (getResponse)
                    {
                        // With getResponse set, a reply is received before the socket is closed.
                        String strReceived = network.ReceiveMessage();
                        byte[] bytesReceived = new byte[strReceived.Length];
                        System.Text.Encoding.UTF8.GetBytes(strReceived, 0, strReceived.Length, bytesReceived, 0);
                    }
                    network.CloseInternalSocket();
                    break;
                }
                catch (Exception x)
                {
                    mLog.WriteLog("ERROR : (ClearIIS) " + x.Message);
                    Thread.Sleep(60000);
                    continue;
                }
            }
        }

        /// <summary>
        /// Restores the backed-up files for command mode. The manifest is taken from hisversion if
        /// it was already moved there, otherwise from the working directory.
        /// </summary>
        private static void RollbackCMD()
        {
            try
            {
                XmlDocument curXmlDoc = new XmlDocument();
                if (File.Exists(mPath + "\\data\\hisversion\\xml.xml"))
                {
                    curXmlDoc.Load(mPath + "\\data\\hisversion\\xml.xml");
                }
                else if (File.Exists("xml.xml"))
                {
                    curXmlDoc.Load("xml.xml");
                }

                // If neither manifest exists, the empty document has no first child and the loop
                // throws. The outer catch logs it, and the service is still restarted in finally.
                foreach (XmlElement item in curXmlDoc.FirstChild)
                {
                    string filename = item.GetAttribute("filename");
                    string filepath = item.GetAttribute("filepath");

                    // Only entries with a backup are restored. Files the patch added, which had no
                    // earlier copy, stay in place.
                    if (File.Exists(mPath + "\\data\\hisversion\\" + filename))
                    {
                        try
                        {
                            // Each entry has its own try, so one locked file does not stop the
                            // restore of the others.
                            File.Delete(mPath + filepath);
                            File.Move(mPath + "\\data\\hisversion\\" + filename, mPath + filepath);
                        }
                        catch (Exception x)
                        {
                            mLog.WriteLog("ERROR : (Rollback) " + x.Message);
                        }
                    }
                }

                // Puts the old version back as line one of data\version.txt.
                UpdateVersion(true);

                if (File.Exists(mPath + "\\data\\patch.zip"))
                {
                    File.Delete(mPath + "\\data\\patch.zip");
                }
            }
            catch (Exception x)
            {
                mLog.WriteLog("ERROR : (Rollback) " + x.Message);
            }
            finally
            {
                // The service restart is attempted even after a failed restore, and any error from
                // it is swallowed.
                try
                {
                    StartService();
                }
                catch { }
            }
        }

        /// <summary>
        /// Same restore as RollbackCMD, but the fallback manifest is in data\curversion and the
        /// staging folder is deleted at the end.
        /// </summary>
        private static void Rollback()
        {
            try
            {
                XmlDocument curXmlDoc = new XmlDocument();
                if (File.Exists(mPath + "\\data\\hisversion\\xml.xml"))
                {
                    curXmlDoc.Load(mPath + "\\data\\hisversion\\xml.xml");
                }
                else if (File.Exists(mPath + "\\data\\curversion\\xml.xml"))
                {
                    curXmlDoc.Load(mPath + "\\data\\curversion\\xml.xml");
                }

                foreach (XmlElement item in curXmlDoc.FirstChild)
                {
                    string filename = item.GetAttribute("filename");
                    string filepath = item.GetAttribute("filepath");

                    if (File.Exists(mPath + "\\data\\hisversion\\" + filename))
                    {
                        try
                        {
                            File.Delete(mPath + filepath);
                            File.Move(mPath + "\\data\\hisversion\\" + filename, mPath + filepath);
                        }
                        catch (Exception x)
                        {
                            mLog.WriteLog("ERROR : (Rollback) " + x.Message);
                        }
                    }
                }

                UpdateVersion(true);

                if (File.Exists(mPath + "\\data\\patch.zip"))
                {
                    File.Delete(mPath + "\\data\\patch.zip");
                }

                if (Directory.Exists(mPath + "\\data\\curversion"))
                {
                    Directory.Delete(mPath + "\\data\\curversion", true);
                }
            }
            catch (Exception x)
            {
                mLog.WriteLog("ERROR : (Rollback) " + x.Message);
            }
            finally
            {
                try
                {
                    StartService();
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs a command through cmd /c with no window and returns its standard output. ReadToEnd
        /// returns only once cmd closes that output; standard error is redirected but never read.
        /// </summary>
        private static string RunCmd(string command)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.Arguments = "/c " + command;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();

            return p.StandardOutput.ReadToEnd();
        }

        private static void StopService()
        {
            string strServiceName = "DocAve Communication Service";
            // Swaps the default name for a build-specific one when a compilation symbol is
            // defined; see ReplaceServiceName.
            ReplaceServiceName(ref strServiceName);

            mLog.WriteLog("INFO : Start StopService: " + strServiceName);

            // A failed stop is not raised. The net output is only logged, and the patch goes on.
            string ret = RunCmd("net stop \"" + strServiceName + "\"");
            mLog.WriteLog("INFO : StopService  " + ret);
        }

        private static void StartService()
        {
            string strServiceName = "DocAve Communication Service";
            ReplaceServiceName(ref strServiceName);

            mLog.WriteLog("INFO : Start StartService: " + strServiceName);

            string ret = RunCmd("net start \"" + strServiceName + "\"");
            mLog.WriteLog("INFO : StartService  " + ret);
            // Gives the service 3 seconds after the start command before the caller moves on.
            Thread.Sleep(3000);
        }

        /// <summary>
        /// Kills the first process whose name matches case-insensitively. If pid is given, the
        /// process ID must also match as text.
        /// </summary>
        private static void KillProcess(string name, string pid)
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                // A process that ended after the list was taken has no name left to read: it is skipped.
                string processName;
                try { processName = process.ProcessName; } catch (InvalidOperationException) { continue; }
                if (String.Compare(processName, name, true) == 0)
                {
                    if (pid != null)
                    {
                        if (String.Compare(process.Id.ToString(), pid, true) != 0)
                        {
                            continue;
                        }
                    }
                    process.Kill();
                    mLog.WriteLog("INFO : (KillProcess) Killed process " + name + ", Pid = " + pid);
                    // Stops after one kill, so other processes with the same name are left
                    // running.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the third line of data\version.txt. If the file is missing, has fewer than three
        /// lines or cannot be read, it returns null.
        /// </summary>
        private static string GetProductType()
        {
            try
            {
                string versionFileName = mPath + "\\data\\version.txt";
                string ret = null;
                if (File.Exists(versionFileName))
                {
                    StreamReader reader = null;
                    try
                    {
                        reader = new StreamReader(versionFileName, System.Text.Encoding.UTF8);
                        reader.ReadLine();
                        reader.ReadLine();
                        ret = reader.ReadLine();
                    }
                    catch (Exception x)
                    {
                        mLog.WriteLog("ERROR : (GetProductType) " + x.Message);
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                        }
                    }
                }
                mLog.WriteLog("INFO : (GetProductType) ProductType = " + ret);
                return ret;
            }
            catch (Exception x)
            {
                mLog.WriteLog("ERROR : (GetProductType) " + x.Message);
                return null;
            }
        }

        /// <summary>
        /// Deletes old files and folders listed in data\DeleteOldFilesConfiguration.xml. Every path
        /// in that file is appended to the folder above mPath. No error leaves this method.
        /// </summary>
        private static void DeleteOldFiles()
        {
            try
            {
                // For mPath "C:\App\Agent" the parent folder is "C:\App", so configured paths must
                // start with a backslash.
                string parentFolder = mPath.Substring(0, mPath.LastIndexOf('\\'));
                string config = mPath + "\\data\\DeleteOldFilesConfiguration.xml";
                XmlDocument configDoc = new XmlDocument();
                if (File.Exists(config))
                {
                    try
                    {
                        configDoc.Load(config);

                        // A missing section returns null, and the loop over it then throws. For
                        // Folders this is caught by the inner try; for the other two sections it
                        // ends the whole pass.
                        XmlNode folders = configDoc.SelectSingleNode("/Configuration/Folders");
                        XmlNode fileFolders = configDoc.SelectSingleNode("/Configuration/FileFolder");
                        XmlNode singleFiles = configDoc.SelectSingleNode("/Configuration/SingleFiles");
                        //folders
                        try
                        {
                            foreach (XmlNode folder in folders.ChildNodes)
                            {
                                // Both attributes must exist on every child. A missing one throws
                                // instead of being skipped.
                                if (!String.IsNullOrEmpty(folder.Attributes["folder"].Value) && !String.IsNullOrEmpty(folder.Attributes["type"].Value))
                                {
                                    string type = folder.Attributes["type"].Value;
                                    if (type == "folder")
                                    {
                                        string delFolder = parentFolder + folder.Attributes["folder"].Value;
                                        DeleteOldFolder(delFolder);
                                    }
                                    else if (type == "regex")
                                    {
                                        // The value is split at its last backslash. The part
                                        // before it names the folder to scan under the parent
                                        // folder, and the remainder, with that backslash still in
                                        // front, is the pattern tested against each subfolder
                                        // name.
                                        string delFolder = folder.Attributes["folder"].Value;
                                        string parentPath = string.Empty;
                                        parentPath = delFolder.Substring(0, delFolder.LastIndexOf("\\"));
                                        string regex = delFolder.Replace(parentPath, string.Empty).Trim();
                                        Regex reg = new Regex(regex);
                                        string[] subFolders = Directory.GetDirectories(parentFolder + parentPath);
                                        if (subFolders != null && subFolders.Length > 0)
                                        {
                                            foreach (string subFolder in subFolders)
                                            {
                                                // Takes the subfolder's own name after the last
                                                // backslash; the regex is matched against that name,
                                                // not the full path.
                                                string subFolderName = subFolder.Substring(subFolder.LastIndexOf("\\") + 1, subFolder.Length - subFolder.LastIndexOf("\\") - 1);
                                                if (reg.IsMatch(subFolderName))
                                                {
                                                    DeleteOldFolder(subFolder);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            mLog.WriteLog("ERROR : (DeleteOldFolders) " + e.Message);
                        }

                        //file patterns
                        foreach (XmlNode fileFolder in fileFolders.ChildNodes)
                        {
                            if (!String.IsNullOrEmpty(fileFolder.Attributes["folder"].Value) && !String.IsNullOrEmpty(fileFolder.Attributes["type"].Value))
                            {
                                string delFolder = parentFolder + fileFolder.Attributes["folder"].Value;
                                string type = fileFolder.Attributes["type"].Value;
                                DeleteOldFilesByFolder(delFolder, type);
                            }
                        }

                        //files
                        foreach (XmlNode singleFile in singleFiles.ChildNodes)
                        {
                            if (!String.IsNullOrEmpty(singleFile.Attributes["name"].Value))
                            {
                                string delFile = parentFolder + singleFile.Attributes["name"].Value;
                                DeleteOldFilesByFile(delFile);
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        mLog.WriteLog("ERROR : (DeleteOldFiles) " + x.Message);
                    }
                }
                else
                {
                    mLog.WriteLog("ERROR : (DeleteOldFiles) Cannot find DeleteOldFilesConfiguration.xml.");
                }
            }
            catch (Exception x)
            {
                mLog.WriteLog("ERROR : (DeleteOldFiles) " + x.Message);
            }
        }

        /// <summary>
        /// Deletes every file under the folder, at any depth, that matches the search pattern. A
        /// failure on one file is logged and the rest continue, but a missing folder throws to the
        /// caller.
        /// </summary>
        private static void DeleteOldFilesByFolder(string folder, string type)
        {
            string[] files = Directory.GetFiles(folder.Trim(), type, SearchOption.AllDirectories);
            if (files != null && files.Length > 0)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        if (File.Exists(files[i]))
                        {
                            File.Delete(files[i]);
                        }
                    }
                    catch (Exception x)
                    {
                        mLog.WriteLog("ERROR : (DeleteOldFiles) " + x.Message);
                    }
                }
            }
        }

        private static void DeleteOldFilesByFile(string file)
        {
            try
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch (Exception x)
            {
                mLog.WriteLog("ERROR : (DeleteOldFiles) " + x.Message);
            }
        }

        /// <summary>
        /// Removes a folder tree. It first deletes all files at every depth, then recurses into
        /// each subfolder, then deletes the folder itself. Any failure is logged and the folder is
        /// left in place.
        /// </summary>
        private static void DeleteOldFolder(string Folder)
        {
            try
            {
                if (Directory.Exists(Folder))
                {
                    DeleteOldFilesByFolder(Folder, "*.*");//Empty folders
                    string[] subFolders = Directory.GetDirectories(Folder);
                    foreach (string subFolder in subFolders)
                    {
                        DeleteOldFolder(subFolder);
                    }
                    // A non-recursive delete, so it fails if anything survived the steps above.
                    Directory.Delete(Folder);
                }
            }
            catch (Exception x)
            {
                mLog.WriteLog("ERROR : (DeleteOldFolder) " + x.Message);
            }
        }

        /// <summary>
        /// Calls to this method are compiled only when the compilation symbol named in the
        /// attribute is defined; otherwise the default name stays.
        /// </summary>
        [System.Diagnostics.Conditional("IBM")]
        private static void ReplaceServiceNameForIBM(ref string name)
        {
            name = "TSMSP Communication";
        }

        [System.Diagnostics.Conditional("DOCAVECE")]
        private static void ReplaceServiceNameForDocaveCE(ref string name)
        {
            name = "RalmeNo - DocAve CE Client Service";
        }

        /// <summary>
        /// With neither symbol defined, the name is unchanged. If both are defined, the second call
        /// runs last and its name wins.
        /// </summary>
        private static void ReplaceServiceName(ref string name)
        {
            ReplaceServiceNameForIBM(ref name);
            ReplaceServiceNameForDocaveCE(ref name);
        }

        /// <summary>
        /// Runs the version-transition tool from bin and waits for it to exit. Exit code 0 is
        /// logged as success; any other code, or a failure to start the tool, is only logged, so
        /// this step never triggers a rollback.
        /// </summary>
        private static void ProcessVersionTransition()
        {
            try
            {
                Process p = Process.Start(mPath + "\\bin\\CliChangeVersion.exe");
                p.WaitForExit();
                int pCode = p.ExitCode;
                if (pCode.Equals(0))
                {
                    mLog.WriteLog("INFO : (ProcessVersionTransition) Update successfully.");
                }
                else
                {
                    mLog.WriteLog("ERROR : (ProcessVersionTransition) ExitCode = " + pCode);
                }
                p.Close();
            }
            catch (Exception x)
            {
                mLog.WriteLog("ERROR : (ProcessVersionTransition) " + x.Message);
            }
        }
    }
}
