/*
 * Holds the working state of a backup content reader. Static logging, configuration and a command
 * timeout are shared by every instance. Per-instance fields keep the current node, index entry and
 * entity at site, web and list level. Dictionaries keyed by site id, web URL or folder name group
 * ListEntity and ItemEntity objects, and a queue of ListEntity is exposed through BackupQueue. The
 * public properties expose the forced last backup time, a list discovery limit, an exit flag, the
 * accumulated error text and the last exception; Dispose does nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.XPath;
using Ralmeno.Common;
using DataTransfer;
using DataTransfer.Group;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using Ralmeno.DocAveAgent;
using System.Security.Principal;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentSP2007
{
    // This class contains implementations:
    // 1. Reading gather content
    // 2. Check whether file are changed
    // 3. Build backup file
    [AveVersion("$Revision: 121899 $")]
    public partial class AveCLReader : IDisposable
    {
        #region fields
        /// <summary>
        /// Static, so one value is shared by every AveCLReader instance, and changing it affects
        /// all of them at once.
        /// </summary>
        public static Int32 CommandTimeOut = 0;
        private int mMaxDiscoverListCount = 0;
        private static EvtaBex mLog;
        private static BackupConfig mBackupConfig;

        private String mMsg;
        private DateTime mForceLastBackupTime = DateTime.MinValue;
        private SPWebApplication mSpWebApp;
        /// <summary>
        /// ErrorMessage returns the whole current text of this builder, so messages appended here
        /// accumulate until the builder itself is cleared.
        /// </summary>
        private readonly StringBuilder mErrMsg;
        private Exception mException = null;
        private bool mIsExit = false;

        // the properties for building tree
        private NodeItem mSiteNode;
        private NodeItem mWebNode;
        private NodeItem mListNode;

        // the indexes for building index
        private IndexItem mNextSiteIndex;

        private IndexItem mSiteIndex;
        private IndexItem mWebIndex;
        private IndexItem mListIndex;

        private NodeItem mLastContent;
        private string mWebAppUrl;

        private ListEntity mSiteEntity;
        private ListEntity mWebEntity;
        private ListEntity mListEntity;

        private readonly IDictionary<string, string> mSiteAndConn; // web app url => db conn string

        // site id => folder name => SPListItem
        private readonly Dictionary<Guid, Dictionary<string, List<ItemEntity>>> mWebDocs;

        /// <summary>
        /// These dictionaries are readonly, so the reader keeps the same instances for its lifetime
        /// and only their contents change; mListDocs below is not readonly and can be replaced as a
        /// whole.
        /// </summary>
        private readonly Dictionary<string, List<ListEntity>> mWebFolders;
        private readonly Dictionary<string, List<ListEntity>> mListFolders;
        private readonly Dictionary<string, List<ItemEntity>> mDeletedDocs;
        private Dictionary<string, List<ItemEntity>> mListDocs;
        private readonly Queue<ListEntity> mBackupQueue;
        private readonly Dictionary<Guid, ItemEntity> mFullBackupItems;
        private readonly SortedList<string, ItemEntity> mListDeletedItems;
        private readonly Dictionary<string, ListEntity> mTempFolderDict;
        private readonly List<IndexItem> mTempChildren;

        private BackupController mController;

        private bool mAfterBreakPointList;

        /// <summary>
        /// Starts at DateTime.MinValue until a caller assigns a time.
        /// </summary>
        public DateTime ForceLastBackupTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mForceLastBackupTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mForceLastBackupTime = value;
            }
        }

        public int MaxDiscoverListCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mMaxDiscoverListCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mMaxDiscoverListCount = value;
            }
        }

        /// <summary>
        /// A plain flag with no locking, so the getter returns whatever value was last assigned.
        /// </summary>
        public bool IsExit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mIsExit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mIsExit = value;
            }
        }

        /// <summary>
        /// SkipedListCount has no setter, so only code inside AveCLReader changes this count.
        /// </summary>
        int mSkipedListCount;

        /// <summary>
        /// Builds a new string from mErrMsg on each call, so a caller holds a snapshot that later
        /// appends do not change.
        /// </summary>
        public string ErrorMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mErrMsg.ToString();
            }
        }

        public Exception Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mException; }
        }

        #endregion

        Dictionary<string, Guid> mDeletedWebAndListCollection;
        /// <summary>
        /// Returns the reader's own queue instance, not a copy, so callers that enqueue or dequeue
        /// through it change the reader's queue.
        /// </summary>
        public Queue<ListEntity> BackupQueue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mBackupQueue; }
        }

        /// <summary>
        /// 略过列表的数量
        /// </summary>
        public int SkipedListCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSkipedListCount;
            }
        }
        List<string> mWebFoldersExcluded;

        /// <summary>
        /// The body is empty, so calling Dispose releases nothing and changes no field.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
