/*
 * Holds native-call helpers that read machine information, plus the main form's shared static
 * state and several install steps. getagentsysteminfo wraps kernel32 calls and a registry read to
 * report processor count, memory, system time and processor speed. The Form1 part keeps old and
 * new socket, SSL and service settings, language resources and flags in statics so other forms and
 * steps can read them. Its steps compare what was installed before (the has* flags) with what is
 * checked now: ConfigBlobCom installs or removes a shared component, ReStartIIS asks the user
 * before running iisreset, and DeleteInsharepointSearch restores a backed-up search page and
 * removes its assembly. Each step catches its own exceptions and logs them rather than throwing to
 * the caller.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Management;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.DirectoryServices;

namespace ElbeTix
{
    #region Form define
    public class getagentsysteminfo
    {
        /// <summary>
        /// Sequential layout lets the marshaller fill the fields in the order of the native
        /// system-information structure. The pointer-sized members use UIntPtr so the layout fits
        /// both 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CPU_INFO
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
        public static extern void GetSystemInfo(ref CPU_INFO cpuinfo);

        /// <summary>
        /// Returns the processor count that GetSystemInfo writes into the struct and ignores the
        /// other fields.
        /// </summary>
        public static int getcupnum()
        {
            CPU_INFO info=new CPU_INFO ();

            GetSystemInfo(ref info);

            return (int)info.dwNumberOfProcessors;
        }

        [DllImport("kernel32")]
        public static extern void GetSystemDirectory(System.Text.StringBuilder SysDir, int count); 

        /// <summary>
        /// Every field is a 32-bit uint, so each value it carries is at most 4,294,967,295.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORY_INFO
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }

        [DllImport("kernel32")]
        public static extern void GlobalMemoryStatus(ref MEMORY_INFO meminfo);

        /// <summary>
        /// The field order matches the native system-time structure, and GetSystemTime fills it
        /// with the current time in UTC.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME_INFO
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32")]
        public static extern void GetSystemTime(ref SYSTEMTIME_INFO stinfo);

        public static int GetCPUFrequency()
        {
            // Only the key for processor 0 is read, and its value is returned as the result for
            // the whole machine.
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
            object ob = rk.GetValue("~MHz");

            // The ~MHz value is a registry DWORD, which GetValue boxes as an int, so the unboxing
            // cast matches that type.
            int mhz = (int)ob;
         
            return mhz;
        }
    }

    

    internal partial class Form1 : Form
    {

        
        private static bool flagArchive = false;//2010 archiver flag

        public static bool canclose=false;
        public static bool SPSMigration = false;////(SPS migration)
        public static bool MigratorDirect = false;////(migration tool)
        public static bool SSLchange = false;////when the ssl mode has been changed
        public static bool UseIpv6 = false;////(whether to use ipv6)
        /// <summary>
        /// ReStartIIS compares each old and new pair, and any difference sets SSLchange.
        /// </summary>
        public static string socketMode="0";////old socket mode
        public static string sslMode="0";////old ssl mode
        public static string socketModeNew="0";////new socket mode
        public static string sslModeNew="0";////new ssl mode
        public static string oldServiceName = "";////old configvault service name
        public static string oldServicePort = "";////old configvault service port

        public static string oldHostName = "";
        public static string oldHostFullName = "";
        public static string oldAgentPort = "";
        public static long oldagenttype = 0;
        public static string SSLtype = "";////Socket modify choose option
        public static string NewSSLtype = "";////Socket option change(Old SSL mode -> New SSL mode )
        public static string newServiceName = "";////new configvault service name
        public static string TypeString = "";
        /// <summary>
        /// One static logger for the declaring type, found through reflection and shared by every
        /// step here.
        /// </summary>
        public static  EvtaBex myLog = EvtaBex.GetInstance (MethodBase .GetCurrentMethod().DeclaringType );
        private void ConfigBlobCom()
        {
            try
            {
                // Nothing changes when JudgeHasProduct reports the named product as present.
                // Otherwise the component follows the three agent check boxes.
                if (!AveAgentCheck.JudgeHasProduct("ralmeno", "DocAveBlobCom", myLog))
                {
                    // Install case: none of the three agents was present before and at least one
                    // is checked now, for example hasArchiver false and Archiver checked.
                    if ((!hasArchiver) && (!hasExtender) && (!hasConnector))
                    {
                        if (Archiver.Checked || ExtenderAgent.Checked || ConnectorAgent.Checked)
                        {

                            // FlagSP10 chooses which command word AveService.BlobCom receives.
                            if (Form1.FlagSP10)
                            {
                                AveService.BlobCom("InstallBlobCom");
                            }
                            else
                            {
                                AveService.BlobCom("install ");
                            }
                        }
                    }
                    // Uninstall case: at least one of the three was present and all three are now
                    // unchecked. If some were present and some are still checked, neither branch
                    // acts.
                    if (hasArchiver || hasExtender || hasConnector)
                    {
                        if ((!Archiver.Checked) && (!ExtenderAgent.Checked) && (!ConnectorAgent.Checked))
                        {

                            if (Form1.FlagSP10)
                            {
                                AveService.BlobCom("UninstallBlobCom");
                            }
                            else
                            {
                                AveService.BlobCom("uninstall ");
                            }
                        }
                    }
                }
            }
            catch(Exception exp)
            {
                Form1.myLog.Error("ConfigBlobCom() error:" + exp.ToString());
            }
        }
        private void ReStartIIS()
        {
            try
            {
                // SSLchange is only ever set to true here, so once a mode change has been seen it
                // stays true for later calls.
                if ((socketMode != socketModeNew) || (sslMode != sslModeNew))
                {
                    SSLchange = true;
                }
                // && binds tighter than ||, so "(Archiver or FileMigrator or CheckBoxItem checked)
                // && SSLchange" is one term. Each other term fires when an agent that was absent
                // is now checked. Example: hasExtender false and ExtenderAgent checked shows the
                // prompt even without an SSL change.
                if ((!hasArchiver && Archiver.Checked) || (Archiver.Checked || FileMigrator.Checked || CheckBoxItem.Checked) && SSLchange || (!hasLotusMoss && MigrationMossAgent.Checked) || (!hasLiveLink && LivelinkMigrationMossAgent.Checked) || (!hasSiteBin && SiteBinAgent.Checked) || (!hasExtender && ExtenderAgent.Checked) || (!hasFileshareAgent && FileshareAgent.Checked) || (!hasMultimediaAgent && MultimediaAgent.Checked))
                {
                    iisynForm = new IISYNForm();
                    iisynForm.YNForm_LB_ErrorMessage.Text = rm.GetString("L0049", culture);
                    iisynForm.ShowDialog();
                    // The answer can still be read after Dispose because IISYNForm.isNext is
                    // static.
                    iisynForm.Dispose();
                    if (IISYNForm.isNext == true)
                    {
                        RestartIIS = true;
                    }
                    // RestartIIS is static and is not reset here, so a yes from an earlier prompt
                    // still triggers the restart even if this prompt is declined.
                    if (RestartIIS == true)
                    {
                        try
                        {
                            Process ps = new Process();
                            ps.StartInfo.FileName = "iisreset";
                            ps.StartInfo.UseShellExecute = false;
                            ps.StartInfo.WorkingDirectory = System.Environment.SystemDirectory;
                            ps.StartInfo.CreateNoWindow = true;
                            ps.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // WaitForExit blocks until iisreset finishes, so the steps after this
                            // run against a web server that has already restarted.
                            ps.Start(); ps.WaitForExit();
                            ps.Dispose();
                        }
                        catch (Exception ex)
                        {
                            myLog.Error(log.GetString("L0023", culture), ex);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Form1.myLog.Error("ReStartIIS() error:" + exp.ToString());
            }
        }
        private void DeleteInsharepointSearch()
        {
            try
            {
                string webSitePath = GetParameter.GetWebSitePhysicalPath();
                string layoutsPath = string.Empty;
                // The two strings are joined with no separator, so webSitePath must end with a
                // backslash. The image path below starts with one instead.
                layoutsPath = webSitePath + @"TEMPLATE\LAYOUTS";
                // The .ave file is the saved copy of the page, and it is moved back over the
                // current page.
                if (File.Exists(layoutsPath + @"\osssearchresults.aspx.ave"))
                {
                    if (File.Exists(layoutsPath + @"\osssearchresults.aspx"))
                    {
                        // File.Move throws when the destination exists, so the current page is
                        // deleted first.
                        File.Delete(layoutsPath + @"\osssearchresults.aspx");
                    }
                    File.Move(layoutsPath + @"\osssearchresults.aspx.ave", layoutsPath + @"\osssearchresults.aspx");
                }
                if (File.Exists(webSitePath + @"\TEMPLATE\IMAGES\searchlicense.png"))
                {
                    File.Delete(webSitePath + @"\TEMPLATE\IMAGES\searchlicense.png");
                }

                // Removes the search assembly from the global assembly cache even when no page
                // backup was found.
                AveService.UninstallGACDll("AveSP2007InSharePointSearch", GetParameter.getpath(), myLog);
            }
            catch (Exception exp)
            {
                Form1.myLog.Error("DeleteInsharepointSearch() error:" + exp.ToString());
            }
        }
        public delegate void  CheckBoxEnableSet(bool en,CheckBox cb);
        public delegate void PictureBoxVisibleSet(bool en, PictureBox pb);
        /// <summary>
        /// Unicode marshalling maps each string member to a wide-character pointer in the native
        /// workstation-user structure, in this field order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WKSTA_USER_INFO_1
        {
            public string wkui1_username;
            public string wkui1_logon_domain;
            public string wkui1_oth_domains;
            public string wkui1_logon_server;
        }

        #region  _Tip vars_
        public static string farmname = "";
        #endregion

        #region Variables

        public static bool RestartIIS = false;
        public static bool hasAdmin = false;
        #endregion

        #region Culture

        /// <summary>
        /// A null culture makes every rm.GetString and log.GetString call use the thread's current
        /// UI culture.
        /// </summary>
        public static CultureInfo culture = null;
        public static ResourceManager rm = null;
        /// <summary>
        /// log resource manager;
        /// </summary>
        public static ResourceManager log = null;
        #endregion

        public static int wsConfigOKorCancel = 0;
        /// <summary>
        /// ArchiverWarningForm compares this value with exactly "Japanese"; any other value selects
        /// the English table.
        /// </summary>
        public static string Language = "English";



    }


    #endregion

}
