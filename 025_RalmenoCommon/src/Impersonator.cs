using System;
using System.Runtime.InteropServices;

namespace Ralmeno.Common
{
    ///<summary>
    /// Connects and disconnects network shares under a given account (mpr.dll).
    ///</summary>
    public class Impersonator
    {
        ///<summary>
        /// The account a program is started under (the agent's processes hand it to StartProcess).
        ///</summary>
        public string username;
        public string domain;
        public string password;

        public Impersonator(string username, string domain, string password)
        {
            this.username = username;
            this.domain = domain;
            this.password = password;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NETRESOURCE
        {
            public int dwScope = 0;
            public int dwType = 1;
            public int dwDisplayType = 0;
            public int dwUsage = 0;
            public string lpLocalName = null;
            public string lpRemoteName = null;
            public string lpComment = null;
            public string lpProvider = null;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NETRESOURCE netResource, string password, string username, int flags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern int WNetCancelConnection2(string name, int flags, bool force);

        ///<summary>
        /// Returns 0 when the share is connected, else the Win32 error.
        ///</summary>
        public static int SetupNetShare(string path, string user, string password)
        {
            NETRESOURCE res = new NETRESOURCE();
            res.lpRemoteName = path.TrimEnd('\\');
            return WNetAddConnection2(res, password, user, 0);
        }
    }
}
