/*
 * A static constructor asks Windows once for the processor architecture and keeps the code, and
 * __emruntime_gxxx uses that code to choose which of three native libraries to call, returning 0
 * for any architecture it does not list. The Ralmeno.DataTransfer namespace declares the pieces
 * for moving files over a network connection: block formats, queues, senders, receivers and a
 * shared configuration. CMDataBlock is a 128k unit whose type byte says whether its payload is
 * compressed, encrypted, both or neither, or marks a connection being opened, closed or needing
 * confirmation. DataBlock is a separate 64k unit. CMDataReader and CMDeltaFileSender extend
 * CMDataSender, while CMDataWriter and CMDeltaFileWriter extend CMDataReceiver. IFileSender and
 * IFileReceiver describe a transfer as open, head, data, tail and close operations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Security.Permissions;
using Ralmeno.Common;
using Ralmeno.Common.Blowfish;
using Ralmeno.Config;

/// <summary>
/// The static __emruntime_gxxx is the working entry point; the instance constructor is empty and
/// holds no state.
/// </summary>
public class EmRuntime__
{
    #region GetEmRuntime

    // For Win32 and Win64 Application(Not for IA64)
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern void GetSystemInfo(ref SYSTEM_INFO cpuinfo);

    // For X86 Environment
    [System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X86();

    // For X64 Environment
    [System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_X64();

    // For IA64 Environment
    [System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static extern int __emruntime_gxxx_IA64();

    /// <summary>
    /// Runs once, before the type is first used, so flag is settled before __emruntime_gxxx reads
    /// it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static EmRuntime__()
    {
        // Presetting 0 means a failed call below leaves the x86 branch selected, the same result
        // as the catch block.
        flag = 0;
        try
        {
            SYSTEM_INFO cpuinfo = new SYSTEM_INFO();
            // A 32-bit process running on 64-bit Windows gets the emulated x86 view from this
            // call, so it reports 0 and loads the x86 library that matches the process.
            GetSystemInfo(ref cpuinfo);
            // In the Win32 layout dwOemId shares its bytes with the architecture word and a
            // reserved zero word, so it reads as the architecture code tested below, for example 9
            // on x64.
            flag = cpuinfo.dwOemId;
        }
        catch (Exception)
        {
            // Any exception falls back to 0, which selects the x86 library rather than leaving
            // flag undefined.
            flag = 0;
        }
    }

    /// <summary>
    /// Dispatches on the stored code. For example, flag 9 calls the X64 export and flag 6 the IA64
    /// one. Any unlisted value, such as 5, returns 0 without touching any native library.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int __emruntime_gxxx()
    {
        // For X86
        if (flag == 0) // PROCESSOR_ARCHITECTURE_INTEL = 0x0000 = 0
        {
            // P/Invoke loads a library on the first call to its import, so only the library for
            // the detected architecture has to be present.
            return EmRuntime__.__emruntime_gxxx_X86();
        }
        // For IA64
        else if (flag == 6) // PROCESSOR_ARCHITECTURE_IA64 = 0x0006 = 6
        {
            return EmRuntime__.__emruntime_gxxx_IA64();
        }
        // For X64
        else if (flag == 9) // PROCESSOR_ARCHITECTURE_AMD64 = 0x0009 = 9
        {
            return EmRuntime__.__emruntime_gxxx_X64();
        }
        else
            return 0;

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EmRuntime__()
    {
    }
    #endregion GetEmRuntime

    #region Struct

    /// <summary>
    /// Must match the Win32 SYSTEM_INFO field order and widths exactly, because GetSystemInfo
    /// writes into it by position. Reordering or resizing a field would shift every value after it.
    /// </summary>
    private struct SYSTEM_INFO
    {
        public uint dwOemId;
        public uint dwPageSize;
        /// <summary>
        /// UIntPtr fields take the pointer width of the process, four or eight bytes, which keeps
        /// the later fields at the right offsets in both bitnesses.
        /// </summary>
        public UIntPtr lpMinimumApplicationAddress;
        public UIntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        /// <summary>
        /// These two are 16-bit in the native struct, so they must stay ushort.
        /// </summary>
        public ushort dwProcessorLevel;
        public ushort dwProcessorRevision;
    }

    #endregion Struct

    /// <summary>
    /// Written only by the static constructor and read by __emruntime_gxxx.
    /// </summary>
    private static uint flag;   
}

namespace Ralmeno.DataTransfer
{
    /// <summary>
    /// Pairs a file path with its role as header, content or end entry. Both properties are
    /// read-only. CMDeltaFileSender queues these items.
    /// </summary>
    public class DeltaFileItem
    {
        /// <summary>
        /// Header, Content and End take the default values 0, 1 and 2.
        /// </summary>
        public enum FileType
        {
            Header,
            Content,
            End
        }

        private FileType mType;
        private string mFilePath;

        public string FilePath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mFilePath; }
        }

        public DeltaFileItem.FileType Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mType; }
        }
    }

    /// <summary>
    /// Holds a Blowfish instance together with source and output buffers and a memory stream for
    /// decrypted bytes. CMDataStream keeps one alongside its zlib input stream.
    /// </summary>
    internal class DecryptStream
    {
        private MemoryStream mOutStream;
        private AveBlowfish  mBlowfish;
        private byte[] mBuffer;
        private byte[] mSrcBuffer;
    }

    /// <summary>
    /// Constants shared by the transfer classes, plus static lock objects and a shared thread list.
    /// </summary>
    [AveVersionAttribute("$Revision: 104248 $")]
    public class CommonBase
    {
        public const string PREFIX_HEADER = "Header_";
        public const string PREFIX_CONTENT = "Content_";
        public const int    TIME_TO_WAIT = 1000;
        public const string SEND_FILE_KEEP = "Send_File.keep";
        private const string COUNT_FILE_NAME = "Count.dat";
        private const string FINISH_FILE_NAME = "Data.finish";
        /// <summary>
        /// 2 * 1000 = 2000, written in the same style as the sender and receiver timeouts, which
        /// their comments give in milliseconds.
        /// </summary>
        public const int WAIT_TIME_OUT = 2 * 1000;

        private static Object mFileLock;
        private static Object mFileFinishLock;   
        private static Object tcpObj;

        /// <summary>
        /// Static, so one list is shared by every user of CommonBase.
        /// </summary>
        public static List<Thread> ThreadList;

    }

    /// <summary>
    /// <see cref="CMDataSender"/>'s data block
    /// </summary>
    [AveVersionAttribute("$Revision: 104248 $")]
    public class CMDataBlock
    {
        /// <summary>
        /// 128 * 1024 = 131072 bytes, twice DataBlock.DATA_BLOCK_SIZE.
        /// </summary>
        public const int DATA_BLOCK_SIZE      = 128 * 1024; // 128k
        /// <summary>
        /// 9 equals the sizes of the three header fields declared below: a 1-byte type plus two
        /// 4-byte ints (1 + 4 + 4).
        /// </summary>
        public const int DATA_BLOCK_HEAD_SIZE = 9; 
        /// <summary>
        /// Codes 200 to 203 cover the four combinations of compression and encryption. Codes 204 to
        /// 206 mark control blocks. All seven values are distinct.
        /// </summary>
        public const byte NO_COMPRESS_AND_NO_ENCRYPT        = 200;
        public const byte COMPRESS_ONLY                     = 201;
        public const byte ENCRYPT_ONLY                      = 202;
        public const byte ENCRYPT_AND_COMPRESS              = 203;
        public const byte CLOSE_CONNECTION_DATABLOCK        = 204;
        public const byte NEED_CONFIRM_DATABLOCK            = 205;
        public const byte OPEN_CONNECTION_DATABLOCK         = 206;

        public byte mBlockType;
        public int  mBlockSerialNo;
        public int  mBlockDataSize;
        public byte[] mBlockBuffer;

    }

    /// <summary>
    /// data block used inside application to send or receive data
    /// </summary>
    [AveVersionAttribute("$Revision: 104248 $")]
    public class DataBlock
    {
        /// <summary>
        /// 64 * 1024 = 65536 bytes, the upper bound noted on mSize.
        /// </summary>
        public const int DATA_BLOCK_SIZE  = 64 * 1024; // 64k
        public const int DATA_BLOCK_HEADER_LEN = 16;

        /// <summary>
        /// Type codes 0 to 6 and 50 share this byte with the connection codes 104 and 106, and no
        /// two codes collide.
        /// </summary>
        public const byte UNKNOW_TYPE          = 0;
        public const byte HEADER_TYPE          = 1;
        public const byte TAIL_TYPE            = 2;
        public const byte DATA_TYPE            = 3;
        public const byte COMPLEX_TYPE         = 4;
        public const byte SINLE_TYPE           = 5;
        public const byte CONTROL_TYPE         = 6;
        public const byte UNUSED_TYPE          = 50;

        public const byte OPEN_CONNECTION_TYPE  = 104;
        public const byte CLOSE_CONNECTION_TYPE = 106;
        

        public byte mType;      // block type
        public int  mSerialNo;  // block serial number
        public int  mSize;      // block size, max will be 64k
        public byte[] mBuffer;  // content buffer
    }

    /// <summary>
    /// A wrapped queue which has minimum and maximum size
    /// </summary>
    [AveVersionAttribute("$Revision: 104248 $")]
    public class DataBlockQueue
    {
        /// <summary>
        /// Static, so all queues share one logger.
        /// </summary>
        private static EvtaBex mLog;
        private Queue queue;
        /// <summary>
        /// The queue's lower and upper size limits.
        /// </summary>
        private int minSize;
        private int maxSize;

    }

    /// <summary>
    /// CMDataSender is a high level application block for Sender. It abstract 
    /// the mechanism of transferring file by rule of block over tcp. Also it 
    /// protect the transferring process against network error. It will automatically
    /// reconnect and resent blocks.
    /// </summary>
    [AveVersionAttribute("$Revision: 104248 $")]
    public class CMDataSender : IFileSender
    {
        /// <summary>
        /// The sender and receiver use the same retry count of 60.
        /// </summary>
        public const int MAX_CONNECTION_RETRY = 60;
        /// <summary>
        /// 780000 ms is more than four times the receiver's 180000 ms (780 / 180 ≈ 4.3).
        /// </summary>
        public const int SEND_RECEIVE_TIME_OUT = 780 * 1000; // 780 seconds = 13 minutes

        protected static EvtaBex mLog;

        // Main block counter, it is the serial number
        protected int mBlockCounter = 0; 
        private int mSleepTime;
        // The end block type, given it is CLOSE_CONNECTION_DATABLOCK
        private byte mFinalSendBlockType = CMDataBlock.CLOSE_CONNECTION_DATABLOCK;
        // Network connection
        protected AveNetwork  mAveNetwork;
        // Reconnect message
        protected string mReconnectMessage = "";
        // server machine, going to connect
        protected string mHost;
        // server port, going to connect
        protected int mPort;
        // Datablock job id
        private string mJobId;
        // File size
        protected long mFileSize;
        // Error report
        public  string mErrorMessage = "";

        protected Thread mProcessThread;
        protected Thread mSenderThread;

        
        /// <summary>
        /// Five queues of DataBlock, used for input, sending, sent, resend and free blocks.
        /// </summary>
        protected DataBlockQueue mResendQueue;
        protected DataBlockQueue mSentQueue;
        protected DataBlockQueue mSendingQueue;
        protected DataBlockQueue mInputQueue;
        protected DataBlockQueue mFreeQueue;

        /// <summary>
        /// A memory stream and zlib output stream, the write-side counterparts of the zlib input
        /// used by CMDataStream.
        /// </summary>
        private MemoryStream   mMemoryStream;
        private zlib.ZOutputStream mZOutputStream;
        
        private CMDataBlock mCMDataBlock = new CMDataBlock();
        /// <summary>
        /// Sized to one DataBlock (65536 bytes), not to the larger CMDataBlock.
        /// </summary>
        private byte[] mTmpBuf = new byte[DataBlock.DATA_BLOCK_SIZE];
        /// <summary>
        /// One Blowfish instance per sender, created with the object.
        /// </summary>
        private AveBlowfish mBlowfish = new AveBlowfish();
                                      
        protected DataBlock mWritingBlock;   
        protected DataBlock mWorkingBlock; 

        /// <summary>
        /// Starts at -1, below the block counter's initial value of 0.
        /// </summary>
        private int mLastSentSerialNo = -1;
        protected static string mFatalErrorMessage;

        private DataBlock mMergeBlock;

    }

    [AveVersionAttribute("$Revision: 104248 $")]
    internal class CMDataStream
    {
        /// <summary>
        /// Created once per type when its static fields are initialised.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.Logger("Migration.CMDataStream");
        private MemoryStream         mStream;
        private AveNetwork           mAveNetwork;
        private zlib.ZInputStream    mZInputStream;
        private DecryptStream        mDecryptStream;
        private CMDataBlock          mCMDataBlock = new CMDataBlock();
        private CMDataReceiver       mDataReceiver;
        /// <summary>
        /// False until set, as are the other instance flags declared without a value.
        /// </summary>
        private bool mReadNewBlock = false;
        private MemoryStream tmpStream = new MemoryStream();
    }

    /// <summary>
    /// Receive and write file
    /// </summary>
    [AveVersionAttribute("$Revision: 104248 $")]
    public class CMDataReceiver : IFileReceiver
    {
        public const int MAX_CONNECTION_RETRY = 60;
        /// <summary>
        /// 3 * 60 * 1000 = 180000.
        /// </summary>
        public const int SEND_RECEIVE_TIME_OUT = 3 * 60 * 1000; // 180 seconds = 3 minutes

        protected static EvtaBex mLog = EvtaBex.Logger("DataTransfer.CMDataReceiver");

        private DataBlock mReadingBlock;
        private DataBlock mTempBlock;
        private DataBlock mHeadBlock;
        private string    mErrorMsg;

        private String mJobId;
        private string mHost;
        private int    mPort;
        private CMDataStream mCMDataStream;
        private AveNetwork   mAveNetwork;

        /// <summary>
        /// -1 sits below any block serial number the counter produces, since the counter starts at
        /// 0.
        /// </summary>
        public int mSerialNo = -1;
        // to record last succeed read block time, for find out slient fail point
        public DateTime mLastSucceedReadBlockTime;
    }  

    [AveVersionAttribute("$Revision: 104248 $")]
    public class CMDataWriter : CMDataReceiver
    {
        private static EvtaBex mLog = EvtaBex.Logger("DataTransfer.CMDataWriter");

        private string     mOutputFilePath;
        private string     mFileFullPath;
        private FileStream mOutputFileStream;
        private int mFileNum;
        /// <summary>
        /// 512 * 1024 = 524288 bytes, room for eight 64k DataBlocks or four 128k CMDataBlocks.
        /// </summary>
        private byte[] mBuf = new byte[512*1024];
        private int mSizeCount = 0;
    }

    [AveVersionAttribute("$Revision: 104248 $")]
    public class CMDataReader : CMDataSender
    {
        private static EvtaBex mLog = EvtaBex.Logger("DataTransfer.CMDataReader");

        private string mInputFilePath;
        private string mFileFullPath;
        private string     mFileHeader;
        private FileStream mInputFileStream;
        /// <summary>
        /// Same 524288-byte size as the writer's buffer.
        /// </summary>
        private byte[] mBuf = new byte[512 * 1024];
        private int mFileNum;
        /// <summary>
        /// Both flags start false.
        /// </summary>
        private bool mNeedOpen = false;
        private bool mIsFinish = false;
    }


    /// <summary>
    /// A singleton configuration class for <see cref="CMDataSender"/>
    /// </summary>
    public class CMDataSenderConfig
    {
        public int mNetDelayBlocks;
        public int mBufferBlocks;
        public int mNeedConfirmDataBlockCount;

        private static CMDataSenderConfig mConfig;
    }

    [AveVersionAttribute("$Revision: 104248 $")]
    public class CMDeltaFileSender : CMDataSender
    {
        /// <summary>
        /// Sized to one CMDataBlock, 131072 bytes.
        /// </summary>
        private byte[] mBuf = new byte[CMDataBlock.DATA_BLOCK_SIZE];
        /// <summary>
        /// Items leave the queue in the order they were added.
        /// </summary>
        private Queue<DeltaFileItem> mSendFilesQueue = new Queue<DeltaFileItem>();
        private Thread mSendFileThread;
        private string  mKeepLiveDir;
    }

    [AveVersionAttribute("$Revision: 104248 $")]
    public class CMDeltaFileWriter : CMDataReceiver
    {
        private static EvtaBex mLog = EvtaBex.Logger("DataTransfer.CMDeltaFileWriter");

        private string     mOutputFilePath;
        private FileStream mOutputFileStream;
        private int mFileNum;
        private byte[] mBuf = new byte[512 * 1024];
        private int mSizeCount = 0;

        private string     mFileFullPath;
    }

    [AveVersionAttribute("$Revision: 104248 $")]
    public class CMGroupSender
    {
        /// <summary>
        /// A struct, so each item is copied when read from mFileList, and changing the copy leaves
        /// the list entry as it was.
        /// </summary>
        public struct GroupFileItem
        {
            public string mFilePath;
            public string mFileName;
            public long mFileSize;
        }

        private static EvtaBex mLog = EvtaBex.Logger("DataTransfer.CMGroupSender");

        private List<GroupFileItem> mFileList;
        /// <summary>
        /// The group sender holds a CMDataSender and sends through it rather than inheriting from
        /// it.
        /// </summary>
        private CMDataSender mCMDataSender;

        private string mHost;
        private int mPort;
    
        private byte[] mBuf = new byte[512 * 1024];

        private FileStream mFileStream;
    }

    /// <summary>
    /// The receiving side's contract. ReadBytes has two overloads, and the one taking an offset
    /// lets a caller fill part of a buffer.
    /// </summary>
    [AveVersionAttribute("$Revision: 104248 $")]
    public interface IFileReceiver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string Open(string host, int port, string info);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string GetNextFileHead();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string GetFileTail();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int ReadBytes(byte[] buffer, int len);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int ReadBytes(byte[] buffer, int offset, int len);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string Close();
    }

    /// <summary>
    /// The sending side's contract. Both WriteTail overloads return a long, and the second also
    /// takes an isOK flag.
    /// </summary>
    [AveVersionAttribute("$Revision: 104248 $")]
    public interface IFileSender
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string Open(string host, int port, string info, string reconnect);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void   WriteHead(string xml);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void   WriteData(byte[] buf, int offset, int length);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        long   WriteTail(string xml);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        long   WriteTail(string xml, bool isOK);
        /// <summary>
        /// Close connection, normally
        /// </summary>
        /// <param name="flag">2 for forced break in client, 1 for forced break in server</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void   Close(int flag);
    }
}
