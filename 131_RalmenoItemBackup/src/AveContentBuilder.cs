namespace Ralmeno.Item.Backup
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Threading;

    using Ralmeno.Common;
    using Ralmeno.Wrapper.Backup;

    /// <summary>
    /// IAveContentProvider
    /// </summary>
    [AveVersion("$Revision: 107258 $")]
    public class AveContentBuilder : IAveContentProvider
    {
        /// <summary>
        /// mLog
        /// </summary>
        private static readonly EvtaBex mLog;

        /// <summary>
        /// mLastIndexPath
        /// </summary>
        private string mLastIndexPath;

        /// <summary>
        /// mMaxDiscoverListCount
        /// </summary>
        private int mMaxDiscoverListCount;

        /// <summary>
        /// mTotalListCount
        /// </summary>
        private int mTotalListCount;

        /// <summary>
        /// mIsFullBackup
        /// </summary>
        private bool mIsFullBackup;

        /// <summary>
        /// mFinished
        /// </summary>
        private bool mFinished;

        /// <summary>
        /// mConfig
        /// </summary>
        private AveItemBackupConfig mConfig;

        /// <summary>
        /// mRoot
        /// </summary>
        private NodeItem mRoot;

        /// <summary>
        /// mClReader
        /// </summary>
        private AveContentReader mClReader;

        /// <summary>
        /// mSpObjs
        /// </summary>
        private Queue<ListEntity> mSpObjs;

        /// <summary>
        /// mError
        /// </summary>
        private Exception mError;

        /// <summary>
        /// mProcessor
        /// </summary>
        private Thread mProcessor;

        /// <summary>
        /// mForceLastBackupTime
        /// </summary>
        private DateTime mForceLastBackupTime;
    }
}
