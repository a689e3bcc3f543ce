using System;
using Microsoft.Win32;

namespace Ralmeno.Common
{
    ///<summary>
    /// What the agent tells the manager about its farm: the farm name and the SharePoint product
    /// installed (1 = MOSS, 0 = WSS, 2 = none).
    ///</summary>
    public class RegisterParameters
    {
        public static string mFarmName = string.Empty;
        private static string mDomain;
        private static string mUser;
        private static string mPassword;

        public static void Init(string domain, string user, string password)
        {
            mDomain = domain;
            mUser = user;
            mPassword = password;
            GetFarmName();
        }

        /// <summary>Reads the farm's configuration database connection (its name to the manager).</summary>
        public static void GetFarmName()
        {
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0\Secure\ConfigDB");
                mFarmName = key == null ? string.Empty : Convert.ToString(key.GetValue("dsn"));
            }
            catch
            {
                mFarmName = string.Empty;
            }
        }

        public static int GetMossOrWss()
        {
            try
            {
                if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office Server\12.0") != null)
                    return 1;
                if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0") != null)
                    return 0;
            }
            catch
            {
            }
            return 2;
        }

        public static bool isWinX64()
        {
            return IntPtr.Size == 8;
        }
    }
}
