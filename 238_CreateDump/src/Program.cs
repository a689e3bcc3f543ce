/*
 * Command-line tool that parses -pid, -full and -folder and writes a dump of the target process
 * into a new timestamped subfolder. After a successful write it copies SOS.dll, mscorwks.dll and
 * mscordacwks.dll from the .NET Framework v2.0.50727 folder beside the dump. Main validates the
 * arguments and calls CreateMiniDump. CreateMiniDump reads the processor architecture through
 * GetSystemInfo to choose the 64-bit or 32-bit dbghelp wrapper. GetDllFiles relies on
 * GetNetFrameworkPath, which reads the registry install root and falls back to a fixed Windows
 * path. Failures are logged to the console, not thrown to the caller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;

namespace CreateDump
{
    class Program
    {

        /// <summary>
        /// Sequential layout mirrors the native SYSTEM_INFO so GetSystemInfo can fill it by
        /// reference. The UIntPtr fields make its size follow the pointer width of the running
        /// process. Only wProcessorArchitecture is read here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_INFO
        {
            public ushort wProcessorArchitecture;
            public ushort wReserved;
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
        /// File names of the support libraries that GetDllFiles copies next to the dump. Each is
        /// looked up in the folder returned by GetNetFrameworkPath.
        /// </summary>
        const string SOSDLL = "SOS.dll";
        const string MSCORWKSDLL = "mscorwks.dll";
        const string MSCORDACWKSDLL = "mscordacwks.dll";

        static void Main(string[] args)
        {
            int pid = -1;
            bool isFull = false;
            // The default folder is the current directory, or its sibling ../temp when both ../bin
            // and ../temp exist. A -folder argument overrides either choice.
            string dumpDir = Directory.GetCurrentDirectory();
            if (Directory.Exists(dumpDir + "/../bin") && Directory.Exists(dumpDir + "/../temp"))
            {
                dumpDir += "/../temp";
            }

            try
            {
                // Fewer than two arguments cannot hold both -pid and its value, so usage is shown
                // at once.
                if (args.Length < 2)
                {
                    PrintUsage();
                    return;
                }

                // Flags match case-insensitively and in any order, and unknown tokens are skipped
                // one at a time. For example, "-pid 1234 -FULL" sets pid 1234 and moves i to 2,
                // then sets isFull and moves i to 3. A trailing -pid or -folder makes args[i + 1]
                // throw, and a non-numeric pid makes int.Parse throw. Both land in the catch,
                // which prints usage.
                int i = 0;
                while (i < args.Length)
                {
                    if ("-pid".Equals(args[i], StringComparison.OrdinalIgnoreCase))
                    {
                        pid = int.Parse(args[i + 1]);
                        i += 2;
                    }
                    else if ("-full".Equals(args[i], StringComparison.OrdinalIgnoreCase))
                    {
                        ++i;
                        isFull = true;
                    }
                    else if ("-folder".Equals(args[i], StringComparison.OrdinalIgnoreCase))
                    {
                        dumpDir = args[i + 1];
                        i += 2;
                    }
                    else
                    {
                        ++i;
                    }
                }                

                // pid stays -1 when no -pid appeared, for example with "-full -folder x". A
                // negative parsed value also stops here.
                if (pid < 0)
                {
                    Logger.Log("Please input the process id.");
                    PrintUsage();
                    return;
                }

                // Checked after parsing, so it covers both the default folder and a -folder value.
                // A missing folder is reported, not created.
                if (!Directory.Exists(dumpDir))
                {
                    Logger.Log(@"The dump folder does not exist. Folder:'{0}'", dumpDir);
                    PrintUsage();
                    return;
                }
            }
            catch (Exception)
            {
                PrintUsage();
                return;
            }

            // Reached only with a non-negative pid and an existing folder.
            CreateMiniDump(pid, isFull, dumpDir);
        }

        /// <summary>
        /// Copies the three libraries into the dump folder, logging each one that is missing. A
        /// null framework path skips every copy. File.Copy without overwrite throws if the target
        /// exists. That exception, like any other, is caught and logged, so the libraries after the
        /// failing one are not copied.
        /// </summary>
        private static void GetDllFiles(string dumpFileDir)
        {
            try
            {
                string netFrameworkDir = string.Empty;
                netFrameworkDir = GetNetFrameworkPath();
                if (netFrameworkDir != null)
                {
                    if (File.Exists(netFrameworkDir + "\\" + SOSDLL))
                    {
                        File.Copy(netFrameworkDir + "\\" + SOSDLL, dumpFileDir + "\\" + SOSDLL);
                    }
                    else
                    {
                        Logger.Log(@"The file {0} does not exist.{1}", SOSDLL, netFrameworkDir + "\\" + SOSDLL);
                    }

                    if (File.Exists(netFrameworkDir + "\\" + MSCORWKSDLL))
                    {
                        File.Copy(netFrameworkDir + "\\" + MSCORWKSDLL, dumpFileDir + "\\" + MSCORWKSDLL);
                    }
                    else
                    {
                        Logger.Log(@"The file {0} does not exist.{1}", MSCORWKSDLL, netFrameworkDir + "\\" + MSCORWKSDLL);
                    }

                    if (File.Exists(netFrameworkDir + "\\" + MSCORDACWKSDLL))
                    {
                        File.Copy(netFrameworkDir + "\\" + MSCORDACWKSDLL, dumpFileDir + "\\" + MSCORDACWKSDLL);
                    }
                    else
                    {
                        Logger.Log(@"The file {0} does not exist.{1}", MSCORDACWKSDLL, netFrameworkDir + "\\" + MSCORDACWKSDLL);
                    }
                
                }
            }
            catch (Exception e)
            {
                Logger.Log(@"Get dll files failed.Error:{0} {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Returns the v2.0.50727 folder under the registry InstallRoot, or null. Without the
        /// .NETFramework key it falls back to the fixed C:\WINDOWS path when that folder exists.
        /// </summary>
        private static string GetNetFrameworkPath()
        {
            string netFrameworkDir = string.Empty;

            RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\.NETFramework");
            if (rk == null)
            {
                Logger.Log(@".NETFramework RegistryKey does not exist.HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\.NETFramework");
                if (Directory.Exists("C:\\WINDOWS\\Microsoft.NET\\Framework\\v2.0.50727"))
                {
                    return "C:\\WINDOWS\\Microsoft.NET\\Framework\\v2.0.50727";
                }
                return null;
            }

            // The version folder is appended with no separator, so InstallRoot must end in a
            // backslash to form a real path. A missing InstallRoot value makes ToString throw, and
            // GetDllFiles catches and logs that.
            netFrameworkDir = rk.GetValue("InstallRoot").ToString();

            if (Directory.Exists(netFrameworkDir + "v2.0.50727"))
            {
                return netFrameworkDir + "v2.0.50727";
            }

            Logger.Log(@"Get install root of NET framework failed.{0}", netFrameworkDir + "v2.0.50727");

         
            return null;
            
        }

        /// <summary>
        /// Resolves the target process, builds the output path, creates the file and asks the
        /// matching dbghelp wrapper to write into it. Support libraries are copied only after a
        /// successful write. Errors are logged and swallowed, and the finally block releases the
        /// process and the stream on every path.
        /// </summary>
        private static void CreateMiniDump(int processId, bool isFull, string dumpFileDir)
        {
            Process process = null;
            FileStream fileStream = null;
            String dumpDir = String.Empty;
            string dumpFile = String.Empty;

            try
            {
                bool bIsWin64 = false;
                SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
                GetSystemInfo(ref cpuinfo);
                // 9 is the AMD64 architecture value. Any other value selects the x86 wrapper.
                bIsWin64 = (cpuinfo.wProcessorArchitecture == 9);

                Logger.Log("This is an {0}-bit OS.",bIsWin64 ? "64" : "32");

                Logger.Log("Starting to create dump file for process: {0}", processId);

                // GetProcessById throws when no process has this id, and reading MainModule can
                // throw when the target cannot be inspected. Both reach the catch below.
                process = Process.GetProcessById(processId);
                string modulename = process.MainModule.ModuleName;
                // Cuts at the last dot, so "app.host.exe" becomes "app.host"; a name without a dot
                // stays unchanged.
                int n = modulename.LastIndexOf('.');
                if (n >= 0)
                {
                    modulename = modulename.Substring(0, n);
                }
                // Each run gets a folder named module_yyyyMMdd_HHmmss (24-hour time) that holds
                // module.dmp. Two runs for the same module within one second share the folder.
                dumpDir = new DirectoryInfo(dumpFileDir) + "/" + modulename + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                String filename = dumpDir + "/" + modulename + ".dmp";
                dumpFile = new FileInfo(filename).FullName;
                Logger.Log(@"Pid:{0}, ModuleName:{1}, DumpType:{2}, Output:{3}",
                    processId, modulename, isFull ? "Full" : "Normal", dumpFile);

                // Must come before the FileStream, which does not create missing folders.
                Directory.CreateDirectory(dumpDir);

                // FileMode.Create truncates any existing file of the same name.
                fileStream = new FileStream(dumpFile, FileMode.Create);

                DateTime timeStart = DateTime.Now;
                Logger.Log(@"Creating dump file ...");
                bool bOk = false;
                // Both branches pass the stream's raw OS handle. The stream must stay open until
                // WriteDump returns, and it is disposed only in the finally block. -full requests
                // MiniDumpWithFullMemory, otherwise MiniDumpNormal, with no exception, user-stream
                // or callback data.
                if (bIsWin64)
                {
                    bOk = DbgHelp_x64.WriteDump(process.Handle,
                        process.Id,
                        fileStream.SafeFileHandle.DangerousGetHandle(),
                        (isFull ? DumpCommon.MINIDUMP_TYPE.MiniDumpWithFullMemory : DumpCommon.MINIDUMP_TYPE.MiniDumpNormal),
                        IntPtr.Zero,
                        IntPtr.Zero,
                        IntPtr.Zero);
                }
                else
                {
                    bOk = DbgHelp_x86.WriteDump(process.Handle,
                        process.Id,
                        fileStream.SafeFileHandle.DangerousGetHandle(),
                        (isFull ? DumpCommon.MINIDUMP_TYPE.MiniDumpWithFullMemory : DumpCommon.MINIDUMP_TYPE.MiniDumpNormal),
                        IntPtr.Zero,
                        IntPtr.Zero,
                        IntPtr.Zero);
                }

                if (!bOk)
                {
                    // The parameterless constructor reads the last Win32 error kept by
                    // SetLastError, so it has to be built before any other native call can
                    // overwrite it. The return skips the timing log, but the finally block still
                    // runs.
                    Win32Exception win32Exception = new Win32Exception();
                    Logger.Log(@"MiniDumpWriteDump failed. Error message:({0}) {1}", win32Exception.ErrorCode, win32Exception.Message);
                    return;
                }
                else
                {
                    // Library copies go into the dump's own folder and happen only when the dump
                    // file is present.
                    if (File.Exists(dumpFile))
                    {
                        GetDllFiles(dumpDir);
                    }
                }
                DateTime timeEnd = DateTime.Now;
                // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds, truncated: 2.7
                // s logs as 2. The span includes the library copies, and anything under one second
                // is reported as 1.
                long lTimeUsed = (timeEnd.Ticks - timeStart.Ticks) / 10000000;
                if (lTimeUsed == 0)
                {
                    lTimeUsed = 1;
                }
                Logger.Log(@"Dump created successfully (time used: {0} sec)", lTimeUsed);
            }
            catch (Exception e)
            {
                Logger.Log(@"Create Dump failed. Error: {0} {1}", e.Message, e.StackTrace);
            }
            finally
            {
                // Runs after success, failure or an exception, releasing the process handle and
                // closing the dump file.
                if (process != null)
                {
                    process.Dispose();
                }
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Prints usage without timestamps. Main calls it for missing or unparsable arguments, a
        /// missing pid, or a missing dump folder.
        /// </summary>
        private static void PrintUsage()
        {
            Logger.LogNoTime("Usage: CreateDump -pid <pid> [-full] [-folder xxxx]");
            Logger.LogNoTime("   By default, we only create minidump, unless full is specified");
            Logger.LogNoTime("   By Default, use the <VaultClient>\\Temp folder, unless folder is specified");
            Logger.LogNoTime("   File name format is 'processname_yyyymmdd_hhmmss.dmp'");
        }
    }
}
