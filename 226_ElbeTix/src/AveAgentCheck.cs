/*
 * Detects installed software and local conditions through static checks of the registry (native
 * and Wow6432Node views of HKLM, plus HKCR Installer\Products), file versions, files under the
 * GetParameter.getpath() folder and the host's DNS addresses. The class holds no fields, so each
 * call is independent. JudgeMossOrWss hands its per-product probes to keyNameExists, and
 * GetMossOrWss folds that result into three values. Most methods catch every exception and return
 * a fixed fallback such as false, -1 or null, usually after logging to Form1.myLog, so a failure
 * reads the same as absence. CheckSharepointVersion also shows a modal ErrorForm when its check
 * fails.
 */
using System;
using System.IO;
using System.Net;
    namespace ElbeTix
    {
using System.Security.Principal;
using System.DirectoryServices;
using DocAveAgentInfo;
        /********************************************************************************************* 
        * the class is includes some methods to judge the product is installed or not.
        * JudgeMossOrWss  Check whether Moss is installed.
        * JudgeHasProduct Check whether the current product name was installed.
        * HasHASQLAgent   Check whether HA SQL Agent was installed.
        * HasErom         Check whether Erom was installed.
        * HasNotes        Check whether Note was installed.
        * CheckJSharp		  Check whether JSharp was installed.
        * *******************************************************************************************/

        public class AveAgentCheck
        {

            /// <summary>
            /// Judge whether the product was install on the machine.
            /// </summary>
            /// <returns></returns>
            public static bool JudgeHasProduct(string ProductSeriName,string ProductName, EvtaBex mylog)
            {
                // Stays false unless the key and its value are both found, including when an
                // exception is caught.
                bool result = false;
                try
                {
                    // The key is HKLM\Software\<ProductSeriName>\<ProductName>, opened read-only;
                    // series "A" and product "B" give Software\A\B.
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                    // Presence also needs a "path" value, not just the key.
                    Microsoft.Win32.RegistryKey JobManagerKey = localMachine.OpenSubKey("Software\\" + ProductSeriName + "\\" + ProductName, false);
                    if (JobManagerKey != null && JobManagerKey.GetValue("path") != null)
                    {
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, such as denied registry access, is logged and the method
                    // reports the product as absent.
                    Form1.myLog.Error("JudgeHasProduct() error: " + ex.ToString());
                }
                return result;
            }

            /// <summary>
            /// Judge whether the HA SQL Agent was installed.
            /// </summary>
            /// <returns></returns>
            public static bool HasHASQLAgent()
            {
                try
                {
                    // Presence is judged only by how many instances the collection holds after
                    // Initialize; zero gives false.
                    SQLServerInstanceCollection sqlCol = new SQLServerInstanceCollection();
                    sqlCol.Initialize();
                    if (sqlCol.instances.Count <= 0) 
                    {
                        return false;
                    }
                    return true;
                }
                catch (Exception e)
                {
                    // A failure in construction or Initialize is logged and treated as no agent.
                    Form1.myLog.Error("HasHASQLAgent() error: " + e.ToString());
                    return false;
                }
            }

            /// <summary>
            /// Judge whether Notes was installed.
            /// </summary>
            public static bool HasNotes()
            {
                try
                {
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                    // Only the existence of the key counts; no value under it is read.
                    Microsoft.Win32.RegistryKey JobManagerKey = localMachine.OpenSubKey("SOFTWARE\\Lotus\\Notes");
                    if (JobManagerKey != null)
                    {
                        return true;
                    }
                    Microsoft.Win32.RegistryKey localMachinenow = Microsoft.Win32.Registry.LocalMachine;
                    // This is the 32-bit registry view on 64-bit Windows, checked only when the
                    // native key is missing.
                    Microsoft.Win32.RegistryKey JobManagerKeynow = localMachinenow.OpenSubKey("SOFTWARE\\Wow6432Node\\Lotus\\Notes");
                    if (JobManagerKeynow != null)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("HasNotes() error: " + ex.ToString());
                    return false;
                }
            }

            /// <summary>
            /// Judge whether documentum was installed.
            /// </summary>
            public static bool HasEMCDocumentum()
            {
                try
                {
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                    // Either Uninstall root may be missing and come back null; the private
                    // overload skips a null key.
                    Microsoft.Win32.RegistryKey JobManagerKey = localMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
                    Microsoft.Win32.RegistryKey JobManagerKeynow = localMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall");
                    if (HasEMCDocumentum(JobManagerKey) || HasEMCDocumentum(JobManagerKeynow))
                    {
                        return true;
                    }

                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("HasEMCDocumentum() error:" + ex.ToString());
                }
                return false;
            }

            /// <summary>
            /// Scans every product entry under one Uninstall root for an exact DisplayName,
            /// ignoring case. It has no catch of its own, so a read failure reaches the public
            /// overload and gives false.
            /// </summary>
            private static bool HasEMCDocumentum(Microsoft.Win32.RegistryKey uninstall)
            {
                if (uninstall != null)
                {
                    foreach (string subKeyName in uninstall.GetSubKeyNames())
                    {
                        Microsoft.Win32.RegistryKey localMachine = uninstall.OpenSubKey(subKeyName);
                        string displayName = (string)localMachine.GetValue("DisplayName");
                        // Entries with no DisplayName are skipped. A value that is not a string
                        // makes the cast throw.
                        if (!string.IsNullOrEmpty(displayName) && displayName.Equals("Documentum DFC Runtime Environment", StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Check whether Erom was installed.
            /// </summary>
            public static bool HasErom()
            {
                try
                {

                    // Windows Installer product registrations live under HKCR\Installer\Products.
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.ClassesRoot;
                    Microsoft.Win32.RegistryKey JobManagerKey = localMachine.OpenSubKey("Installer\\Products");
                    // If the Products key is missing, this line throws, and the catch returns
                    // false.
                    foreach (string subKeyName in JobManagerKey.GetSubKeyNames())
                    {
                        Microsoft.Win32.RegistryKey subKey = JobManagerKey.OpenSubKey(subKeyName);
                        string productName = (string)subKey.GetValue("ProductName");
                        // The match is exact and case-sensitive; a trailing suffix or a different
                        // case is not found.
                        if (productName == "eRoom Server")
                        {
                            return true;
                        }
                        // The Uninstall scan sits inside the outer loop, so it repeats for each
                        // product that did not match. It runs only if Products has at least one
                        // subkey.
                        Microsoft.Win32.RegistryKey installlocalMachine = Microsoft.Win32.Registry.LocalMachine;
                        Microsoft.Win32.RegistryKey installManagerKey = installlocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
                        foreach (string installSubKeyName in installManagerKey.GetSubKeyNames())
                        {
                            Microsoft.Win32.RegistryKey installSubKey = installManagerKey.OpenSubKey(installSubKeyName);
                            string installProductName = (string)installSubKey.GetValue("DisplayName");
                            if (installProductName == "eRoom Server")
                            {
                                return true;
                            }
                        }
                    }
                    // Reached only after every product and every Uninstall entry failed to match.
                    return false;
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("HasErom() error:" + ex.ToString());
                    return false;
                }
            }

            /// <summary>
            /// Classifies the installed SharePoint edition: 0 for Server 2010 or Office SharePoint
            /// Server 2007, 1 for Foundation 2010 or Windows SharePoint Services 3.0, 3 for Portal
            /// Server 2003, 4 for Windows SharePoint Services 2.0, 2 when none matches, and -1 on
            /// an exception.
            /// </summary>
            public static int JudgeMossOrWss()
            {
                // The value -1 is returned only through the catch, because every branch of the try
                // returns.
                int result = -1;
                try
                {
                    string wss2KeyValue = "Microsoft Windows SharePoint Services 3.0";
                    string sp0Wss3KeyPath = "{90120000-1014-0000-0000-0000000FF1CE}";
                    string spNWss3KeyPath = "{90120000-1014-0000-1000-0000000FF1CE}";
                    string mossKeyValue = "Microsoft Office SharePoint Server 2007";
                    string sp0KeyPath = "{90120000-110D-0000-0000-0000000FF1CE}";
                    string spNKeyPath = "{90120000-110D-0000-1000-0000000FF1CE}";
                    string mossPsKeyValue = "Microsoft Office SharePoint Portal Server 2003";
                    string mossPs1KeyPath = "{610F491D-BE5F-4ED1-A0F7-759D40C7622E}";
                    string wss1KeyValue = "Microsoft Windows SharePoint Services 2.0";
                    string wss1KeyPath = "{91140409-7000-11D3-8CFE-0150048383C9}";

                    string mossSp2010KeyValue = "Microsoft SharePoint Server 2010";
                    string sp0MossSp2010KeyPath = "{20140000-110D-0000-1000-0000000FF1CE}";
                    string spNMossSp2010KeyPath = "{90140000-110D-0000-1000-0000000FF1CE}";

                    string wssSp2010KeyValue = "Microsoft SharePoint Foundation 2010";
                    string spNKeyPathSp2010 = "{90140000-1110-0000-1000-0000000FF1CE}";

                        // The 2010 products are tested first, so a machine with both 2007 and 2010
                        // entries is classified by its 2010 product.
                        if (keyNameExists(sp0MossSp2010KeyPath, mossSp2010KeyValue) || keyNameExists(spNMossSp2010KeyPath, mossSp2010KeyValue))
                        {
                            return 0;
                        }
                        else if (keyNameExists(spNKeyPathSp2010, wssSp2010KeyValue))
                        {
                            return 1;
                        }

                        // Each probe pairs an Uninstall subkey name with the expected start of its
                        // DisplayName, so a renamed or reused key does not give a false match.
                        if (keyNameExists(sp0KeyPath, mossKeyValue) || keyNameExists(spNKeyPath, mossKeyValue))
                        {
                            return 0;
                        }
                        else if (keyNameExists(sp0Wss3KeyPath, wss2KeyValue) || keyNameExists(spNWss3KeyPath, wss2KeyValue))
                        {
                            return 1;
                        }
                        else if (keyNameExists(mossPs1KeyPath, mossPsKeyValue))
                        {
                            return 3;
                        }
                        else if (keyNameExists(wss1KeyPath, wss1KeyValue))
                        {
                            return 4;
                        }
                        else
                        {
                            // No known entry matched; 2 is the same value GetMossOrWss uses as its
                            // fallback.
                            return 2;
                        }
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("JudgeMossOrWss() error:" + ex.ToString());
                }
                return result;
            }

            /// <summary>
            /// Narrows JudgeMossOrWss to 0, 1 or 2. For example, Portal Server 2003 gives 3, which
            /// becomes 2, and an exception inside the probe gives -1, which also becomes 2.
            /// </summary>
            public static int GetMossOrWss()
            {
                try
                {
                    int result = JudgeMossOrWss();
                    if (result == -1 || result == 3 || result == 4)
                    {
                        result = 2;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("GetMossOrWss() error:" + ex.ToString());
                    return 2;
                }
            }

            /// <summary>
            /// Judge whether the machine has installed the product of the registry path and the display name.
            /// </summary>
            /// <param name="winKeyPath">registry path</param>
            /// <param name="displayName">display name</param>
            public static bool keyNameExists(string winKeyPath, string displayName)
            {
                // Looks up HKLM\...\Uninstall\<winKeyPath> and compares its DisplayName by prefix,
                // ignoring case. For example, "Microsoft SharePoint Server 2010 Enterprise"
                // matches "Microsoft SharePoint Server 2010".
                try
                {
                    string x6UninstallKeyPath_Pre = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
                    string fullKeyPath = x6UninstallKeyPath_Pre + winKeyPath;
                    Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(fullKeyPath, false);
                    try
                    {
                        if (rk != null)
                        {
                            // A key that has no DisplayName throws a NullReferenceException here,
                            // which the outer catch logs as false.
                            if (rk.GetValue("DisplayName").ToString().StartsWith(displayName, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // The Wow6432Node view is tried only when the native key is missing. A
                            // native key with a non-matching name returns false without checking
                            // it.
                            string x8UninstallKeyPath_Pre = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";
                            string x8FullKeyPath = x8UninstallKeyPath_Pre + winKeyPath;
                            rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(x8FullKeyPath, false);
                            if (rk != null)
                            {
                                if (rk.GetValue("DisplayName").ToString().StartsWith(displayName, StringComparison.OrdinalIgnoreCase))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Closes whichever key was opened last; in the fallback branch the native
                        // key was null, so nothing else stays open.
                        if (rk != null)
                            rk.Close();
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("keyNameExists() error:" + ex.ToString());
                    return false;
                }
            }

            /// <summary>
            /// Check whether JSharp was installed.
            /// </summary>
            public static bool CheckJSharp(EvtaBex mylog)
            {
                // Runs in two stages: first fixed Installer product keys with exact,
                // case-sensitive names, then a scan of all products by case-insensitive prefix,
                // which accepts both the plain and the "- SE" package.
                try
                {
                    // the KEY GUID for x86 version
                    string x86KeyPath = "Installer\\Products\\34053A86A55C7324889C73EEC136DE17";
                    // the KEY GUID for x64 version
                    string x64KeyPath = "Installer\\Products\\B2D3AAFD7807E46428B337A8322CC972";
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.ClassesRoot;
                    Microsoft.Win32.RegistryKey JobManagerKey = localMachine.OpenSubKey(x86KeyPath);
                    // The x64 key is probed only when the x86 key is absent. An x86 key whose name
                    // does not match falls through to the full scan.
                    if (JobManagerKey != null)
                    {
                        // Convert.ToString turns a missing ProductName into an empty string, so
                        // this comparison does not throw.
                        string keyValue = Convert.ToString(JobManagerKey.GetValue("ProductName"));
                        if (keyValue.Equals("Microsoft Visual J# 2.0 Redistributable Package"))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        JobManagerKey = localMachine.OpenSubKey(x64KeyPath);
                        if (JobManagerKey != null)
                        {
                            string keyValue = Convert.ToString(JobManagerKey.GetValue("ProductName"));
                            if (keyValue.Equals("Microsoft Visual J# 2.0 Redistributable Package - SE"))
                            {
                                return true;
                            }
                        }
                    }
                    Microsoft.Win32.RegistryKey localMachines = Microsoft.Win32.Registry.ClassesRoot;
                    Microsoft.Win32.RegistryKey JobManagerKeys = localMachines.OpenSubKey("Installer\\Products");
                    string[] JobManagerKeyNames = JobManagerKeys.GetSubKeyNames();
                    Microsoft.Win32.RegistryKey JobManagerKeyss = null;
                    foreach (string JobManagerKeyName in JobManagerKeyNames)
                    {
                        JobManagerKeyss = JobManagerKeys.OpenSubKey(JobManagerKeyName);
                        // A product key with no ProductName makes ToString throw. That ends the
                        // scan, and the catch returns false.
                        if (JobManagerKeyss.GetValue("ProductName").ToString().StartsWith("Microsoft Visual J# 2.0 Redistributable Package", StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("CheckJSharp() error:" + ex.ToString());
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Check IP address of the current machine.
            /// </summary>
            public static bool checkIP(string ipnumber)
            {
                try
                {
                    IPAddress[] arIPAddress = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
                    foreach (IPAddress ip in arIPAddress)
                    {
                        if (ip.ToString() == ipnumber)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("checkIP() error:" + ex.ToString());
                    // A DNS failure reports the address as not local.
                    return true;
                }
            }

            /// <summary>
            /// Check the version of Sharepoint.
            /// </summary>
            public static bool CheckSharepointVersion()
            {
                try
                {
                   
                    // When Form1.FlagSP10 is set, the file and build checks are skipped entirely.
                    if (Form1.FlagSP10)
                    {
                        return true;
                    }
                    int patchNum = 0;
                    string comFilesFolderPath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                    // Checks the version-12 SharePoint assembly under the CommonProgramFiles
                    // folder of the running process.
                    string SearchFilesFolderPath = comFilesFolderPath + "\\Microsoft Shared\\Web Server Extensions\\12\\ISAPI\\Microsoft.SharePoint.dll";
                    if (System.IO.File.Exists(SearchFilesFolderPath))
                    {
                        System.Diagnostics.FileVersionInfo FileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(SearchFilesFolderPath);
                        // ProductBuildPart is the third version field; a product version of
                        // 12.0.6023.5000 gives 6023.
                        patchNum = FileVersion.ProductBuildPart;

                    }
                    else
                    {
                        // A missing assembly shows the same resource message L0109 as a build that
                        // is too low, and blocks until the dialog closes.
                        ErrorForm wb = new ErrorForm();
                        wb.ErrorForm_LB_ErrorMessage.Text = Form1.rm.GetString("L0109", Form1.culture);
                        wb.ShowDialog();
                        return false;
                    }
                    // Builds below 6023 fail, for example 12.0.4518 gives 4518.
                    if (patchNum < 6023)
                    {
                        ErrorForm wb = new ErrorForm();
                        wb.ErrorForm_LB_ErrorMessage.Text = Form1.rm.GetString("L0109", Form1.culture);
                        wb.ShowDialog();
                        return false;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("CheckSharepointVersion() error:" + ex.ToString());
                    return false;
                }

            }

            /// <summary>
            /// Check the remote blob service is registered.
            /// </summary>
            public static bool CheckRBSRegist(EvtaBex mylog)
            {
                bool isRegist;
                try
                {
                    Microsoft.Win32.RegistryKey myKey;
                    // The key is opened writable, so a caller without write access gets an
                    // exception and false, even when the key exists.
                    myKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Remote Blob Storage", true);
                    // Only the key's existence is checked; no value is read.
                    if (myKey == null)
                    {
                        isRegist = false;
                    }
                    else
                    {
                        isRegist = true;
                    }
                    return isRegist;
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("CheckRBSRegist() error: " + ex.ToString());
                    return false;
                }
            }

            /// <summary>
            /// Check the RBSInstaller.msi is exist for x86 or x64.
            /// </summary>
            public static bool CheckRBSPackage()
            {
                // The paths are joined directly, so a base of "C:\X\" gives
                // "C:\X\bin\RBS_x64.msi".
                string x64InstallPath = GetParameter.getpath() + "bin\\RBS_x64.msi";
                string x86InstallPath = GetParameter.getpath() + "bin\\RBS.msi";

                // True when either package exists. There is no catch, so exceptions from getpath
                // reach the caller.
                if (!File.Exists(x64InstallPath) && !File.Exists(x86InstallPath))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }


            /// <summary>
            /// Returns the first line of data\version.txt under the getpath() folder. It returns
            /// null when the file is missing or empty, or when any exception occurs, which is not
            /// logged.
            /// </summary>
            public static string GetDocAveVersion()
            {
                try
                {
                    string path = GetParameter.getpath();
                    if (File.Exists(path + "data\\version.txt"))
                    {

                            // FileMode.Open requests read-write access, so a read-only file or a
                            // lock held by another process throws and gives null.
                            using (FileStream fs = new FileStream(path + "data\\version.txt", FileMode.Open))
                            using (StreamReader msg = new StreamReader(fs))
                            {
                                string last = msg.ReadLine();
                                return last;
                            }
                    }
                    return null;
                }
                catch(Exception e)
                {
                    return null;

                }
            }
        }
    }
