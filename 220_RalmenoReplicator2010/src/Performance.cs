using System.Diagnostics;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// To count on performance
    /// </summary>
    public class Performance
    {
        /// <summary>
        /// DateTime ticks are 100 nanoseconds each, so one second is 10,000,000 ticks.
        /// </summary>
        private const long TicksPerSecond = 10000000L;
        private const long gcInterval = 600L;
        /// <summary>
        /// 209715200 equals 200 × 1024 × 1024.
        /// </summary>
        private const long gcHighWaterMark = 209715200L;
        private static EvtaBex mLog;

        //Remember the file path, if the documents already exist after the restart
        private static readonly string exsitedFile;

        private static long lastBytesUsed;
        private static long lastGC;
        private static PerformanceCounter clrMemoryCounter;
        private static PerformanceCounter processCounter;
        private static bool mEnable;
        /// <summary>
        /// Static lock object shared by all callers that write the performance log file.
        /// </summary>
        private static object mWriteLogFileLock;
        private static string mPerformanceLogFilePath;
    }
}
