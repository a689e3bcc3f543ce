/*
 * Declares mpr.dll imports that add and cancel network connections. Both return a Win32 status
 * code, where 0 means success.
 */
using System.Runtime.InteropServices;
namespace Ralmeno.Replicator2010
{
    public class NetShare
    {
        [DllImport("mpr.dll")]
        public static extern uint WNetAddConnection2([In] NetShare.NETRESOURCE lpNetResource, string lpPassword, string lpUsername, uint dwFlags);
        [DllImport("Mpr.dll")]
        public static extern uint WNetCancelConnection2(string lpName, uint dwFlags, bool fForce);
        /// <summary>
        /// NETRESOURCE is a class, so passing it by value marshals a pointer, which matches the
        /// native pointer parameter. Its field order must match the native structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string localName;
            public string remoteName;
            public string comment;
            public string provider;
        }
    }
}
