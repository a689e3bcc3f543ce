/*
 * Tracks one file's passage through the archive cache: its open stream, temporary and saved names,
 * its reading and writing flags, and whether it has been cached. ShouldCached hands off to the
 * AveArchiveCache instance, so currCacheOpr must be set before it is read, or a
 * NullReferenceException follows.
 */
using System.IO;
using System.Security.Cryptography;
using System.Threading;

using Ralmeno.Common;
using Ralmeno.FileTransfer;


namespace Ralmeno.AgentSP2007
{
    public class FileCache
    {
        private static EvtaBex mLog;

        private FileStream currFileStream;
        private string theTempFileNameStr;
        private string savedName;

        private bool mFileHasBeenCached;

        bool openStreamSuccess;

        private TempFile mTempFile;

        private AveArchiveCache currCacheOpr;

        private readonly bool noCache;

        public bool OpenFileStreamSuccess
        {
            get { return openStreamSuccess; }
        }

        public bool FileHasBeenCached
        {
            get { return mFileHasBeenCached; }
        }

        private bool isReading;

        private bool isWriting;

        public bool ShouldCached
        {
            get { return currCacheOpr.CacheAvailable; }
        }

        // Lock to change max length 
        private static object mLock = new object();
    }
}
