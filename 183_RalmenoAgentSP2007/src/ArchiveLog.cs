using System.IO;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Manage log
    /// </summary>
    public class ArchiveLog
    {
        /// <summary>
        /// The path and writer are static, so all users of ArchiveLog share one log file.
        /// </summary>
        private static string mPath;

        /// <summary>
        /// file stream writer
        /// </summary>
        private static StreamWriter sw = null;
    }
}
