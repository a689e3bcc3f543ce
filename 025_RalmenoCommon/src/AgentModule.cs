using System;
using System.Diagnostics;
using System.IO;

namespace Ralmeno.Common
{
    /// <summary>
    /// The running job program as its classes name it in their log files: the log folder, the task
    /// and process ids, and the log settings.
    /// </summary>
    public static class AgentModule
    {
        /// <summary>
        /// The folder of the job's log files, Logs beside the program.
        /// </summary>
        public static string LogDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");

        /// <summary>
        /// The job's task id; empty until the job sets it.
        /// </summary>
        public static string TaskID = string.Empty;

        public static int ProcessID = Process.GetCurrentProcess().Id;

        public static LogSettings Log = new LogSettings();

        /// <summary>
        /// The level, compression and keeping time of the job's logs.
        /// </summary>
        public class LogSettings
        {
            public JallaZa Level = JallaZa.Info;
            public bool IsCompress;
            public int RemainDays;
        }
    }
}
