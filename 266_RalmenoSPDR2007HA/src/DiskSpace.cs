/*
 * Declares a kernel32 GetDiskFreeSpace import that is private, so only code inside DiskSpace can
 * call it.
 */
using System.Runtime.InteropServices;
using System.Runtime;
using System.Resources;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class DiskSpace  
    {
        #region Import method

        /// <summary>
        /// Free bytes come from free clusters × sectors per cluster × bytes per sector, for example
        /// 1000 × 8 × 512 = 4,096,000. The product of three uints can go past uint range, so widen
        /// the values before multiplying.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetDiskFreeSpace(string lpRootPathName, out uint lpSectorsPerCluster, out uint lpBytesPerSector,
            out uint lpNumberOfFreeClusters, out uint lpTotalNumberOfClusters);
        #endregion
    }
}
