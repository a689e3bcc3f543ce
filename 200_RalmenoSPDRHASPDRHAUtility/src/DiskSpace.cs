/*
 * Declares kernel32 GetDiskFreeSpace. Free bytes are free clusters × sectors per cluster × bytes
 * per sector, e.g. 1000 × 8 × 512 = 4,096,000.
 */
using System.Runtime.InteropServices;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class DiskSpace
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetDiskFreeSpace(string lpRootPathName, out uint lpSectorsPerCluster, out uint lpBytesPerSector, out uint lpNumberOfFreeClusters, out uint lpTotalNumberOfClusters);
    }
}
