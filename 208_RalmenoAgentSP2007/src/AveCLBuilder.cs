/*
 * Parses a content tree, counts its lists once, and starts a background thread that walks the tree
 * with an AveCLReader, which fills the reader's backup queue; the caller takes ListEntity values
 * through this object, which acts as its own enumerator. ForceLastBackupTime, MaxDiscoverListCount
 * and SetLastIndexPath must be set before BuildFromPath or BuildFromContent, because the build
 * copies them into the reader or the worker reads them when it starts. MoveNext blocks on the
 * queue's monitor until an entity arrives, the worker finishes, or the worker's exception is
 * rethrown. The builder can be built once and enumerated once, since Reset throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;

using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 103707 $")]
    public class AveCLBuilder : IEnumerator<ListEntity>, IEnumerable<ListEntity>
    {
        private static readonly Common.EvtaBex mLog = Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Passed to the reader only when positive, so 0 or a negative value leaves the reader's
        /// own limit in place.
        /// </summary>
        private int mMaxDiscoverListCount = 5;
        private NodeItem mRoot;
        private AveCLReader mClReader;
        /// <summary>
        /// The same object as the reader's BackupQueue, and also the lock and monitor shared by
        /// MoveNext and Finish, so enumeration must not start before a build has assigned it.
        /// </summary>
        private Queue<ListEntity> mSpObjs;
        private Boolean mFinished;
        /// <summary>
        /// Set by the worker thread when the walk throws; MoveNext rethrows it to the consumer once
        /// the queue is empty.
        /// </summary>
        private Exception mError;
        private ListEntity mCurrent;
        private Thread mProcessor;
        private string mLastIndexPath;
        private DateTime mForceLastBackupTime;

        private Boolean mIsFullBackup;
        private int mSiteCount;
        private int mTotalListCount;
        private int mSkipedListCount;

        private BackupController mController;

        public int TotalSiteCount
        {
            get { return mSiteCount; }
        }
        public int TotalListCount
        {
            get { return mTotalListCount; }
        }
        public int SkipedListCount
        {
            get
            {
                // Before a build there is no reader, so the count reads as 0.
                if (mClReader != null)
                    return mClReader.SkipedListCount;
                return 0;
            }
        }
        public bool IsFullBackup
        {
            set { mIsFullBackup = value; }
        }
        public DateTime ForceLastBackupTime
        {
            get { return mForceLastBackupTime; }
            set { mForceLastBackupTime = value; }
        }
        public void SetLastIndexPath(string path)
        {
            mLastIndexPath = path;
        }

        public int MaxDiscoverListCount
        {
            set { mMaxDiscoverListCount = value; }
        }
        
        public NodeItem RootContent
        {
            get { return mRoot; }
        }
        
        public AveCLBuilder(BackupController controller)
        {
            mController = controller;
        }
        
        /// <summary>
        /// In filter mode the content file is rebuilt from a farm walk and overwritten in UTF-8 at
        /// contentPath, so the read that follows gets the new content.
        /// </summary>
        private void BuildContentForFilterMode(string contentPath)
        {
            var backupMode = new BackupFilterMode(contentPath, true);
            var content = backupMode.ProcessFarm(false);

            var sw = new StreamWriter(contentPath, false, System.Text.Encoding.UTF8);
            sw.WriteLine(content);
            sw.Close();
        }

        public void BuildFromPath(string contentPath)
        {
            if (AveSPGlobalProperties.BackupContentType == (int)AveSPGlobalProperties.BackupContentTypeEnum.FilterMode)
            {
                BuildContentForFilterMode(contentPath);
            }
            
            string content;
            try
            {
                content = File.ReadAllText(contentPath, System.Text.Encoding.UTF8);
            }
            catch (Exception ex)
            {
                throw new AveCLException("Read content file error:{0}", ex.Message, ex);
            }


            BuildFromContent(content);
        }

        public void BuildFromContent(string content)
        {
            try
            {
                // mProcessor is assigned only at the end of a successful build, so a second call
                // after that throws here, and the catch below wraps the exception.
                if (mProcessor != null)
                    throw new AveCLException("The BuildFromContent can only be called once.");
                mRoot = NodeItem.Parse(content);
                mClReader = new AveCLReader(mController);

                mClReader.ForceLastBackupTime = mForceLastBackupTime;

                if (mMaxDiscoverListCount > 0)
                    mClReader.MaxDiscoverListCount = mMaxDiscoverListCount;

                // The count runs only while the total is still 0, and the global list-docs flag is
                // raised just for the duration of GetListCount.
                if (mTotalListCount == 0)
                {
                    AveSPGlobalProperties.mIsGetListDocs = true;
                    mTotalListCount = mClReader.GetListCount(mRoot, out mSiteCount);
                    AveSPGlobalProperties.mIsGetListDocs = false;
                }
                mSpObjs = mClReader.BackupQueue;

                mProcessor = new Thread(this.ProcessTree);
                // A background thread does not keep the process alive if the consumer stops
                // enumerating early.
                mProcessor.IsBackground = true;
                mProcessor.Start();
            }
            catch (Exception ex)
            {
                throw new AveCLException("Build content file error:{0}", ex.Message, ex);
            }
        }

        public IEnumerable<ListEntity> GetBackupEntities()
        {
            return this;
        }

        public bool MoveNext()
        {
            lock (mSpObjs)
            {
                // Items still in the queue are handed out before an error or the end is reported,
                // because both are checked only when the queue is empty.
                while (mSpObjs.Count == 0)
                {
                    // The error is checked before mFinished because Finish also runs after a
                    // failed walk; in this order a failure becomes an exception instead of a
                    // normal end.
                    if (mError != null)
                        throw mError;
                    if (mFinished)
                    {
                        mCurrent = null;
                        return false;
                    }
                    // Wait releases the lock and takes it back on wake-up; the while loop checks
                    // again because the queue can still be empty.
                    Monitor.Wait(mSpObjs);
                }
                mCurrent = mSpObjs.Dequeue();
                // Wakes one other thread waiting on the same monitor once an item has been
                // removed.
                Monitor.Pulse(mSpObjs);
            }
            return true;
        }

        public void Reset()
        {
            throw new System.NotSupportedException("Builder does not support reset.");
        }

        public ListEntity Current
        {
            get { return mCurrent; }
        }

        /// <summary>
        /// Only logs a stored worker error; this method stops neither the worker thread nor the
        /// reader.
        /// </summary>
        public void Dispose()
        {
            if (mError != null)
                mLog.Warn("CLBuilder dispose mError: " + mError.Message + mError.StackTrace);
        }

        object System.Collections.IEnumerator.Current
        {
            get { return this.Current; }
        }

        public IEnumerator<ListEntity> GetEnumerator()
        {
            return this;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private void Finish()
        {
            lock (mSpObjs)
            {
                mFinished = true;
                Monitor.Pulse(mSpObjs);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It hands the previous index file to IndexItem when a path was
        /// set, then walks the tree and stores any exception for MoveNext. Its finally block
        /// signals the end before it disposes the reader and the index stream.
        /// </summary>
        private void ProcessTree()
        {
            StreamReader reader = null;
            try
            {
                if (mLastIndexPath != null)
                {
                    reader = new StreamReader(mLastIndexPath, System.Text.Encoding.UTF8);
                    IndexItem.SetStreamReader(reader);
                }
                mClReader.Process(mRoot);
            }
            catch (Exception ex)
            {
                mError = ex;
            }
            finally
            {
                this.Finish();
                if (mClReader != null)
                    mClReader.Dispose();
                if (reader != null)
                    reader.Dispose();
            }
        }

    }
}
