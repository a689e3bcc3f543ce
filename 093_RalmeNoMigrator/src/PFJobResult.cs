using System.IO;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Represents the job result of Public Folder Migrator.
    /// </summary>
    public class PFJobResult
    {
        #region Constructors

        #endregion
        #region Fields
        /// <summary>
        /// Represents the array collection of StreamWriter for the result values.
        /// </summary>
        private StreamWriter[] mAllWriters;

        /// <summary>
        /// Represents the array collection of StreamWriter for the backup result values.
        /// </summary>
        private StreamWriter[] mAllBackupWriters;

        private string[] mAllFilePath;

        /// <summary>
        /// Static, so one format value is shared by every PFJobResult in the process.
        /// </summary>
        private static string mReportTypeFormat;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value indicating the log level.
        /// </summary>
        public int LogLevel { get; set; }

        /// <summary>
        /// Gets or sets the value indicating the service name.
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the value indicating the port which is used to connect to the service.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the value indicating the current job ID of the service.
        /// </summary>
        public string JobID { get; set; }

        /// <summary>
        /// Gets or sets the FullName of the Agent used for running the job.
        /// </summary>
        public string AgentFullName { get; set; }

        #endregion
    }
}
