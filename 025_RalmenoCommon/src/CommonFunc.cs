namespace Ralmeno.Common
{
    /// <summary>
    /// The shared job helpers; the job classes name only its job type enumeration (none of its values) and the name of the web application backup's progress file.
    /// </summary>
    public class CommonFunc
    {
        public enum BackupAndRestoreType
        {
        }

        /// <summary>
        /// The names of the files in which a job records its steps.
        /// </summary>
        public class BackupRestoreStepsList
        {
            /// <summary>
            /// The file of a web application backup's progress.
            /// </summary>
            public static string fileWAPBackupProgress = "WAPBackupProgress";
        }
    }
}
