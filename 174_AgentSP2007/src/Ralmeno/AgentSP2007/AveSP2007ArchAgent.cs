using System;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using System.IO;
using System.Xml;
using System.Threading;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralmeno.Common.ADO;
using System.Security;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.DocAveSPConnector20;
using System.Collections;
using Ralmeno.ConnectorEntity;
using Ralmeno.ConnectorEntity.Service;
using DocAveConnectorDataCenter.LogData;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// This class is used to archive the file from WSS to FS , and work with IFileReciver.
    /// Try to send message to Media when StubSynchronousInformation is received.
    /// </summary>
    [AveVersion("$Revision: 123728 $")]
    class AveSP2007ArchAgent
    {
        #region field and property
        private static EvtaBex mLog;

        private AveNetwork mNetWorker;
        private AveNetwork mControlNetWorker;
        private string mRealTimeAgentType;
      
        private IFileSender sender;
        private int aliveTime = 30;//30s

        /// <summary>
        /// Static, so the configuration is shared by every agent instance and stays null until
        /// assigned.
        /// </summary>
        private static Dictionary<Guid, List<XmlElement>> mRTConfig = null;
        private static Dictionary<string, string> mConfigHeader = null;
        private static Dictionary<string, string> mConfigWebapp;
        /// <summary>
        /// Created unsignalled; waiters block until it is set and stay released until it is reset.
        /// </summary>
        private static ManualResetEvent mRefrashRTConfig = new ManualResetEvent(false);
        private static string mUpdateTime = "";

        /// <summary>
        /// The ANSI entry point, so the path is marshalled as ANSI text. Sizes come back in bytes,
        /// and a nonzero return means success.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExA")]
        public static extern int GetDiskFreeSpaceEx(string lpRootPathName,
                    out long lpFreeBytesAvailable,
                    out long lpTotalNumberOfBytes,
                    out long lpTotalNumberOfFreeBytes);

        ///
        ///  Stub根要素
        /// 
        public static string ZStubString
        {
            get
            {
                if (AveSP2007ArchAgent.zStubString == null)
                {
                    // Loaded on first access and kept for the process lifetime, with CRLF turned
                    // into LF. If the file is missing, the read throws and the field stays null,
                    // so the next access tries again.
                    AveSP2007ArchAgent.zStubString = new StreamReader(AveEnvironment.CommPath + "\\bin\\ExtenderStub.xml").ReadToEnd().Replace("\r\n", "\n");
                }
                return zStubString;
            }
        }


        private static string zStubString = null;

        private static string zStubString_Old = null;

        private static string zStubstring_RealTime = null;

        ///
        /// The path of file cached
        /// 
        public string FilePath
        {
            // Stored as given, without validation.
            set { filePath = value; }
            get { return filePath; }
        }

        /// <summary>
        /// The Mutex below is given the same literal; keep the two equal.
        /// </summary>
        private const string MUTEX_NAME = "ExtenderConfig";
        /// <summary>
        /// A named mutex is visible system-wide, so any process opening the same name shares it.
        /// The creator does not take ownership.
        /// </summary>
        private static Mutex mExtenderMutex = new Mutex(false,"ExtenderConfig");
        //检查连接间隔时间以分钟单位
        private const int CHECK_INTERVAL = 1;
        //记录最上次检查时间
        private static DateTime mLastCheckTime = DateTime.Now.AddMinutes(-CHECK_INTERVAL - 1);
        //如果Media连接异常了，设定为true
        private static bool mIsConnectorExpire = false;
        private AveNetwork mConnectNetWork;

        //如果Real Time Archive 没有正确配置，设定为true
        private static bool mIsRealTimeExpire = false;

        //上次失败的是APP还是RT
        private static string mLastListType = null;
        #endregion
        //The MAX buff size of the block
        private static readonly int zMaxMessageBufferSize = 1024 * 1024 * 2;


        // Buffers for read/write 2MB
        private byte[] mBuffer;

        // For debugging
        private int mThreadId;

        // The received Extender Request
        private XmlDocument mXmlDoc;

        // Plan type of this archiving job
        private string planType;

        // If this lib or list is right
        private bool ifTableRight;
        // If this site is DS not DV
        private bool DSnotDV;
        //是否是Bad数据
        private bool BadData;

        // For syncronization
        private object mSyncObject = new object();

        // Hashtable : key is (StorageID + PolicyID)
        private Hashtable zArchMediaCache = new Hashtable();

        // Hashtable : key is ServerName + Port
        private Hashtable zMediaServerCache = new Hashtable();

        // The block transfer with media
        private AveDataBlock sendBlock ;
        private AveDataBlock recvBlock;
        
        // The job of this archiving
        private ArchJob job;

        private string filePath;

        #region Three Queue and their syn event and a sending thread constructions

        // This is used to stop threads
        private ManualResetEvent mExitEvent;

        //二个队列的Free和Sending
        private AutoResetEvent mFreeEvent;
        /// <summary>
        /// An AutoResetEvent releases one waiter per Set and then resets itself, so each signal is
        /// consumed once.
        /// </summary>
        private AutoResetEvent mSendingEvent;

        // 这个SynEvent是在发送线程中用于作同步使用。以告知对方数据已经完全发送出去了，可以继续了。
        private SyncEvent mSyncEvent;

        //
        // 这个SynEvent是用于作数据的接受方和发送方的同步。以便确定什么时候可以开始发送数据
        private SyncEvent mSyncEventForSendingThread;

        private BufferedQueue mAvailQueueForFree;
        private BufferedQueue mAvailQueueForSending;

        //这个queue 用户保存等待发送的数据块。当数据块读出来了以后，就扔到这个队列中去
        private DataBlockQueue mSendingQueue;
        //这个queue 用于保存空闲的数据块，也就是可以用于读数据的数据块。
        private DataBlockQueue mFreeQueue;

        //这个线程的唯一作用就是将数据块发送出去
        private Thread mSendingToBlobComThread;

        /// <summary>
        /// Public and not readonly, so changing it affects every agent at once.
        /// </summary>
        public static int QUEUE_SIZE = 1;

        #endregion  Three

        private FileCache mCurrFileCache;
    }
}
