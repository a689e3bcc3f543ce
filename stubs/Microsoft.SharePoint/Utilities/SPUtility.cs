// Stand-in for Microsoft.SharePoint.Utilities.SPUtility: the setup folder of the SharePoint installation.
using System;

namespace Microsoft.SharePoint.Utilities
{
    public static class SPUtility
    {
        /// <summary>The earliest date SharePoint stores.</summary>
        public static readonly DateTime MinTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>The path under the installation's setup folder (CommonProgramFiles\Microsoft Shared\web server extensions\12).</summary>
        public static string GetGenericSetupPath(string strSubdir)
        {
            return Environment.GetEnvironmentVariable("CommonProgramFiles") + @"\Microsoft Shared\web server extensions\12\" + strSubdir;
        }
    }
}
