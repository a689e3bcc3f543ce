using System.Runtime.InteropServices;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// The network resource WNetAddConnection2W connects (mpr.dll's NETRESOURCEW).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct NETRESOURCEW
    {
        public int dwScope;
        public int dwType;
        public int dwDisplayType;
        public int dwUsage;
        public string lpLocalName;
        public string lpRemoteName;
        public string lpComment;
        public string lpProvider;
    }
}
