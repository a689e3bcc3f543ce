/*
 * Declares the Windows networking calls in mpr.dll that connect to and disconnect from a network
 * resource, along with the NETRESOURCE layout that the connect call reads.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace FileMigratorCommon
{
    public class NetShare
    {
        /// <summary>
        /// Returns a Win32 error code, where zero means success; with no CharSet set, the string
        /// arguments are marshalled as ANSI.
        /// </summary>
        [DllImport("mpr.dll")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static extern uint WNetAddConnection2([In] NETRESOURCE lpNetResource, String lpPassword, String lpUsername, uint dwFlags);

        [DllImport("Mpr.dll")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static extern uint WNetCancelConnection2(String lpName, uint dwFlags, bool fForce);

        /// <summary>
        /// Sequential layout copies the fields in declaration order, so their order and types must
        /// match the native NETRESOURCE.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NETRESOURCE 
        {
            public int dwScope = 0;
            public int dwType = 0;
            public int dwDisplayType=0;
            public int dwUsage = 0;
            public string localName = null;
            public string remoteName = null;
            public string comment=null;
            public string provider = null;
        } //end of NETRESOURCE structure class  
    }
}
