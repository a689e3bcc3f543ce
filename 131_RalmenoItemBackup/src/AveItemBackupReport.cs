namespace Ralmeno.Item.Backup
{
    using System.Xml;
    using Ralmeno.Common;
    using System.IO;

    /// <summary>
    /// AveItemBackupReport
    /// </summary>
    public class AveItemBackupReport : IAveBackupReport
    {
        /// <summary>
        /// TEMP_REPORT_FILE_NAME
        /// </summary>
        private const string TEMP_REPORT_FILE_NAME = "BackupTempReport.txt";

        /// <summary>
        /// REPORT_FILE_NAME
        /// </summary>
        private const string REPORT_FILE_NAME = "BackupReport.txt";

        /// <summary>
        /// mLog
        /// </summary>
        private EvtaBex mLog;

        /// <summary>
        /// mConfig
        /// </summary>
        private AveItemBackupConfig mConfig;

        /// <summary>
        /// mReportWriter
        /// </summary>
        private StreamWriter mReportWriter;

        /// <summary>
        /// mReportDoc
        /// </summary>
        private XmlDocument mReportDoc;

        /// <summary>
        /// mReportItemDoc
        /// </summary>
        private XmlDocument mReportItemDoc;

        /// <summary>
        /// mReportErrorDoc
        /// </summary>
        private XmlDocument mReportErrorDoc;

        /// <summary>
        /// mReportItemErrorDoc
        /// </summary>
        private XmlDocument mReportItemErrorDoc;

        /// <summary>
        /// progressLock
        /// </summary>
        private object progressLock = new object();

        /// <summary>
        /// mCurrentDataSize
        /// </summary>
        private long mCurrentDataSize;

        /// <summary>
        /// mNextDataSize
        /// </summary>
        private long mNextDataSize;

        /// <summary>
        /// mCurrentListCount
        /// </summary>
        private int mCurrentListCount;

        /// <summary>
        /// mTotalListCount
        /// </summary>
        private int mTotalListCount;

        /// <summary>
        /// mOkSiteCount
        /// </summary>
        private int mOkSiteCount;

        /// <summary>
        /// mOkWebCount
        /// </summary>
        private int mOkWebCount;

        /// <summary>
        /// mOkListCount
        /// </summary>
        private int mOkListCount;

        /// <summary>
        /// mOkFolderCount
        /// </summary>
        private int mOkFolderCount;

        /// <summary>
        /// mOkItemCount
        /// </summary>
        private int mOkItemCount;

        /// <summary>
        /// mBadSiteCount
        /// </summary>
        private int mBadSiteCount;

        /// <summary>
        /// mBadWebCount
        /// </summary>
        private int mBadWebCount;

        /// <summary>
        /// mBadListCount
        /// </summary>
        private int mBadListCount;

        /// <summary>
        /// mBadFolderCount
        /// </summary>
        private int mBadFolderCount;

        /// <summary>
        /// mBadItemCount
        /// </summary>
        private int mBadItemCount;

        /// <summary>
        /// mStatus
        /// </summary>
        private bool mStatus;

        /// <summary>
        /// lastProgress
        /// </summary>
        private int lastProgress;
    }
}
