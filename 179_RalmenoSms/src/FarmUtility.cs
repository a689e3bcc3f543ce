/*
 * Shared names and a disk-space query for farm operations; SharedServiceName labels the shared
 * services node FarmDiscovery adds.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralmeno.Sms
{
    public class FarmUtility
    {
        public const string SharedServiceName = "Shared Services Administration";

        public const string SearchServiceName = "Search Service";

        public const string ProfileServiceName = "Profile Serivce";

        private static EvtaBex mLog;

        /// <summary>
        /// Win32 call returning byte counts; on failure it returns false, with the error available
        /// through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static extern bool GetDiskFreeSpaceEx(string drive, out long freeBytesForUser, out long totalBytes, out long freeBytes);
    }
}
