/*
 * Static helpers that install and remove solution packages, GAC assemblies and a COM class on a
 * farm server, reporting through the EvtaBex passed in. Solution work runs STSADM.EXE as an
 * external process, in order: add before deploy, and retract before delete. Several methods change
 * the process-wide current directory before they run the tool. InstallGACFiles chains RegAsm,
 * gacutil, a registry edit and a reflective farm update through the two private helpers. Each
 * public method wraps its work in try/catch and reports failures through the log; GetSPPath
 * returns null and HasGACDll returns false instead.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using Ralmeno.Common;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Ralmeno.Service
{
    /// <summary>
    /// Holds no state. The only calls between members are InstallGACFiles invoking the two private
    /// helpers once its tools have run.
    /// </summary>
    public class AveService
    {
        /// <summary>
        /// Retracts the named solution from the local server and then deletes it from the store.
        /// Retract must run first. Errors, such as a missing Config folder making
        /// SetCurrentDirectory throw, are logged at Info level, not Error.
        /// </summary>
        public static void UninstallOCXWebpart(string WebPartName, string regPath, EvtaBex mylog)
        {
            try
            {
                // The suffix starts with a separator, so regPath C:\App gives
                // C:\App\bin\FileMigrator\Config\.
                string dir = regPath + @"\bin\FileMigrator\Config\";

                // Changes the current directory for the whole process, which affects relative
                // paths used later by any thread.
                Directory.SetCurrentDirectory(dir);

                // If CommonProgramFiles is unset, the null concatenates as empty and the tool path
                // becomes root-relative, so the existence check below fails.
                string cpPath = Environment.GetEnvironmentVariable("CommonProgramFiles");
                string StsadmPath = cpPath + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE";
                // Prefers the 12 hive tool and otherwise takes the 14 hive path without checking
                // that it exists.
                if (!File.Exists(StsadmPath))
                    StsadmPath = cpPath + @"\Microsoft Shared\web server extensions\14\BIN\STSADM.EXE";
                                   

                // The name is appended without quotes, so it must not contain spaces.
                string RetractArg = @" -o retractsolution -local -name " + WebPartName;
                string DeleteArg = @" -o deletesolution -name " + WebPartName;

                SafeProcess process = new SafeProcess();
                // Retract runs to completion before delete is started on the next line.
                process.SafeStartProcess(cpPath + @"\Microsoft Shared\web server extensions\12\BIN\", StsadmPath, RetractArg);
                process.SafeStartProcess(cpPath + @"\Microsoft Shared\web server extensions\12\BIN\", StsadmPath, DeleteArg);
            }
            catch (Exception ex)
            {
                mylog.Info("Uninstall OCX WebPart error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the install Location from the 14.0 registry key, or from 12.0 when any step of
        /// the 14.0 lookup throws, with TEMPLATE appended. It returns null when neither key is
        /// readable.
        /// </summary>
        public static string GetSPPath()
        {
            try
            {
                string spLocation;
                try
                {
                    // A missing subkey makes OpenSubKey return null, and the next chained call
                    // then throws NullReferenceException, which sends control to the 12.0 lookup.
                    spLocation = Registry.LocalMachine.OpenSubKey("SoftWare").OpenSubKey("Microsoft").OpenSubKey("Shared tools").OpenSubKey("Web Server Extensions").OpenSubKey(@"14.0").GetValue("Location").ToString();
                }
                catch
                {
                    spLocation = Registry.LocalMachine.OpenSubKey("SoftWare").OpenSubKey("Microsoft").OpenSubKey("Shared tools").OpenSubKey("Web Server Extensions").OpenSubKey(@"12.0").GetValue("Location").ToString();

                }

                // The suffix is appended without a separator, so Location must already end in one.
                // For example, ...\14\ gives ...\14\TEMPLATE.
                return spLocation + "TEMPLATE";
            }
            catch
            {

                return null;
            }
        }
        /// <summary>
        /// Installs regPath\bin\AveSiteBin\&lt;name&gt;.dll into the GAC through AveGAC1Util. A
        /// missing file does nothing and logs nothing. regPath must end with a backslash: C:\App\
        /// and Foo give C:\App\bin\AveSiteBin\Foo.dll.
        /// </summary>
        public static void InstallSiteBinGACDll(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                if (File.Exists(regPath + @"bin\AveSiteBin\" + GACFileName + ".dll"))
                {
                    AveGAC1Util install = new AveGAC1Util();
                    install.InstallAssembly(regPath + @"bin\AveSiteBin\" + GACFileName + ".dll");

                    el.Info("Success to InstallGACDll:" + GACFileName);
                }
            }
            catch (Exception ex)
            {
                el.Error("InstallGACDll:" + GACFileName + "Error: " + ex.Message);
            }
        }
        /// <summary>
        /// Adds the solution file from the Config folder to the store, then deploys it to every
        /// content URL with -force and GAC deployment allowed. It always uses the 12 hive tool.
        /// Success is logged once both calls return without throwing.
        /// </summary>
        public static void InstallOCXWebpart(string WebPartName, string regPath, EvtaBex el)
        {
            try
            {
                string dir = regPath + @"\bin\FileMigrator\Config\";
                string file = dir + WebPartName;
                Directory.SetCurrentDirectory(dir);

                string cpPath = Environment.GetEnvironmentVariable("CommonProgramFiles");
                string StsadmPath = cpPath + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE";
                // The file path is quoted so that spaces in regPath survive. The name in the
                // deploy argument is not quoted.
                string addArg = @" -o addsolution -filename """ + file + @"""";
                string InstallArg = @" -o deploysolution -local -allowGacDeployment -force -allcontenturls -name " + WebPartName;

                SafeProcess process = new SafeProcess();
                process.SafeStartProcess(cpPath + @"\Microsoft Shared\web server extensions\12\BIN\", StsadmPath, addArg);
                process.SafeStartProcess(cpPath + @"\Microsoft Shared\web server extensions\12\BIN\", StsadmPath, InstallArg);

                el.Info("Success to ocx InstallWebpart");
            }
            catch (Exception e)
            {
                el.Error("Failed to ocx InstallWebpart:" + e.Message);
            }
        }
        /// <summary>
        /// Runs bin\TalneTo.exe with the install folder and -UninstallSiteBin when that exe exists.
        /// For example, path C:\App\ gives working folder C:\App\bin and arguments "C:\App"
        /// "-UninstallSiteBin".
        /// </summary>
        public static void UninstallSiteBin(string path, EvtaBex el)
        {
            try
            {
                if (File.Exists(path + @"bin\TalneTo.exe"))
                {
                    string fileName = path + @"bin\TalneTo.exe";
                    // The trailing backslash is stripped because \" before the closing quote would
                    // escape it under Windows argument parsing.
                    if (path.EndsWith(@"\"))
                        path = path.Substring(0, path.Length - 1);

                    SafeProcess process = new SafeProcess();
                    process.SafeStartProcess(path + @"\bin", fileName, @"""" + path + @""" ""-UninstallSiteBin""");
                }
            }
            catch (Exception ex)
            {
                el.Error("UninstallSiteBin Error:" + path + "\n" + ex.ToString());
            }
        }
        /// <summary>
        /// Adds and deploys the named package found directly in regPath, using the 12 hive tool
        /// when present and otherwise the 14 hive path. A missing package does nothing. Unlike the
        /// OCX variant, it quotes both the file and the name and omits -force.
        /// </summary>
        public static void InstallWebpart(string WebPartName, string regPath, EvtaBex el)
        {

            try
            {
                string cpPath = Environment.GetEnvironmentVariable("CommonProgramFiles");

                string StsadmPath = cpPath + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE";
                if (!File.Exists(StsadmPath))
                    StsadmPath = cpPath + @"\Microsoft Shared\web server extensions\14\BIN\STSADM.EXE";
                

                // Normalises the folder, so C:\Pkgs and C:\Pkgs\ both give C:\Pkgs\<name>.
                if (!regPath.EndsWith(@"\"))
                    regPath += @"\";

                if (File.Exists(regPath + WebPartName))
                {
                    string addArg = @"-o addsolution -filename """ + regPath + WebPartName + @"""";
                    string InstallArg = @"-o deploysolution -local -allowGacDeployment -allcontenturls -name """ + WebPartName + @"""";

                    SafeProcess p = new SafeProcess();
                    // Deploy looks the solution up by name, so the add step must come first.
                    p.SafeStartProcess(cpPath, StsadmPath, addArg);
                    p.SafeStartProcess(cpPath, StsadmPath, InstallArg);

                    el.Info("Success to InstallWebpart:" + WebPartName);
                }
            }
            catch (Exception ex)
            {
                el.Error("Failed to InstallWebpart " + WebPartName + ":" + ex.Message);
            }
        }
        /// <summary>
        /// Retracts the named solution from all content URLs, then deletes it, always with the 12
        /// hive tool and working from the SP2007Arch Config folder.
        /// </summary>
        public static void UnistallWebpart(string WebPartName, string regPath, EvtaBex el)
        {
            try
            {
                string cpPath = Environment.GetEnvironmentVariable("CommonProgramFiles");

                SafeProcess p = new SafeProcess();

                p.SafeStartProcess(regPath + @"\bin\SP2007Arch\Config\", cpPath + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE", @"-o retractsolution -local -allcontenturls -name """ + WebPartName + @"""");
                p.SafeStartProcess(regPath + @"\bin\SP2007Arch\Config\", cpPath + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE", @"-o deletesolution -name """ + WebPartName + @"""");

                el.Info("Success to UninstallWebpart:" + WebPartName);
            }
            catch (Exception ex)
            {
                // The full exception is also appended to a fixed file on the C: root. If that
                // write throws, the exception escapes this method and the log line is skipped.
                StreamWriter sw = new StreamWriter(@"c:\uninstallWebpart.txt", true);
                sw.WriteLine(ex.ToString());
                sw.Close();
                el.Error("Failed to UninstallWebpart " + WebPartName + ":" + ex.Message);
            }
        }
        /// <summary>
        /// Registers &lt;name&gt;.dll for COM with RegAsm from the running CLR folder, writing a
        /// type library beside it, then adds the dll to the GAC with the gacutil found in
        /// regPath\bin. Both helpers catch and log their own errors, so both success lines are
        /// logged even when those steps fail.
        /// </summary>
        public static void InstallGACFiles(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                string runPath = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
                SafeProcess safeProcess = new SafeProcess();
                // regPath C:\App\ and name Foo give "C:\App\bin\Foo.dll"
                // "/tlb:C:\App\bin\Foo.tlb".
                safeProcess.SafeStartProcess(runPath, runPath + @"\RegAsm.exe", @"""" + regPath + "bin\\" + GACFileName + @".dll"" ""/tlb:" + regPath + "bin\\" + GACFileName + @".tlb""");

                safeProcess.SafeStartProcess(regPath + "bin\\", regPath + @"bin\gacutil.exe", "-i \"" + regPath + "bin\\" + GACFileName + ".dll\"");

                el.Info("Success to InstallGACFiles");

                UpdateRegistrationOfBlobCOM(el);
                UseExternalStore(el);

                el.Info("Success to InstallBlobCom");
            }
            catch (Exception ex)
            {
                el.Error("Failed to InstallGACFiles:" + ex.Message);
            }
        }

        /// <summary>
        /// Opens the InprocServer32 key of the CLSID that UseExternalStore assigns, writable, and
        /// sets ThreadingModel to Free. If that class is not registered, OpenSubKey returns null
        /// and the resulting exception is logged.
        /// </summary>
        private static void UpdateRegistrationOfBlobCOM(EvtaBex el)
        {
            try
            {
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\{04E3630C-1E99-4f39-865D-04F0587A19D7}\InprocServer32", true);
                key.SetValue("ThreadingModel", "Free", RegistryValueKind.String);

                el.Info("UpdateRegistrationOfBlobCOM success");
            }
            catch (Exception ex)
            {
                el.Error("UpdateRegistrationOfBlobCOM error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Loads the 12 hive object model assembly by path and uses reflection to set the local
        /// farm's ExternalBinaryStoreClassId to the same CLSID that UpdateRegistrationOfBlobCOM
        /// edits. If the assembly is absent, nothing changes, yet success is still logged.
        /// </summary>
        private static void UseExternalStore(EvtaBex el)
        {
            el.Info("Start to use ExternalStore...");


            try
            {
                //c:\Program Files\Common Files
                string cpPath = Environment.GetEnvironmentVariable("CommonProgramFiles");
                string file = cpPath + @"\Microsoft Shared\Web Server Extensions\12\ISAPI\Microsoft.SharePoint.dll";



                if (File.Exists(file))
                {
                    Assembly o11Sahre = Assembly.LoadFile(file);

                    // The created instance only fills the target argument below; a static property
                    // getter ignores its target.
                    object spFarmO11 = o11Sahre.CreateInstance("Microsoft.SharePoint.Administration.SPFarm", false);
                    Type spFarmType = o11Sahre.GetType("Microsoft.SharePoint.Administration.SPFarm", false);

                    // SPFarm.Local is null when the machine is not joined to a farm. The GetType
                    // call on the next step then throws into the catch.
                    object spfarm = spFarmType.InvokeMember("Local", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty,
                null, spFarmO11, null, CultureInfo.InvariantCulture);

                    Type spFarmType2 = spfarm.GetType();
                    PropertyInfo pinfo = spFarmType2.GetProperty("ExternalBinaryStoreClassId");

                    object obj = new object();
                    obj = pinfo.GetValue(spfarm, null);
                    pinfo.SetValue(spfarm, new Guid("{04E3630C-1E99-4f39-865D-04F0587A19D7}"), null);

                    // The signature array { typeof(bool) } makes GetMethod select the Update(bool)
                    // overload.
                    System.Type[] types = new System.Type[1];
                    bool checkBol = true;
                    types[0] = checkBol.GetType();

                    MethodInfo methodInfo = spFarmType2.GetMethod("Update", types);
                    object[] parameter = new object[1];
                    parameter[0] = false;
                    // The property set above changes only the in-memory farm object; Update
                    // persists it.
                    methodInfo.Invoke(spfarm, parameter);
                }

                el.Info("Use ExternalStore success");
            }
            catch (Exception ex)
            {

                el.Error("Use ExternalStore error:" + ex.ToString());

            }
        }
        /// <summary>
        /// Same as InstallSiteBinGACDll, but for regPath\bin\&lt;name&gt;.dll directly.
        /// </summary>
        public static void InstallGACDll(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                if (File.Exists(regPath + @"bin\" + GACFileName + ".dll"))
                {
                    AveGAC1Util install = new AveGAC1Util();
                    install.InstallAssembly(regPath + @"bin\" + GACFileName + ".dll");

                    el.Info("Success to InstallGACDll:" + GACFileName);
                }
            }
            catch (Exception ex)
            {
                el.Error("InstallGACDll:" + GACFileName + "Error: " + ex.Message);
            }
        }
        /// <summary>
        /// Removes the assembly through AveGAC1Util, identified by its bin file path. It does
        /// nothing when that file is no longer in bin, even if the assembly is still in the GAC.
        /// </summary>
        public static void UninstallGACDll(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                if (File.Exists(regPath + @"bin\" + GACFileName + ".dll"))
                {
                    AveGAC1Util install = new AveGAC1Util();
                    install.RemoveAssembly(regPath + @"bin\" + GACFileName + ".dll");

                    el.Info("Success to UninstallGACDll:" + GACFileName);
                }
            }
            catch (Exception ex)
            {
                el.Error("UninstallGACDll:" + GACFileName + "Error: " + ex.Message);
            }
        }
        /// <summary>
        /// Asks AveGAC1Util about the bin file path without checking that the file exists. The
        /// check line is logged before the answer is known, and any exception yields false.
        /// </summary>
        public static bool HasGACDll(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                AveGAC1Util install = new AveGAC1Util();
                el.Info("Success to CheckGACDll:" + GACFileName);
                return install.IsHaveAssembly(regPath + @"bin\" + GACFileName + ".dll");
            }
            catch (Exception ex)
            {
                el.Error("HasGACDll:" + GACFileName + "Error: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Retracts the solution and, when isdelete is true, deletes it. It runs STSADM directly
        /// with a hidden window and waits for each run to exit, so delete starts only after retract
        /// has ended.
        /// </summary>
        public static void UnistallWSP(string WebPartName, string regPath, bool isdelete, EvtaBex el)
        {
            try
            {
                Directory.SetCurrentDirectory(regPath);

                string cpPath = Environment.GetEnvironmentVariable("CommonProgramFiles");
                string StsadmPath = cpPath + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE";
                if (!File.Exists(StsadmPath))
                    StsadmPath = cpPath + @"\Microsoft Shared\web server extensions\14\BIN\STSADM.EXE";
                                   

                string RetractArg = @"-o retractsolution -local -allcontenturls -name " + WebPartName;

                Process process = new Process();
                process.StartInfo.FileName = StsadmPath;
                process.StartInfo.Arguments = RetractArg;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                if (process != null)
                {
                    process.WaitForExit();
                    process.Close();
                }
                if (isdelete)
                {
                    string DeleteArg = @"-o deletesolution -name " + WebPartName;

                    Process process1 = new Process();
                    process1.StartInfo.FileName = StsadmPath;
                    process1.StartInfo.Arguments = DeleteArg;
                    process1.StartInfo.CreateNoWindow = true;
                    process1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process1.Start();
                    if (process1 != null)
                    {
                        process1.WaitForExit();
                        process1.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Failures go through Warn with an Error entry type.
                el.Warn("Failed to UninstallWebpart " + WebPartName + ":" + e.Message, EventLogEntryType.Error);

            }
        }
    }
}
