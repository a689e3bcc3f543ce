/*
 * Holds settings and shared static state for running T-SQL: command timeouts, a logger, one shared
 * SqlCommand, quit and option flags, and nested records describing a database's log files.
 */
namespace Ralmeno.VCSPFarm
{
    [global::Ralmeno.Common.AveVersionAttribute("$Revision: 106867 $")]
    public class TSQLUtility
    {
        /// <summary>
        /// In seconds: 2592000 is 30 days for long commands, while 3600 is one hour for small ones.
        /// </summary>
        private const int commandOutTime = 2592000;

        private const int smallCommandOutTime = 3600;

        private class LogFilePropertyCollection
        {
            public string databaseName;

            private global::System.Collections.Generic.List<TSQLUtility.LogFileProperty> properties;

            private global::System.Data.SqlClient.SqlConnection sqlCon;
        }

        private class LogFileProperty
        {
            public int ID;

            public string FileName;

            public string FilePath;

            public long FileSize;

            public long UsedSize;
        }

        private static global::Ralmeno.Common.EvtaBex mLog;

        /// <summary>
        /// Static, so one command object is shared by every caller of this class.
        /// </summary>
        private static global::System.Data.SqlClient.SqlCommand sqlCmd;

        private static bool mIsQuit;

        public static bool UseSingleUser;

        public static bool WithCheckSum;
    }
}
