using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace Ralmeno.Service
{
    ///<summary>
    /// Packs the files LogCollect gathered under Ralmeno\Logs into Ralmeno\Logs\AllLogs.zip.
    ///</summary>
    public class ZipClass
    {
        public static void GetZipFiles()
        {
            string dir = Assembly.GetExecutingAssembly().Location;
            int idx = dir.LastIndexOf('\\');
            if (idx > 0)
                idx = dir.LastIndexOf('\\', idx - 1, idx - 1);
            if (idx > 0)
                dir = dir.Substring(0, idx);
            string logdir = dir + "\\Ralmeno\\Logs";
            string zipPath = logdir + "\\AllLogs.zip";
            string tempZip = Path.GetTempFileName();
            File.Delete(tempZip);
            ZipFile.CreateFromDirectory(logdir, tempZip);
            File.Copy(tempZip, zipPath, true);
            File.Delete(tempZip);
        }
    }
}
