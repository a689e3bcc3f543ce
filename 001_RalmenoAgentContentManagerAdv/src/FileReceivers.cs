using System;
using System.IO;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Security;

using SP2007 = Microsoft.SharePoint;

using Ralmeno.AgentContentManager_Adv;
using Ralmeno.AgentSP2007;
using Ralmeno.DataTransfer;
using Ralmeno.Common;


namespace Ralmeno.AgentContentManager_Adv
{
    /// <summary>
    /// Receives the compressed backup data. It implements both IFileReceiver and IDataTransfer,
    /// like TestRunReceiver.
    /// </summary>
    [AveVersion("$Revision: 103704 $")]
    public class GetCompressFile : IFileReceiver, IDataTransfer
    {
        /// <summary>
        /// 30 attempts
        /// </summary>
        public const int MAX_CONNECTION_RETRY = 30;
        private static EvtaBex mLog = new EvtaBex(AgentModule.LogDir + "\\GetCompressFile." + AgentModule.TaskID + "." + AgentModule.ProcessID + ".log",
            "GetCompressFile", AgentModule.Log.Level, AgentModule.Log.IsCompress, AgentModule.Log.RemainDays);
        /// <summary>
        /// These start empty rather than null, so string operations on them do not throw before a
        /// file name is set.
        /// </summary>
        public string headFileName = "";
        public string contentFileName = "";

        private string mErrorMsg;

        private string mJobDir;

        private bool isStopBackup;

        private ZlibCommonInputStream zipInPutStream;

        private ArrayList sourceList;
        private ArrayList realList;
        private int index;

        private FileStream fs;

        private bool isFirstReadContent;

    }

    /// <summary>
    /// Trial run. It is built from the same config, stream, reader and filter types as a real
    /// restore, but receives data through TestRunReceiver.
    /// </summary>
    [AveVersion("$Revision: 104629 $")]
    public class RestoreTestRun
    {
        private static EvtaBex mLog = new EvtaBex(AgentModule.LogDir + "\\RestoreTestRun." + AgentModule.TaskID + "." + AgentModule.ProcessID + ".log",
        "RestoreTestRun", AgentModule.Log.Level, AgentModule.Log.IsCompress, AgentModule.Log.RemainDays);

        private RestoreConfig mConfig = null;
        private ContentManagerReport mReport;
        private string mPlanId;
        private string mJobId;
        
        private RestoreStream mRestoreStream;

        private TestRunReceiver mReceiver;
        private RestoreItemReader mReader;
        private OutOfPlaceFilter mFilter;

        /// <summary>
        /// Long for the same reason as the send counters: total sizes can pass 2,147,483,647 bytes.
        /// </summary>
        private long mDataSize = 0;

        private string mdesPath = null;
        private string mSPath = null;
    }
    
    /// <summary>
    /// Implements the same IFileReceiver and IDataTransfer pair as GetCompressFile, so it can take
    /// that receiver's place during a trial run.
    /// </summary>
    public class TestRunReceiver : IFileReceiver, IDataTransfer
    {
        /// <summary>
        /// Log file is LogDir\TestRunReceiver.TaskID.ProcessID.log, fixed when the type is first
        /// used.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(AgentModule.LogDir + "\\TestRunReceiver." + AgentModule.TaskID + "." + AgentModule.ProcessID + ".log",
        "TestRunReceiver", AgentModule.Log.Level, AgentModule.Log.IsCompress, AgentModule.Log.RemainDays);

        private StreamReader mStreamReader;
    }
}
