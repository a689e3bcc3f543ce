using System.IO;
using System.IO.Compression;

namespace Ralmeno.Service
{
    public class UnZipClass
    {
        ///<summary>
        /// zip[0] is the archive, zip[1] the folder it is unpacked into.
        ///</summary>
        public void UnZip(string[] zip)
        {
            string zipFile = zip[0];
            string directory = zip[1];
            Directory.CreateDirectory(directory);
            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.Combine(directory, entry.FullName);
                    if (entry.Name.Length == 0)
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
