/*
 * Holds the state of a disk cache of archived files, indexed in a SQLite database file under the
 * cache folder. The part shown exposes read-only views of that state and works out the remaining
 * cache space by querying the open connection, so sqliteConn must be open before
 * AvailableCacheSpaceSize is read. Dispose releases that connection. FileCache reads
 * CacheAvailable to decide whether a file should go into this cache.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using Ralmeno.Common;
using Ralmeno.FileTransfer;
using System.Data.SQLite;

namespace Ralmeno.AgentSP2007
{
    partial class AveArchiveCache : IDisposable
    {
        /// <summary>
        /// Win32 call that reports free and total bytes for the volume holding the given directory;
        /// a zero return means the call failed.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Auto)]
        private static extern int GetDiskFreeSpaceEx(string lpDirectoryName,
                    out ulong lpFreeBytesAvailable,
                    out ulong lpTotalNumberOfBytes,
                    out ulong lpTotalNumberOfFreeBytes);

        private const string sqlLiteDBFile = "index.db";
        private const int sleepTime = 7200000;
        private static EvtaBex mLog;
        private static string P_Used = "used";
        private static string P_FileName = "fileName";
        private static string P_FileSavedName = "fileSavedName";
        private static string P_FileSize = "fileSize";
        private static string P_HitTimes = "hitTimes";
        private static string P_CreatTime = "creatTime";
        private static string P_LastAccessTime = "accessTime";
        private static string P_TemSaved = "temSaved";
        private static string P_Boundary = "_boundary";
        private static string P_Num = "num";

        /// <summary>
        /// Built once when the type initializes, so the configuration path is fixed by whatever
        /// CommPath held at that moment.
        /// </summary>
        private static string cacheCfgPath = AveEnvironment.CommPath + @"\bin\CacheConfiguration.xml";
        private string cacheFolderPath;
        private DirectoryInfo mCacheFolderInfo;
        private static FileInfo mCacheCfgFileInfo;
        private string SqliteFliePath;
        private ulong cacheSizeCustomed;
        private string outOfTimeUnit;
        private int outOfTime;
        private ulong diskTotalFreeAvailableSize;
        private DateTime fileBeforeThisTimeDelete;

        /// <summary>
        /// FileCache.ShouldCached returns this flag directly, so it decides whether callers write
        /// files into the cache at all.
        /// </summary>
        private bool cacheAvailable;

        private TimeSpan days;
        private TimeSpan hitDays;

        private static DateTime mLastCacheSettingTime;
        //存储有序文件ID
        private List<string> willProcesseFiles;
        private SQLiteConnection sqliteConn;
        private DirectoryInfo[] mChangeCacheFileFolderInfo;
        private SQLiteCommand commd;
        private SQLiteConnectionStringBuilder SQliteConnSB;
        private AutoResetEvent mCommSynEvent;
        private ManualResetEvent mQueueSynEvent;
        private int boundaryHits;
        private int mHitInterval;
        private bool synThreadStarted;
        private Queue mDeletedFile;
        private FileInfo indexdbFile;
        private int mReferenceTimes;

        private static AveArchiveCache mCurrentStaticCache;
        private static ManualResetEvent beginConstrunctor = new ManualResetEvent(false);

        private bool doingClearWork;
        private bool mDestroyCache;

        private object mLock;


        public int ReferenceTimes
        {
            get { return mReferenceTimes; }
        }

        public bool DestroyCache
        {
            get { return mDestroyCache; }            
        }

        public string CacheFolderPath
        {
            get { return cacheFolderPath; }
        }

        public bool CacheAvailable
        {
            get
            {
                return cacheAvailable;
            }
        }

        public ulong AvailableCacheSpaceSize
        {
            get
            {
                // Starts from the configured size less the current size of the SQLite file itself,
                // then takes off the used sizes recorded in the index. With 1000 configured, a
                // 100-byte database and 300 recorded, the result is 600.
                ulong could = (cacheSizeCustomed) - (ulong)sqliteConn.GetSQLiteFileSize();

                // SUM over an empty table yields NULL, which ExecuteScalar returns as DBNull, and
                // DBNull turns into an empty string.
                SQLiteCommand tempCommd = new SQLiteCommand("select sum(fileSize) as 'num' from sumUsedSize;", sqliteConn);
                string tempCouldUsedSizeStr = tempCommd.ExecuteScalar().ToString();

                ulong tempCouldUsedSize;

                // The empty-string branch covers that no-rows case, counting the used size as 0
                // instead of letting Convert parse an empty string.
                if (tempCouldUsedSizeStr != "")
                    tempCouldUsedSize = Convert.ToUInt64(tempCouldUsedSizeStr);
                else
                    tempCouldUsedSize = 0;

                could -= tempCouldUsedSize;

                return could;
            }
        }

        public List<string> WillProcessFiles
        {
            get { return willProcesseFiles; } 
        }

        /// <summary>
        /// Only the SQLite connection is released here; the events, queue and other fields are left
        /// as they are.
        /// </summary>
        public void Dispose()
        {
            if (sqliteConn != null)
                sqliteConn.Dispose();
        }
    }
}
