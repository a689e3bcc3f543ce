using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Xml;

using Ralmeno.Common;
using Ralmeno.SPDR2007HA;
using Ralmeno.SPDR2007HAMessage;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    /// <summary>  
    /// Used to move the DBs related with DocAve  
    /// </summary>  
    [AveVersion("$Revision: 112902 $")]
    public class DBMover
    {
        private EvtaBex mLog;

        /// <summary>  
        /// The wait backup thread time out, default is 10 hour  
        /// </summary>  
        public int mTimeOut = 36000;

        /// <summary>  
        /// If as the sync method, The thread will wait the file specified by this path to be created, and then execute the backup currenct  
        /// </summary>  
        public string mWaitFilePath;

        /// <summary>  
        /// Used to store move error message info  
        /// </summary>  
        public string mError = "";

        /// <summary>  
        /// Demo the method to move database, The synchronize method of database to standby.  
        /// </summary>  
        /// <remarks>  
        /// BACKUP_UPLOAD:    Generate backup file on the server, then upload the right file by FTP.  
        /// RECIVER_BACKUP:   Use reciver to receive the data from frontend and then backup it on the standby. Now this mode is not supported.  
        /// </remarks>  
        public SyncMethod mMethod;

        /// <summary>  
        /// The table stores the database names and corresponding back up files' name cast rule  
        /// </summary>  
        public SortedList<string, string> mNameCast;

        /// <summary>  
        /// Remote message receiver represents the stanby receiver(event driven) that comminicates with stanby agent  
        /// in order to sync  
        /// </summary>  
        public RemoteMessageReceiver mRemoteMessageReceiver;

        /// <summary>  
        /// Used to communicate to the remote message receiver  
        /// </summary>  
        public string mIdentifer;

        /// <summary>  
        /// Session indentifier  
        /// </summary>  
        public string mSessionId;

        /// <summary>  
        /// Whether load the database or not (Used Backup - Restore script or just upload the backup files).  
        /// If true, will load the backup files.  
        /// If false, will just upload the 2 mdf and ldf backup files.  
        /// Default is true.  
        /// </summary>  
        public bool mLoad = true;

        /// <summary>  
        /// This report doc will record the total file size and the speed passed.  
        /// </summary>  
        public StringBuilder mReportLine = new StringBuilder("<File");

        /// <summary>  
        /// The sum size of DB for PNC progress report  
        /// </summary>  
        public long mDbSize;

        /// <summary>  
        /// Whether only dump the SharePoint DBs.If true, only dump and don't execute any syncing opertion.  
        /// </summary>  
        public bool mOnlyDump = false;

        /// <summary>  
        /// The Job's pausing and resuming infomation  
        /// </summary>  
        public string mPauseResumeFlagDirectory;

        /// <summary>
        /// Paired with mPauseResumeFlagDirectory. Neither has an initializer, so both stay null
        /// until assigned.
        /// </summary>
        public string mPauseResumeInfoDirectory;
        private HAPausingTransmitter mPausingTransmitter;

        /// <summary>  
        /// Get the current sql mirroring mode  
        /// </summary>  
        public SQLMirroringMode mSQLMirroringMode { get { return SyncJobExecutor.GetSQLMirroringMode(mMethod); } }

        /// <summary>
        /// Kept beside mPausingTransmitter. It is null until a thread is assigned.
        /// </summary>
        private Thread mPausingTransmitingThread;

        /// <summary>  
        /// Record the DB dump login  
        /// it is the best way to record always logging while the dump method started  
        /// but now only record the login where dump started and finished for reducing the login lines to reduce possibility to break the log file.  
        /// </summary>  
        public string mLoginMessage = "";

        /// <summary>
        /// No initializer, so this stays null until a document is assigned. Check for null before
        /// reading its nodes.
        /// </summary>
        public System.Xml.XmlDocument mPRDumpXml;

    }

    /// <summary>
    /// Holds a host address, mProt, a message and a pause flag file path. DBMover references an
    /// instance through mPausingTransmitter.
    /// </summary>
    public class HAPausingTransmitter
    {
        private string mHostAddress;
        private int mProt;
        private string mMsg;
        private bool mStop;
        private string mPauseFlagFilePath;
        private EvtaBex mLog;

        /// <summary>
        /// Auto-property with its own hidden backing field. Reading or setting it never touches the
        /// private mStop field, so the two stop flags are independent.
        /// </summary>
        public bool MStop { get; set; }
    }

    public class HAPauseResume
    {
        /// <summary>
        /// Static, so every HAPauseResume use shares one logger. It is null until assigned.
        /// </summary>
        public static EvtaBex mLog;
    }

    /// <summary>
    /// The request fields are plain strings with no defaults, so they are null until set. mPort is
    /// 0 until set.
    /// </summary>
    internal class PauseResumeRequestProcessor
    {
        public string mAgentType;
        public string mType;
        public string mInnerXml;

        public string mHostName;
        public int mPort;
        private string mMessage;
    }
}
