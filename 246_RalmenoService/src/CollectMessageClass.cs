/*
 * Gathers diagnostics about the machine and this installation into a Ralmeno\Logs folder under the
 * install root, which is found by cutting the executing assembly's file name and its folder off
 * its path. CollecVersionMessage clears that folder, then builds one text report from OS,
 * SharePoint, .NET, SQL Server, time zone and version.txt probes, and writes it as Versions.txt.
 * Getlogfiles backs up two Windows event logs and copies VCEnv.cfg into the folder. GetOtherFiles
 * adds a listing of the bin tree, a copy of the Logs tree, a few data files and selected jobs and
 * Logs subfolders. The three entry points catch and log failures, often only when debug logging is
 * on, instead of passing them to callers.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Ralmeno.Common;

#endregion

namespace Ralmeno.Service
{
    public class CollectMessageClass
    {
        /// <summary>
        /// Logger created for this class's type. Many catches below log only when IsDebugEnabled is
        /// true, so with debug logging off those failures leave no trace.
        /// </summary>
        private static readonly EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Event log name read from ProductEnvironment when the class is first used. Getlogfiles
        /// opens the event log by this name and also uses it as the backup file's base name.
        /// </summary>
        private static string strCEorIBMLog = ProductEnvironment.myProductEvent;

        /// <summary>
        /// Win32 call that writes the event log behind the handle to a file. Its integer result is
        /// the only failure signal, so a failed backup raises no managed exception, and Getlogfiles
        /// does not read the result.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int BackupEventLog(
            int hEventLog,
            // handle to event log
            string lpBackupFileName // backup file name
            );

        /// <summary>
        /// Opens an event log by name and returns its handle, or zero on failure; "." as the server
        /// means the local machine. No CharSet is given, so both strings are marshaled as ANSI.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int OpenEventLog(
            string lpUNCServerName,
            // server name
            string lpSourceName // source name
            );

        //public structure
        public struct SystemTime
        {
            /// <summary>
            /// Mirrors the Win32 SYSTEMTIME layout: eight 16-bit fields marshaled by position
            /// inside TimeZoneInformation, so their order and types must not change.
            /// </summary>
            public short year;
            public short month;
            public short dayOfWeek;
            public short day;
            public short hour;
            public short minute;
            public short second;
            public short milliseconds;
        }

        /// <summary>
        /// Mirrors the Win32 TIME_ZONE_INFORMATION layout. The Unicode char set makes each 32-slot
        /// name field 64 bytes, matching the native wide-char arrays, so field order and sizes must
        /// stay as they are.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TimeZoneInformation
        {
            /// <summary>
            /// Offset of local time from UTC in minutes, as Windows defines it: UTC equals local
            /// time plus this bias.
            /// </summary>
            public int bias;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string standardName;

            public SystemTime standardDate;
            public int standardBias;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string daylightName;

            public SystemTime daylightDate;
            public int daylightBias;
        }


        /// <summary>
        /// Fills the struct for the current time zone. GetTimeZone drops the integer result, which
        /// also tells whether daylight time is in effect.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetTimeZoneInformation(out TimeZoneInformation lpTimeZoneInformation);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetTimeZoneInformation([In] ref TimeZoneInformation lpTimeZoneInformation);

        //set TimeZone
        public static void SetTimeZone(TimeZoneInformation tzi)
        {
            SetTimeZoneInformation(ref tzi);
        }

        //Get TimeZone
        public static TimeZoneInformation GetTimeZone()
        {
            TimeZoneInformation result;
            // A failed Win32 call raises no exception here; only marshaling errors reach the try
            // around the call in CollecVersionMessage.
            GetTimeZoneInformation(out result);
            return result;
        }

        /// <summary>
        /// Collect and process version message
        /// </summary>
        public static void CollecVersionMessage()
        {
            // Holds each probed file path in turn; it is reused by the SharePoint, .NET and
            // version file steps.
            string filename = "";
            string sysdir = null;
            int idx;
            try
            {
                // Takes the parent of the system directory, e.g. "C:\Windows\System32" gives
                // "C:\Windows". The .NET probes build Microsoft.NET\Framework paths from this
                // value.
                sysdir = Environment.SystemDirectory;
                idx = sysdir.LastIndexOf('\\');
                if (idx > 0)
                {
                    sysdir = sysdir.Substring(0, idx);
                }
            }
            catch
            {
            } //ignore all

            // Collects every report line in order and is written out as Versions.txt at the end.
            // Each probe below has its own try, so a failure drops only that probe's lines and the
            // rest of the report is still built.
            string strVersions = "";
            try
            {
                // WinVersion supplies the OS name text; the same call is used in Getlogfiles to
                // pick the event log file extension.
                WinVersion v = new WinVersion();
                string strver = v.GetVersionName();
                strVersions = " System Version: " + strver + "\r\n";
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Getting System Version Error: " + get.ToString());
                }
            }

            try
            {
                // The CommonProgramFiles environment variable gives the folder in which the
                // SharePoint assembly path is looked up.
                string cpf = Environment.GetEnvironmentVariable("CommonProgramFiles");

                //get wss 2.0 information
                filename = cpf + @"\Microsoft Shared\Web Server Extensions\60\ISAPI\Microsoft.SharePoint.dll";

                // The assembly is only touched when the file exists. The file version line goes in
                // first, then the assembly is loaded and the Version property of an SPGlobalAdmin
                // instance is read by reflection.
                if (File.Exists(filename))
                {
                    FileVersionInfo v = FileVersionInfo.GetVersionInfo(filename);

                    strVersions += "\r\n sharepoint 2003 Microsoft.SharePoint.dll Version:  " + v.FileVersion + @"
";

                    // LoadFile loads the assembly into this process. GetType with throwOnError
                    // false returns null for a missing type, and then GetProperty throws into the
                    // catch below, after the file version line has already been added.
                    Assembly assembly = Assembly.LoadFile(filename);
                    object obj =
                        assembly.CreateInstance("Microsoft.SharePoint.Administration.SPGlobalAdmin", false);
                    Type type = assembly.GetType("Microsoft.SharePoint.Administration.SPGlobalAdmin", false);
                    PropertyInfo method = type.GetProperty("Version");

                    object version = method.GetValue(obj, null);
                    string str = version.ToString();
                    strVersions += "\r\n WSS 2.0  Version:  " + str + @"
";
                }
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Getting SharePoint Version Error:" + get.ToString());
                }
            }

            try
            {
                // Same steps as the block above for the second SharePoint assembly folder.
                string cpf = Environment.GetEnvironmentVariable("CommonProgramFiles");

                //get wss 3.0 information
                filename = cpf + @"\Microsoft Shared\Web Server Extensions\12\ISAPI\Microsoft.SharePoint.dll";

                if (File.Exists(filename))
                {
                    FileVersionInfo v = FileVersionInfo.GetVersionInfo(filename);

                    strVersions += "\r\n sharepoint 2007 Microsoft.SharePoint.dll Version:  " + v.FileVersion +
                                   @"
";

                    Assembly assembly = Assembly.LoadFile(filename);
                    object obj =
                        assembly.CreateInstance("Microsoft.SharePoint.Administration.SPGlobalAdmin", false);
                    Type type = assembly.GetType("Microsoft.SharePoint.Administration.SPGlobalAdmin", false);
                    PropertyInfo method = type.GetProperty("Version");

                    // Reading Version has its own try here. If it throws, a fixed upgrade note
                    // replaces the version line, while the file version line added above stays in
                    // the report.
                    try
                    {
                        object version = method.GetValue(obj, null);
                        string str = version.ToString();
                        strVersions += "\r\n WSS 3.0 Version:  " + str + @"
";
                    }
                    catch (Exception)
                    {
                        strVersions += "\r\n  WSS 3.0 version :   WSS 2.0 upgrade to WSS 3.0 " + "\r\n";
                    }
                }
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Getting SharePoint Version Error:" + get.ToString());
                }
            }
            try
            {
                #region Check SharePoint 2010

                // The two flags are distinct powers of two, so the sum shows which groups matched:
                // 2 means only the first group, 4 only the second, and 6 both. For example, a
                // machine with keys from both groups reaches 6 and gets the upgrade line; one with
                // only the first group stays at 2 and gets nothing.
                const int SP2007 = 2;
                const int SP2010 = 4;
                int sp20072010Count = 0;

                const string wss3DN = "Microsoft Windows SharePoint Services 3.0";
                const string wss3Key = "{90120000-1014-0000-0000-0000000FF1CE}";
                const string wss3KeyEx = "{90120000-1014-0000-1000-0000000FF1CE}";

                const string spsDN = "Microsoft Office SharePoint Server 2007";
                const string spsKey = "{90120000-110D-0000-0000-0000000FF1CE}";
                const string spsKeyEx = "{90120000-110D-0000-1000-0000000FF1CE}";

                const string sps2010DN = "Microsoft SharePoint Server 2010";
                const string sps2010Key = "{20140000-110D-0000-1000-0000000FF1CE}";
                const string sps2010KeyEx = "{90140000-110D-0000-1000-0000000FF1CE}";

                const string sp1202010 = "Microsoft SharePoint Foundation 2010";
                const string sp1202010key = "{90140000-1110-0000-1000-0000000FF1CE}";
                // Each call pairs an Uninstall subkey name with the DisplayName prefix it must
                // carry. The || stops at the first pair that matches.
                if (keyNameExists(spsKey, spsDN) || keyNameExists(spsKeyEx, spsDN) ||
                    keyNameExists(wss3Key, wss3DN) ||
                    keyNameExists(wss3KeyEx, wss3DN))
                {
                    sp20072010Count += SP2007;
                }

                if (keyNameExists(sps2010Key, sps2010DN) || keyNameExists(sps2010KeyEx, sps2010DN) ||
                    keyNameExists(sp1202010key, sp1202010))
                {
                    sp20072010Count += SP2010;
                }

                if (sp20072010Count == SP2007 + SP2010)
                {
                    strVersions += "\r\n Update from SharePoint 2007 to SharePoint 2010 \r\n";
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Unlike most probes this logs whatever the debug level. A keyNameExists call that
                // throws ends both group checks at once, so no upgrade line is added.
                mLog.Info("Getting SP2010Update Error:" + ex);
            } //ignore this

            //get SPS version
            try
            {
                // Walks the subkeys of HKCR\Installer\Products and appends the first ProductName
                // that equals the given text, ignoring case. A subkey without ProductName yields
                // null, the Equals call throws, and the walk ends in the catch.
                RegistryKey r1 = Registry.ClassesRoot;
                RegistryKey r2 = r1.OpenSubKey(@"Installer\Products");
                string[] ls = r2.GetSubKeyNames();
                foreach (string str in ls)
                {
                    RegistryKey r3 = r2.OpenSubKey(str);
                    string valuetemp = (string)r3.GetValue("ProductName");
                    if (valuetemp.Equals("Microsoft Office SharePoint Server 2007 ", StringComparison.OrdinalIgnoreCase))
                    {
                        strVersions += "\r\n Product Name: " + valuetemp + @"
";
                        break;
                    }
                }
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Getting SPS Version Error: " + get.ToString());
                }
            }

            //get .net version
            try
            {
                RegistryKey keylm = Registry.LocalMachine;

                //Win64 System
                RegistryKey SOFTWARE = keylm.OpenSubKey(@"SOFTWARE\Wow6432Node\");
                // The presence of the Wow6432Node key is the 64-bit test. On a 64-bit system the
                // first pass reads the 32-bit registry view under Wow6432Node with the Framework
                // folder, and the second pass, further down, reads the native keys with
                // Framework64.
                bool is64 = (SOFTWARE != null);
                // Gathers the framework names found in one pass, separated by spaces; each pass
                // prints it on one report line.
                string vstrs = "";
                string SOFTWAREdir;
                if (is64)
                    SOFTWAREdir = @"SOFTWARE\Wow6432Node\";
                else
                    SOFTWAREdir = @"SOFTWARE\";

                //policy
                SOFTWARE = keylm.OpenSubKey(SOFTWAREdir + @"Microsoft\.NETFramework\policy\v1.0");
                if (SOFTWARE != null)
                {
                    try
                    {
                        // The Install value is read as a string and compared with "1". A missing
                        // value gives null and ToString throws, which the inner catch logs without
                        // affecting the other versions.
                        if (SOFTWARE.GetValue("Install").ToString().Equals("1", StringComparison.OrdinalIgnoreCase))
                        {
                            vstrs = ".Net FrameWork 1.0";
                        }
                    }
                    catch (Exception get)
                    {
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Info("Get .NETFramework 1.0:" + get.ToString());
                        }
                    }
                }

                SOFTWARE = keylm.OpenSubKey(SOFTWAREdir + @"Microsoft\NET Framework Setup\NDP\v1.1.4322");
                if (SOFTWARE != null)
                {
                    try
                    {
                        // The mscorlib.dll version line depends only on the file being present in
                        // the matching Framework folder, not on the Install value read next.
                        filename = sysdir + @"\Microsoft.NET\Framework\v1.1.4322\mscorlib.dll";
                        if (File.Exists(filename))
                        {
                            FileVersionInfo v = FileVersionInfo.GetVersionInfo(filename);
                            strVersions += "\r\n .net 1.1 mscorlib.dll Version:  " + v.FileVersion + @"
";
                        }
                    }
                    catch (Exception get)
                    {
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Info("Get .NETFramework 1.1  \\v1.1.4322\\mscorlib.dll version :  " + get.ToString());
                        }
                    }

                    try
                    {
                        if (SOFTWARE.GetValue("Install").ToString().Equals("1", StringComparison.OrdinalIgnoreCase))
                        {
                            vstrs += "  .Net FrameWork 1.1";
                        }
                    }
                    catch (Exception get)
                    {
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Info("Get .NETFramework 1.1:" + get.ToString());
                        }
                    }
                }

                SOFTWARE = keylm.OpenSubKey(SOFTWAREdir + @"Microsoft\NET Framework Setup\NDP\v2.0.50727");
                if (SOFTWARE != null)
                {
                    try
                    {
                        filename = sysdir + @"\Microsoft.NET\Framework\v2.0.50727\mscorlib.dll";
                        if (File.Exists(filename))
                        {
                            FileVersionInfo v = FileVersionInfo.GetVersionInfo(filename);

                            strVersions += "\r\n .net 2.0 mscorlib.dll Version:  " + v.FileVersion + @"
";
                        }
                    }
                    catch (Exception get)
                    {
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Info("Get .NETFramework 2.0  \\v2.0.50727\\mscorlib.dll version :  " + get.ToString());
                        }
                    }

                    try
                    {
                        if (SOFTWARE.GetValue("Install").ToString().Equals("1", StringComparison.OrdinalIgnoreCase))
                        {
                            vstrs += "  .Net FrameWork 2.0";
                        }
                    }
                    catch (Exception get)
                    {
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Info("Get .NETFramework 2.0:" + get.ToString());
                        }
                    }
                }

                SOFTWARE = keylm.OpenSubKey(SOFTWAREdir + @"Microsoft\NET Framework Setup\NDP\v3.0\Setup");
                if (SOFTWARE != null)
                {
                    // The 64-bit pass reads InstallSuccess from the Windows Communication
                    // Foundation subkey of Setup, the 32-bit pass reads it from Setup directly. A
                    // missing subkey leaves rgkKenel null, and the call on it throws into the
                    // catch.
                    if (is64)
                    {
                        try
                        {
                            RegistryKey rgkKenel =
                                SOFTWARE.OpenSubKey("Windows Communication Foundation");
                            if (
                                rgkKenel.GetValue("InstallSuccess").ToString().Equals(
                                    "1",
                                    StringComparison.
                                        OrdinalIgnoreCase))
                            {
                                vstrs += "  .Net FrameWork 3.0";
                            }
                        }
                        catch (Exception get)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get .NETFramework 3.0:" + get.ToString());
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            if (SOFTWARE.GetValue("InstallSuccess").ToString().Equals("1", StringComparison.OrdinalIgnoreCase))
                            {
                                vstrs += "  .Net FrameWork 3.0";
                            }
                        }
                        catch (Exception get)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get .NETFramework 3.0:" + get.ToString());
                            }
                        }
                    }
                }

                // The first pass's summary line is only written when at least one framework was
                // found.
                if (vstrs != "")
                {
                    strVersions += "\r\n .Net FrameWork  Versions :  " + vstrs + @"
";
                }

                if (is64)
                {
                    // Cleared so that the names found in the native view are reported on their own
                    // line.
                    vstrs = "";

                    //policy
                    SOFTWARE = keylm.OpenSubKey(@"SOFTWARE\Microsoft\.NETFramework\policy\v1.0");
                    if (SOFTWARE != null)
                    {
                        try
                        {
                            if (SOFTWARE.GetValue("Install").ToString().Equals("1", StringComparison.OrdinalIgnoreCase))
                            {
                                vstrs = ".Net FrameWork 1.0";
                            }
                        }
                        catch (Exception get)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get .NETFramework 1.0:" + get.ToString());
                            }
                        }
                    }

                    SOFTWARE = keylm.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v1.1.4322");
                    if (SOFTWARE != null)
                    {
                        try
                        {
                            filename = sysdir +
                                       @"\Microsoft.NET\Framework64\v1.1.4322\mscorlib.dll";
                            if (File.Exists(filename))
                            {
                                FileVersionInfo v = FileVersionInfo.GetVersionInfo(filename);
                                strVersions += "\r\n .net 1.1 mscorlib.dll Version:  " + v.FileVersion + @"
";
                            }
                        }
                        catch (Exception get)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get .NETFramework 1.1  \\v1.1.4322\\mscorlib.dll version :  " +
                                          get.ToString());
                            }
                        }
                        try
                        {
                            if (SOFTWARE.GetValue("Install").ToString().Equals("1", StringComparison.OrdinalIgnoreCase))
                            {
                                vstrs += "  .Net FrameWork 1.1";
                            }
                        }
                        catch (Exception get)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get .NETFramework 1.1:" + get.ToString());
                            }
                        }
                    }

                    SOFTWARE =
                        keylm.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727");
                    if (SOFTWARE != null)
                    {
                        try
                        {
                            filename = sysdir + @"\Microsoft.NET\Framework64\v2.0.50727\mscorlib.dll";
                            if (File.Exists(filename))
                            {
                                FileVersionInfo v = FileVersionInfo.GetVersionInfo(filename);
                                strVersions += "\r\n .net 2.0 64 bit mscorlib.dll Version:  " + v.FileVersion + @"
";
                            }
                        }
                        catch (Exception get)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get .NETFramework 2.0  \\v2.0.50727\\mscorlib.dll version :  " +
                                          get.ToString());
                            }
                        }
                        try
                        {
                            if (SOFTWARE.GetValue("Install").ToString().Equals("1", StringComparison.OrdinalIgnoreCase))
                            {
                                vstrs += "  .Net FrameWork 2.0";
                            }
                        }
                        catch (Exception get)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get .NETFramework 2.0:" + get.ToString());
                            }
                        }
                    }

                    SOFTWARE =
                        keylm.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0\Setup");
                    if (SOFTWARE != null)
                    {
                        try
                        {
                            if (
                                SOFTWARE.GetValue("InstallSuccess").ToString().Equals(
                                    "1",
                                    StringComparison.
                                        OrdinalIgnoreCase))
                            {
                                vstrs += "  .Net FrameWork 3.0";
                            }
                        }
                        catch (Exception get)
                        {
                            if (mLog.IsDebugEnabled)
                            {
                                mLog.Info("Get .NETFramework 3.0:" + get.ToString());
                            }
                        }
                    }
                    if (SOFTWAREdir != null)
                        strVersions += "\r\n .Net FrameWork 64 bit Versions :  " + vstrs + @"
";
                    else
                        strVersions += "\r\n .Net FrameWork Versions:  " + vstrs + @"
";
                }
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Error("CollecVersionMessage failed\r\n" + get.ToString());
                }
            }

            try
            {
                // Connects to the default instance on localhost with Windows authentication, so it
                // needs a login for the account the service runs as. No server or no default
                // instance makes Open throw, and the error is logged.
                string ConnStr =
                    "Data Source=localhost;Initial Catalog=master;Integrated Security=SSPI";
                string sqlstr =
                    "SELECT SERVERPROPERTY('productversion'), SERVERPROPERTY ('productlevel'), SERVERPROPERTY ('edition')";
                System.Data.SqlClient.SqlConnection conn =
                    new System.Data.SqlClient.SqlConnection(ConnStr);
                conn.Open();
                System.Data.SqlClient.SqlCommand sqlcommand =
                    new System.Data.SqlClient.SqlCommand(sqlstr, conn);
                // The query returns one row holding the product version, level and edition,
                // printed on one line.
                System.Data.SqlClient.SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                while (sqlreader.Read())
                {
                    strVersions += "\r\n Local SQL Server Instances:\r\n The Default SQL Server Instance :  " +
                                   sqlreader[0] + "   " + sqlreader[1] + "   " + sqlreader[2] +
                                   @"
";
                }
                conn.Close();
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Getting the SQL Version Error:" + get.ToString());
                }
            } //ignore this

            try
            {
                RegistryKey rk = Registry.LocalMachine;
                // Second SQL source: the InstalledInstances multi-string value lists instance
                // names, and each instance's MSSQLServer\CurrentVersion key holds its version. An
                // instance without that key is skipped; a missing value makes strInstances null
                // and ends the loop in the catch.
                RegistryKey rk2 = rk.OpenSubKey(@"software\Microsoft\Microsoft SQL Server");
                string[] strInstances = (string[])rk2.GetValue("InstalledInstances");
                for (int i = 0; i < strInstances.Length; i++)
                {
                    string registryPath = strInstances[i] + @"\MSSQLServer\CurrentVersion";
                    RegistryKey rk3 = rk2.OpenSubKey(registryPath);
                    if (rk3 != null)
                    {
                        string sqlVersion = rk3.GetValue("CurrentVersion").ToString();
                        strVersions += " SQLDataBase Instance Name:" + strInstances[i] +
                                       "\t SQLDataBase Instance Version: " + sqlVersion + "\r\n";
                    }
                }
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Getting the SQL Version Error:" + get.ToString());
                }
            } //ignore this

            try
            {
                // Starts from a default struct, so if GetTimeZone throws, standardName stays null
                // and the line below prints an empty name.
                TimeZoneInformation tmp = new TimeZoneInformation();
                try
                {
                    tmp = GetTimeZone();
                }
                catch (Exception get)
                {
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Info("Getting TimeZone Error: " + get.ToString());
                    }
                }
                strVersions += "\r\n Time Zone Name:  " + tmp.standardName + @"
";

                // DateTime.Now is converted to text with the current culture's format.
                strVersions += @"
 Time: " + DateTime.Now + @"
";
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("Getting TimeZone Error: " + get.ToString());
                }
            } //ignore this


            string dir = "";

            try
            {
                //use distribute/data f as the standard for others
                dir = Assembly.GetExecutingAssembly().Location;
                // Drops the file name and its folder to reach the install root.
                idx = dir.LastIndexOf('\\');
                //locate the parent dir of bin/distribute/data
                if (idx > 0)
                {
                    idx--;
                    // Searches back from idx over idx characters, i.e. positions 1 to idx. For
                    // example, "C:\Agent\bin\x.dll" has its last backslash at 12, idx becomes 11,
                    // the search finds 8, and dir becomes "C:\Agent".
                    idx = dir.LastIndexOf('\\', idx, idx);
                }
                if (idx > 0)
                    dir = dir.Substring(0, idx);

                // A leading quote is removed so the paths built from dir below are usable.
                if (dir.StartsWith("\"", StringComparison.OrdinalIgnoreCase))
                    dir = dir.Substring(1);
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Log(JallaZa.Error, "essageClass00549", get.ToString());
                }
            }

            //create \Ralmeno\Logs\Versions.txt
            try
            {
                string logdir = dir + "\\Ralmeno\\Logs";

                // Deleting the folder removes anything already collected into Ralmeno\Logs, so
                // this must run before the event log backups and file copies, not after. A failed
                // delete is ignored and stale files stay.
                if (Directory.Exists(logdir))
                {
                    try
                    {
                        Directory.Delete(logdir, true);
                    }
                    catch (Exception)
                    {
                        //if clear failed, just ignore it and continue
                    }
                }

                try
                {
                    Directory.CreateDirectory(logdir);
                }
                catch (Exception)
                {
                    //if create failed, just ignore it and continue
                }

                FileStream rf = null;
                try
                {
                    // Reads data\version.txt in 1024-byte chunks, and each chunk gets its own
                    // label line, so a 1500-byte file appears as two labelled pieces of 1024 and
                    // 476 bytes. A missing file is logged and the report is written without it.
                    using (FileStream vf = File.OpenRead(dir + "\\data\\version.txt"))
                    {
                        Byte[] by = new Byte[1024];
                        UTF8Encoding temp = new UTF8Encoding(true);
                        int read;
                        while ((read = vf.Read(by, 0, by.Length)) > 0)
                        {
                            strVersions += "\r\n DocAve Client Version : " + temp.GetString(by, 0, read) + "\r\n";
                        }
                    }
                }
                catch (Exception get)
                {
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Log(JallaZa.Error, "essageClass00583", get.ToString());
                    }
                }

                string filename2 = logdir + @"\Versions.txt";

                try
                {
                    // FileMode.Create replaces any earlier Versions.txt rather than appending to
                    // it.
                    rf = File.Open(filename2, FileMode.Create);
                }
                catch (Exception get)
                {
                    mLog.Error("Create file Versions.txt Error: " + get.ToString());
                }

                // The true flag only affects GetPreamble, which is never written, so Versions.txt
                // is UTF-8 without a byte-order mark.
                UTF8Encoding utf8 = new UTF8Encoding(true);

                // GetByteCount gives the same length as the GetBytes array, so the whole report
                // goes out in one write.
                rf.Write(utf8.GetBytes(strVersions), 0, utf8.GetByteCount(strVersions));

                rf.Close();
            }
            catch (Exception get)
            {
                //写失败推出
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info(@"Getting versionsfile failed
" + get.ToString());
                }
            }
        }

        /// <summary>
        /// Verify SP2007/2010 installed.
        /// </summary>
        /// <param name="winKeyPath">The {GUID} Key path at 'HKLM\SOFTWARE\Microsofot\Windows\CurrentVersion\Uninstall\'</param>
        /// <param name="displayName">The product display name.</param>
        /// <returns></returns>
        private static bool keyNameExists(string winKeyPath, string displayName)
        {
            // Looks in the native Uninstall view first and tries the Wow6432Node view only when
            // that key is absent. A present native key whose DisplayName does not match returns
            // false without checking the other view.
            string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
            string keyOfProduct = key + winKeyPath;
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keyOfProduct,
                                                                  false);
            try
            {
                if (regKey != null)
                {
                    // A key without DisplayName gives null here and ToString throws. The finally
                    // block still closes the key, and the exception reaches the caller's catch.
                    if (regKey.GetValue("DisplayName").ToString().
                            StartsWith(displayName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                else
                {
                    //for 64 bit
                    string keyFor64Bit = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";
                    string fullKeyOf64Bit = keyFor64Bit + winKeyPath;
                    regKey = Registry.LocalMachine.OpenSubKey(fullKeyOf64Bit, false);
                    //if not null, i say it locates on 64 bit platform, and have installed spsKey
                    if (regKey != null)
                    {
                        if (regKey.GetValue("DisplayName").ToString().
                                StartsWith(displayName, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }
            finally
            {
                // Runs on the match return, the false return and the exception path alike; regKey
                // holds whichever view was opened last.
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// GetSystempath
        /// </summary>
        /// <returns></returns>
        public static string GetSystempath()
        {
            // Applies the same parent-of-system-directory rule as the start of
            // CollecVersionMessage and also removes a leading quote. Returns null when the lookup
            // throws.
            string sysdir;
            try
            {
                sysdir = Environment.SystemDirectory;
                int idx = sysdir.LastIndexOf('\\');
                if (idx > 0)
                {
                    sysdir = sysdir.Substring(0, idx);
                }

                if (sysdir.StartsWith("\""))
                    sysdir = sysdir.Substring(1);

            }
            catch (Exception get)
            {
                // Logged as a warning with an Error entry type.
                mLog.Warn("Can't get the systemdir" + get.Message,
                          EventLogEntryType.Error);
                sysdir = null;
            }
            return sysdir;
        }

        public static void Getlogfiles()
        {
            // Every step below has its own catch, so a failed backup does not stop the VCEnv.cfg
            // copy; the outer catch only covers errors outside them.
            try
            {
                string dir = "";

                try
                {
                    //use distribute/data f as the standard for others
                    dir = Assembly.GetExecutingAssembly().Location;
                    // Same install-root rule as in CollecVersionMessage: the executable's file
                    // name and its folder are removed.
                    int idx = dir.LastIndexOf('\\');
                    //locate the parent dir of bin/distribute/data
                    if (idx > 0)
                    {
                        idx--;
                        idx = dir.LastIndexOf('\\', idx, idx);
                    }
                    if (idx > 0)
                        dir = dir.Substring(0, idx);

                    if (dir.StartsWith("\""))
                        dir = dir.Substring(1);
                }
                catch (Exception get)
                {
                    mLog.Log(JallaZa.Error, "essageClass00672", get.ToString());
                }

                //取得对应操作系统的日志执行类型.需要保存的日志中对应的文件的后缀名
                string log_ext = ".evt";
                WinVersion os = new WinVersion();
                string os_name = os.GetVersionName().ToLower();
                // The .evtx extension is used only when the OS name contains "vista"; any other
                // name gets .evt.
                if (os_name.IndexOf("vista") >= 0)
                {
                    log_ext = ".evtx";
                }
                //chg the current directory the system dir
                Environment.CurrentDirectory = Environment.GetEnvironmentVariable("windir");

                // The backup targets sit in Ralmeno\Logs under the install root and are named
                // after the product log and the Application log.
                string msgvce = dir + @"\Ralmeno\Logs\" + strCEorIBMLog + log_ext;
                string msgapp = dir + @"\Ralmeno\Logs\Application" + log_ext;

                // Both logs are opened on the local machine. The handles and backup results are
                // not checked, so a failed open or backup is not reported in the log.
                int vc_handle = OpenEventLog(".", strCEorIBMLog);
                int app_handle = OpenEventLog(".", "Application");
                try
                {
                    BackupEventLog(vc_handle, msgvce);


                    BackupEventLog(app_handle, msgapp);
                }
                catch (Exception get)
                {
                    mLog.Log(JallaZa.Error, "essageClass00691", get.ToString());
                }

                try
                {
                    // Creating an empty VCEnv.cfg first means the file exists even when the copy
                    // below fails, for example because data\VCEnv.cfg is missing; a successful
                    // copy overwrites it.
                    FileStream temp = File.Create(dir + @"\Ralmeno\Logs\VCEnv.cfg");
                    temp.Close();
                }
                catch (Exception get)
                {
                    mLog.Log(JallaZa.Error, "essageClass00699", get.ToString());
                }

                try
                {
                    File.Copy(dir + @"\data\VCEnv.cfg", dir + @"\Ralmeno\Logs\VCEnv.cfg", true);
                }
                catch (Exception get)
                {
                    mLog.Log(JallaZa.Error, "essageClass00708", get.ToString());
                }

                if (mLog.IsDebugEnabled)
                {
                    // Marks that the event log step finished; written only with debug logging on.
                    mLog.Log(JallaZa.Debug, "essageClass00710", "");
                }
            }
            catch (Exception get)
            {
                mLog.Log(JallaZa.Error, "essageClass00714", get.ToString());
            }
        }

        /// <summary>
        /// Returns a table keyed by "&lt;root&gt;\jobs" and "&lt;root&gt;\Logs", each mapped to the
        /// names of its subfolders that pass the criteria for that folder.
        /// </summary>
        private static Hashtable FindCanBeLogsFolders(String Rootdir)
        {
            Hashtable hsCanBeLogsFolders = new Hashtable();//params 1 for parent dir , params 2 for Criterial folder lists to be collected
            // A trailing backslash is added so that "jobs" and "Logs" appended below form child
            // paths.
            if (!Rootdir.EndsWith("\\"))
                Rootdir = Rootdir + "\\";
            List<string> lstCriterial = new List<string>();//give the  default check criterial
            lstCriterial.Add("RP");
            lstCriterial.Add("CM");
            lstCriterial.Add("DM");
            // The same list is cleared and refilled after this call, which works because
            // PrecessCollectSpecialFolder only reads it while running and stores a new list. A
            // missing jobs or Logs folder makes GetDirectories throw, and the exception leaves
            // this method.
            PrecessCollectSpecialFolder(ref hsCanBeLogsFolders, Rootdir + "jobs", lstCriterial, true);
            lstCriterial.Clear();
            // "LogToFile" is not a name prefix: PrecessCollectSpecialFolder treats it as a switch
            // to date-pattern matching.
            lstCriterial.Add("EventHandlerLogs");
            lstCriterial.Add("CL_");
            lstCriterial.Add("LogToFile");
            PrecessCollectSpecialFolder(ref hsCanBeLogsFolders, Rootdir + "Logs", lstCriterial, true);
            return hsCanBeLogsFolders;
        }
        private static void PrecessCollectSpecialFolder(ref Hashtable folders, string ParentDir, List<string> Criterial, Boolean JustFolder)
        {
            // One or two digits, a dash, one or two digits, a dash and four digits, matched
            // anywhere in the name because the pattern has no anchors. The leading digit of each
            // short part is limited to 0-1 and 0-3.
            string logRegexPatteren = @"[0-1]?[0-9][-][0-3]?[0-9][-][0-9]{4}";
            String RootDir = ParentDir;
            List<string> lstFolders = new List<string>();
            System.IO.DirectoryInfo Droot = new System.IO.DirectoryInfo(RootDir);
            System.IO.DirectoryInfo[] subfolders = Droot.GetDirectories();
            foreach (System.IO.DirectoryInfo di in subfolders)
            {
                // Criteria are tried in list order and the break stops at the first hit, so each
                // subfolder is listed at most once.
                foreach (string str in Criterial)
                {
                    if (!str.Equals("LogToFile", StringComparison.OrdinalIgnoreCase))
                    {
                        if (di.Name.StartsWith(str, StringComparison.OrdinalIgnoreCase))
                        {
                            lstFolders.Add(di.Name);
                            break;
                        }
                    }
                    else
                    {
                        Regex reg = new Regex(logRegexPatteren);
                        if (reg.IsMatch(di.Name))
                        {
                            lstFolders.Add(di.Name);
                            break;
                        }
                    }
                }
            }
            // Hashtable.Add throws on a repeated key, so each ParentDir can be added to a table
            // only once.
            folders.Add(RootDir, lstFolders);
        }

        private static void GetFolderAsLogs(Hashtable folders)
        {
            string DesPath = string.Empty, RootDir = string.Empty;
            List<string> Parameters = null;
            System.IO.DirectoryInfo Sourcefolder = null;
            foreach (System.Collections.DictionaryEntry di in folders)
            {
                RootDir = di.Key.ToString();
                if (string.IsNullOrEmpty(DesPath))
                {
                    // Every key in the table shares one parent (the install root), so the
                    // destination taken from whichever entry comes first is the same. For example,
                    // "C:\Agent\jobs" gives "C:\Agent\Ralmeno\Logs\".
                    DesPath = RootDir.Substring(0, RootDir.LastIndexOf(@"\"));
                    DesPath = DesPath + @"\Ralmeno\Logs\";
                    if (!Directory.Exists(DesPath))
                        Directory.CreateDirectory(DesPath);
                }
                // Each value is the list of subfolder names that PrecessCollectSpecialFolder
                // stored for this parent folder.
                Parameters = (List<string>)di.Value;
                foreach (string dir in Parameters)
                {
                    // Each listed subfolder is copied as a whole straight under DesPath and keeps
                    // its own name.
                    Sourcefolder = new DirectoryInfo(RootDir + @"\" + dir);
                    CopyFolderToDes(Sourcefolder, DesPath);
                }
            }

        }
        private static void CopyFolderToDes(System.IO.DirectoryInfo Di, string DesPath)
        {
            // For example, copying "C:\Agent\Logs\CL_1" with DesPath "C:\Agent\Ralmeno\Logs\"
            // targets "C:\Agent\Ralmeno\Logs\CL_1". DesPath must end with a backslash, which is
            // why the recursive call adds one.
            DesPath = DesPath + Di.Name;
            // Removing an earlier copy first means files that are gone from the source do not
            // remain in the target.
            if (Directory.Exists(DesPath))//delete the destination files
                Directory.Delete(DesPath, true);//recursion delete
            Directory.CreateDirectory(DesPath);
            //Copy the files
            foreach (System.IO.FileInfo f in Di.GetFiles())
            {
                // Files are copied before subfolders, overwriting same-named files; the recursion
                // then repeats the delete-and-copy for each child.
                File.Copy(f.FullName, DesPath + @"\" + f.Name, true);
            }
            //Recursion the child folder
            foreach (System.IO.DirectoryInfo ChildDi in Di.GetDirectories())
            {
                CopyFolderToDes(ChildDi, DesPath + @"\");
            }
        }


        //For SP2007/CE log capture
        public static void GetOtherFiles()
        {
            // Stays empty if the root lookup throws; the collection steps below then run only if
            // no exception occurred.
            string dir = string.Empty;

            try
            {
                //use distribute/data f as the standard for others
                dir = Assembly.GetExecutingAssembly().Location;
                // Same install-root rule as in CollecVersionMessage.
                int idx = dir.LastIndexOf('\\');
                //locate the parent dir of bin/distribute/data
                if (idx > 0)
                {
                    idx--;
                    idx = dir.LastIndexOf('\\', idx, idx);
                }
                if (idx > 0)
                    dir = dir.Substring(0, idx);

                if (dir.StartsWith("\""))
                    dir = dir.Substring(1);
                // Step order matters: the bin listing runs first and relies on Ralmeno\Logs
                // already existing, while the later copies create the folders they need. Any
                // exception in one step skips the steps after it.
                GetBinFileInfo(dir);
                GetFileLogs(dir);
                // Each entry starts with a backslash because it is appended directly to the
                // install root.
                String[] SCFiles = { @"\data\SP2007\Env.cfg", @"\data\HistoryVersion", @"\data\CIVersion" };
                //In particular,History version & HistoryVersion x64 may not exist
                GetSpecifiedFile(dir, SCFiles);
                GetFolderAsLogs(FindCanBeLogsFolders(dir));
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Log(JallaZa.Error, "essageClass00672", get.ToString());
                }
            }

        }
        private static void GetSpecifiedFile(String sPath, String[] sFileName)
        {
            try
            {
                if (mLog.IsDebugEnabled)
                {
                    // Logged at the start so the debug log shows which root the files are taken
                    // from.
                    mLog.Info("Begin GetSpecifiedFile: " + sPath + @", " + sFileName);
                }
                foreach (String sfName in sFileName)
                {
                    // A missing file is only logged and the loop moves on. An exception from a
                    // copy ends the loop and skips the remaining names.
                    if (File.Exists(sPath + sfName))
                    {
                        // Only the file name is kept, so every listed file lands directly in
                        // Ralmeno\Logs whatever its source folder.
                        string fname = sfName.Substring(sfName.LastIndexOf('\\') + 1);
                        File.Copy(sPath + sfName, sPath + @"\Ralmeno\Logs\" + fname, true);
                    }
                    else
                    {
                        mLog.Info("The file " + sPath + sfName + " does not exist.");
                    }
                }
            }
            catch (Exception get)
            {
                mLog.Warn(@"Cannot download " + sFileName + @": " + get.ToString());
            }
        }
        private static void GetBinFileInfo(string pt)
        {
            try
            {
                // Writes a listing of the whole bin tree to BinariesFiles.txt in Ralmeno\Logs.
                String pd = pt + "\\bin";
                String fn = pt + @"\Ralmeno\Logs\BinariesFiles.txt";
                GetDirectoryFileInfo(pd, fn);
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Log(JallaZa.Error, "essageClass00824", get.ToString());
                }
            }
        }
        private static void GetDirectoryFileInfo(String dPath, string filePath)
        {
            // A missing dPath makes GetDirectories throw before anything is written, and the
            // caller logs it.
            String[] childDir = Directory.GetDirectories(dPath);
            foreach (String dir in childDir)
            {
                GetDirectoryFileInfo(dir, filePath);
            }
            // StreamWriter does not create missing folders, so Ralmeno\Logs must already exist or
            // the listing fails into the caller's catch. Append mode lets each recursive call add
            // its own block; subfolders are written before their parent.
            using (StreamWriter sw = new StreamWriter(filePath, true))
            {
                // The leading "\n" puts an empty line before each folder header.
                sw.WriteLine("\nFolder : " + dPath);
                DirectoryInfo d = new DirectoryInfo(dPath);
                foreach (FileInfo f in d.GetFiles())
                {
                    String name = Convert.ToString(f.Name);
                    String path = Convert.ToString(f.FullName);
                    // The size is whole kilobytes by integer division: 1500 bytes gives "1K" and
                    // 500 bytes gives "0K".
                    String size = Convert.ToString(f.Length / 1024) + "K";
                    String time = Convert.ToString(f.LastWriteTime);
                    // FileVersion is null for a file without a version resource, and the null
                    // concatenates as empty text.
                    String version = FileVersionInfo.GetVersionInfo(path).FileVersion;
                    sw.WriteLine(name + "\t Size:" + size + "\t LastModifyTime:" + time + "\t File Version:" + version +
                                 "\t Path" + path);
                }
            }
        }
        private static void GetFileLogs(String pt)
        {
            try
            {
                // Copies the whole Logs tree into LogFiles. FindCanBeLogsFolders later copies
                // selected Logs subfolders again, directly under Ralmeno\Logs.
                String pLogsFiel = pt + "\\Logs";
                //temp file 
                String fLogsFile = pt + @"\Ralmeno\Logs\LogFiles";
                CopyDirectory(pLogsFiel, fLogsFile);
            }
            catch (Exception get)
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Log(JallaZa.Error, "essageClass00866", get.ToString());
                }
            }
        }
        private static void CopyDirectory(String fromPath, String toPath)
        {
            // A missing fromPath throws here, before any folder is created, and GetFileLogs logs
            // it.
            String[] childFromPath = Directory.GetDirectories(fromPath);
            foreach (String fPath in childFromPath)
            {
                // Maps each source subfolder to the matching place under the target. For example,
                // "C:\Agent\Logs\a" becomes "C:\Agent\Ralmeno\Logs\LogFiles\a". Children are
                // copied first; CreateDirectory builds any missing parents.
                CopyDirectory(fPath, fPath.Replace(fromPath, toPath));
            }
            // Needed for a folder with no subfolders; when children were copied, their
            // CreateDirectory calls have already made this path.
            if (!Directory.Exists(toPath))
            {
                Directory.CreateDirectory(toPath);
            }
            DirectoryInfo di = new DirectoryInfo(fromPath);
            foreach (FileInfo files in di.GetFiles())
            {
                // Same-named files are overwritten, but the target is not cleared first, so files
                // from an earlier copy stay.
                File.Copy(files.FullName, toPath + @"\" + files.Name, true);
            }
        }
    }
}
