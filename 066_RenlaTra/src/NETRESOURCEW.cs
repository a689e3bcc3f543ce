/*
 * Managed copy of the Win32 NETRESOURCEW structure used when connecting to network shares.
 */
using System.Runtime.InteropServices;

namespace RenlaTra
{
    public struct NETRESOURCEW
    {
        public int dwScope;
        public int dwType;
        public int dwDisplayType;
        public int dwUsage;
        /// <summary>
        /// Each string is marshalled as a pointer to a wide-character string, which matches the W
        /// form of the API.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpLocalName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpRemoteName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpComment;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpProvider;
    }
}
