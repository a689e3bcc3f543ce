/*
 * Bundles the IIS log settings for a web application behind plain get/set properties. They cover
 * its URL, the log folder, the rollover period, a file number and name, whether rollover uses
 * local time, and a truncate size.
 */
namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// As a struct this is copied on assignment, so setting a property on a local copy taken from a
    /// collection leaves the stored value unchanged. A default instance has null strings, false and
    /// 0.
    /// </summary>
    public struct IISInfoOfSite
    {
        private string webAppUrl;
        private string folderPath;
        private LogFilePeriod logFilePeriod;
        /// <summary>
        /// The file number is kept as a string, not a number.
        /// </summary>
        private string fileNum;
        private string fileName;
        private bool logFileLocaltimeRollover;
        private int logFileTruncateSize;

        public string WebAppUrl
        {
            get
            {
                return webAppUrl;
            }
            set
            {
                webAppUrl = value;
            }
        }

        public string FolderPath
        {
            get
            {
                return folderPath;
            }
            set
            {
                folderPath = value;
            }
        }

        public LogFilePeriod LogFilePeriodType
        {
            get
            {
                return logFilePeriod;
            }
            set
            {
                logFilePeriod = value;
            }
        }

        public string FileNum
        {
            get
            {
                return fileNum;
            }
            set
            {
                fileNum = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public bool LogFileLocaltimeRollover
        {
            get
            {
                return logFileLocaltimeRollover;
            }
            set
            {
                logFileLocaltimeRollover = value;
            }
        }

        public int LogFileTruncateSize
        {
            get
            {
                return logFileTruncateSize;
            }
            set
            {
                logFileTruncateSize = value;
            }
        }
    }
}
