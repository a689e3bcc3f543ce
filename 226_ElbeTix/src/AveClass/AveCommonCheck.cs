/*
 * Detects which SharePoint releases are present on the local machine and gathers host identity
 * details. SharePointTypeCheck chains the IsMOSS*Installed probes, each of which reads the
 * "SharePoint" value under a versioned Web Server Extensions registry key, and stores a label in
 * the shared static SPSType. GetSPVersion instead builds a flag sum from installed-product checks
 * and falls back to the installType attribute read by GetAttributesFromVCEnv. The host name
 * helpers use DNS, the process environment and WMI. Every method catches its own exceptions, logs
 * them through Form1.myLog and returns a fallback value instead of throwing.
 */
using System;
using System.Security.Principal;
using System.Xml;
using System.Net;
using Microsoft.Win32;
using ElbeTix;
using System.Diagnostics;
using System.Management;

namespace ElbeTix.AveClass
{
    class AveCommonCheck
    {
        /// <summary>
        /// Label written by SharePointTypeCheck: "sp2010", "sp07", "sp03" or "nosp", or null after
        /// a failed check.
        /// </summary>
        public static string SPSType ;

        // returns true if SharePoint of the given registry version is installed
        private static bool GetRegistryKey(string keyversion)
        {
            try
            {
                // The native path and the Wow6432Node path are both opened, so the entry is found
                // in either registry view. The native key is checked first, and the other is
                // checked only if the first is absent or its value is not "Installed".
                RegistryKey myreg32, myreg64;
                //get //HKEY_LOCAL_MACHINE/SOFTWARE/Microsoft/Shared Tools/Web Server Extensions/keyversion 
                string desKeyPath = @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\" + keyversion;
                string desKeyPathFor64 = @"SOFTWARE\Wow6432Node\Microsoft\Shared Tools\Web Server Extensions\" + keyversion;

                myreg32 = Registry.LocalMachine.OpenSubKey(desKeyPath);
                myreg64 = Registry.LocalMachine.OpenSubKey(desKeyPathFor64);
                // The comparison ignores case, so "installed" also counts. A missing key gives
                // null and is skipped. Any exception, for example from reading the value, is
                // logged and yields false.
                if (null != myreg32 && 
                    string.Compare (myreg32.GetValue("SharePoint").ToString(), "Installed",StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
                else if (null != myreg64 &&
                    string.Compare (myreg64.GetValue("SharePoint").ToString(), "Installed",StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Form1.myLog.Error("GetRegistryKey() error:" + e.ToString());
                return false;
            }
        }

        public static bool IsMOSS2010Installed()
        {
            try
            {
                if (GetRegistryKey("14.0")) ///2010  MOSS2010
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Form1.myLog.Error("IsMOSS2010Installed() error:" + e.ToString());
                return false;
            }
        }

        public static bool IsMOSS2007Installed()
        {
            try
            {
                if (GetRegistryKey("12.0")) ///2007  MOSS2007
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Form1.myLog.Error("IsMOSS2007Installed() error:" + e.ToString());
                return false;
            }
        }

        public static bool IsMOSS2003Installed()
        {
            try
            {
                if (GetRegistryKey("6.0")) ///2003
                    return true;

                return false;
            }
            catch (Exception e)
            {
                Form1.myLog.Error("IsMOSS2003Installed() error:" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Probes run from newest to oldest and stop at the first hit, so a machine with both 2010
        /// and 2007 reports "sp2010". The result is also kept in SPSType for other callers.
        /// </summary>
        public static string SharePointTypeCheck()
        {
            try
            {
                if (IsMOSS2010Installed())
                    SPSType = "sp2010";
                else if (IsMOSS2007Installed())
                    SPSType = "sp07";
                else if (IsMOSS2003Installed())
                    SPSType = "sp03";
                else if (IsMOSS2007Installed() && IsMOSS2003Installed())
                    SPSType = "sp03&07";
                else
                    SPSType = "nosp"; 
            }
            catch (Exception e)
            {
                Form1.myLog.Error("SharePointTypeCheck() error:" + e.ToString());
                SPSType = null;
            }

            return SPSType;
        }

        //read VC Env xml, get value of attribute
        public static string GetAttributesFromVCEnv(string aType)
        {
            try
            {
                string aValue = string.Empty;
                XmlNode rootNode = null;
                XmlElement rootE = null;
                rootNode = GetParameter.ReadVCEnv();
                rootE = rootNode as XmlElement;

                if (rootE.HasAttribute(aType))
                {
                    aValue = rootE.Attributes[aType].Value;
                }

                return aValue;
            }
            catch (Exception e)
            {
                Form1.myLog.Error("GetAttributesFromVCEnv() error:" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Gets SharePoint version.
        /// </summary>
        /// <returns>  2:2007  4:2010  3:2007&2010  1:2003  5:2003&2010  6:2003&2007  7:2003&2007&2010</returns>
        public static int GetSPVersion()
        {
            // The result is a sum of flags: 1 for the 2003-era products, 2 for the 2007 and WSS
            // 3.0 products, and 4 for the 2010 products. Each flag is added once if any of its
            // upgrade-code and name pairs is reported by AveAgentCheck.keyNameExists. For example,
            // 2007 and 2010 together give 2 + 4 = 6, and all three give 7.
            int ret = 0;          
            try
            {
                string WSSv3Name = "Microsoft Windows SharePoint Services 3.0";
                string WSSv3UpgradeCode = @"{90120000-1014-0000-0000-0000000FF1CE}";
                string WSSv3AdminKitUpgradeCode = @"{90120000-1014-0000-1000-0000000FF1CE}";
                string MOSSv12Name = "Microsoft Office SharePoint Server 2007";
                string MOSSv12ServerUpgradeCode = @"{90120000-110D-0000-0000-0000000FF1CE}";
                string MOSSv12PUpgradeCode = @"{90120000-110D-0000-1000-0000000FF1CE}";
                string MOSSv11Name = "Microsoft Office SharePoint Portal Server 2003";
                string MOSSv11UpgradeCode = @"{610F491D-BE5F-4ED1-A0F7-759D40C7622E}";
                string SPSv5Name = "Microsoft Windows SharePoint Services 2.0";
                string SPSv5UpgradeCode = @"{91140409-7000-11D3-8CFE-0150048383C9}";

                // SharePoint 14.0 = MS Sharepoint Server 2010 + Foundation 2010
                string MOSSv14Name = "Microsoft SharePoint Server 2010";
                string MOSSv14ServerUpgradeCode = @"{20140000-110D-0000-1000-0000000FF1CE}";
                string MOSSv14PUpgradeCode = @"{90140000-110D-0000-1000-0000000FF1CE}";
                string MOSSv14FoundationName = "Microsoft SharePoint Foundation 2010";
                string MOSSv14FoundationUpgradeCode = @"{90140000-1110-0000-1000-0000000FF1CE}";
               
                if (AveAgentCheck.keyNameExists(MOSSv12ServerUpgradeCode, MOSSv12Name) ||
                    AveAgentCheck.keyNameExists(MOSSv12PUpgradeCode, MOSSv12Name) ||
                    AveAgentCheck.keyNameExists(WSSv3UpgradeCode, WSSv3Name) ||
                    AveAgentCheck.keyNameExists(WSSv3AdminKitUpgradeCode, WSSv3Name)
                    )
                {
                    ret = ret + 2;
                }
                if (AveAgentCheck.keyNameExists(MOSSv11UpgradeCode, MOSSv11Name) ||
                    AveAgentCheck.keyNameExists(SPSv5UpgradeCode, SPSv5Name)
                    )
                {
                    ret = ret + 1;
                }
                if (AveAgentCheck.keyNameExists(MOSSv14ServerUpgradeCode, MOSSv14Name) ||
                    AveAgentCheck.keyNameExists(MOSSv14PUpgradeCode, MOSSv14Name) ||
                    AveAgentCheck.keyNameExists(MOSSv14FoundationUpgradeCode, MOSSv14FoundationName)
                    )
                {
                    ret = ret + 4;
                }
                //Customize installation
                if (!AveAgentCheck.keyNameExists(MOSSv12ServerUpgradeCode, MOSSv12Name) &&
                    !AveAgentCheck.keyNameExists(MOSSv12PUpgradeCode, MOSSv12Name) &&
                    !AveAgentCheck.keyNameExists(WSSv3UpgradeCode, WSSv3Name) &&
                    !AveAgentCheck.keyNameExists(WSSv3AdminKitUpgradeCode, WSSv3Name) &&
                    !AveAgentCheck.keyNameExists(MOSSv11UpgradeCode, MOSSv11Name) &&
                    !AveAgentCheck.keyNameExists(SPSv5UpgradeCode, SPSv5Name) &&
                    !AveAgentCheck.keyNameExists(MOSSv14ServerUpgradeCode, MOSSv14Name) &&
                    !AveAgentCheck.keyNameExists(MOSSv14PUpgradeCode, MOSSv14Name) &&
                    !AveAgentCheck.keyNameExists(MOSSv14FoundationUpgradeCode, MOSSv14FoundationName)
                    )
                {
                    // This is reached only when none of the nine product checks matched, so ret is
                    // still 0 and the configured installType value becomes the whole result. A
                    // missing or empty attribute, or a null from a failed read, defaults to 2. A
                    // non-numeric value makes Convert.ToInt32 throw, and the catch below then
                    // returns 0.
                    string aVersion = GetAttributesFromVCEnv("installType");
                    if (!string.IsNullOrEmpty(aVersion))
                    {
                        ret += Convert.ToInt32(aVersion);
                    }
                    else
                    {
                        //default 2007
                        ret += 2;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception returns whatever flags were summed before it, possibly 0.
                Form1.myLog.Error("GetSPVersion() error:" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Tries Dns.GetHostName first and falls back to Environment.MachineName when that result
        /// is empty or the call throws. It returns an empty string only if both fail.
        /// </summary>
        public static string GetLocalHostName()
        {
            string hostName = string.Empty;
            try
            {
                hostName = Dns.GetHostName();
                if (string.IsNullOrEmpty(hostName))
                {
                    Form1.myLog.Debug("Dns.GetHostName return nothing, will use MachineName.");
                    hostName = Environment.MachineName;
                }
            }
            catch (Exception e)
            {
                Form1.myLog.Error("GetLocalHostName error ,will use MachineName. Error:" + e.ToString());
                try{
                    hostName = Environment.MachineName;
                }catch(Exception ece){
                    Form1.myLog.Error("GetLocalHostName error in System.Environment.MachineName ,will retuen empty. Error:" + ece.ToString());
                    hostName =  string.Empty;
                }
                Form1.myLog.Debug("Now machineName is " + hostName);
            }
            return hostName;
        }

        /// <summary>
        /// Returns true only if every character satisfies Char.IsNumber, which accepts any Unicode
        /// numeric character, not just 0-9. Signs and decimal points fail, so "-5" and "1.5" give
        /// false. An empty string gives true, and a null argument throws because str.Length is read
        /// without a check.
        /// </summary>
        static public bool IsNum(String str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (Char.IsNumber(str, i)) //check whether the character at this position is a digit
                    continue;
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Queries WMI's Win32_ComputerSystem and builds the name from DNSHostName, appending "."
        /// and the domain when partofdomain is true. For example, host "web01" in domain
        /// "corp.example" gives "web01.corp.example", while a workgroup machine gets "web01" alone.
        /// </summary>
        public static string GetFullComputerName()
        {
            string fullComputerName=null;
            try
            {
                string computercompleteName = null;
                string computerDomain = null;
                SelectQuery search = new SelectQuery("Win32_ComputerSystem");

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(search))
                {
                    // Errors for a single instance are logged and the loop goes on. The last
                    // instance read without error decides the result, which stays null if none
                    // succeeds or the query itself fails.
                    foreach (ManagementObject info in searcher.Get())
                    {
                        try
                        {
                            computercompleteName = info["DNSHostName"].ToString();
                            Form1.myLog.Info("DNSHostName: " + computercompleteName);
                            if (!((Boolean)info["partofdomain"]))
                                fullComputerName = computercompleteName;

                            else
                            {
                                computerDomain = info["domain"].ToString();
                                Form1.myLog.Info("domain: " + computerDomain);
                                fullComputerName = computercompleteName + "." + computerDomain;
                            }
                        }
                        catch (Exception ex)
                        {
                            Form1.myLog.Error("Get FullComputerName Error: " + ex.ToString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Form1.myLog.Error("GetFullComputerName() error: " + e.ToString());
            }
            return fullComputerName;
        }
    }
}
