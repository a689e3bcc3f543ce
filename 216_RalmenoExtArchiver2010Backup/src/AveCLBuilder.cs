/*
 * Builds the content list for a backup and hands its lists out one at a time. A worker thread
 * fills the mSpObjs queue, and MoveNext drains it, locking on the queue object itself and polling
 * every 100 ms while the queue is empty. mFinished and mError tell the consumer that production
 * has ended or failed. Full-backup, system-list and discovery-limit options are write-only
 * properties, and TotalListCount lazily counts the List and DocList nodes under mRoot.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.ExtArchiver2010.Backup
{
    /// <summary>
    /// content-list build.
    /// it will use queue and thread to advance build content and get NodeItem latter.
    /// </summary>
    [AveVersion("$Revision: 103708 $")]
    public class AveCLBuilder : IAveContentProvider
    {
        private static readonly EvtaBex mLog = EvtaBex.getLogger("builder");

        private NodeItem mRoot;
        private AveCLReader mClReader;
        private Queue<ListEntity> mSpObjs;
        private bool mFinished = false;
        private Exception mError;
        private Thread mProcessor;
        private int mMaxDiscoverListCount = GlobalParameters.MAX_DISCOVER_LIST_COUNT;
        private bool mIsFullBackup = true;
        private bool mHideSystemList = false;
        private int mTotalListCount = 0;

        public int TotalListCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Double-checked: the outer test skips the lock once a count exists, and the inner
                // test stops a second thread from recounting. A tree with no lists keeps the count
                // at 0, so that tree is walked again, under the lock, on every read.
                if (mTotalListCount < 1)
                {
                    lock (this)
                    {
                        if (mTotalListCount < 1)
                        {
                            mTotalListCount = AveCLUtility.GetCount(mRoot, NodeType.List) + AveCLUtility.GetCount(mRoot, NodeType.DocList);
                        }
                    }
                }
                return mTotalListCount;
            }
        }

        /// <summary>
        /// true is full backup
        /// </summary>
        public bool IsFullBackup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mIsFullBackup = value; }
        }

        public bool HideSystemList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mHideSystemList = value; }
        }

        public int MaxDiscoverListCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Accepts 0 through MAX_DISCOVER_LIST_COUNT inclusive; anything outside that range
                // throws and leaves the previous limit in place.
                if (value < 0 || value > GlobalParameters.MAX_DISCOVER_LIST_COUNT)
                {
                    throw new AveException("MaxDiscoverListCount must be in [0, {0}].",
                        GlobalParameters.MAX_DISCOVER_LIST_COUNT);
                }
                mMaxDiscoverListCount = value;
            }
        }

        /// <summary>
        /// 返回内容列表
        /// </summary>
        public NodeItem RootContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRoot; }
        }

        /// <summary>
        /// The next list the reader thread has queued; null once it has finished and the queue is empty.
        /// </summary>
        public ListEntity MoveNext()
        {
            while (true)
            {
                // Queued lists are returned before mError or mFinished is looked at, so items
                // produced before a failure or the end are still handed out. After that, an error
                // takes precedence over the finished flag.
                lock (mSpObjs)
                {
                    if (mSpObjs.Count > 0)
                        return mSpObjs.Dequeue();
                    if (mError != null)
                        throw mError;
                    if (mFinished)
                        return null;
                }
                // Sleeps outside the lock so the producer can enqueue meanwhile; with an empty
                // queue and neither flag set it keeps waiting, with no timeout.
                Thread.Sleep(100);
            }
        }
    }
}
