namespace Ralmeno.Item.Backup
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data.SqlClient;
    using System.Text;
    using Ralmeno.Common;
    using Ralmeno.Wrapper.Backup;
    using Microsoft.SharePoint.Administration;

    /// <summary>
    /// AveContentReader
    /// </summary>
    [AveVersion("$Revision: 124808 $")]
    public class AveContentReader : IDisposable
    {
        /// <summary>
        /// mLog
        /// </summary>
        private static EvtaBex mLog;

        /// <summary>
        /// CommandTimeOut
        /// </summary>
        public static int CommandTimeOut;

        /// <summary>
        /// mMaxDiscoverListCount
        /// </summary>
        private int mMaxDiscoverListCount;

        /// <summary>
        /// mSqlConn
        /// </summary>
        private SqlConnection mSqlConn;

        /// <summary>
        /// mSqlCmd
        /// </summary>
        private SqlCommand mSqlCmd;

        /// <summary>
        /// mForceLastBackupTime
        /// </summary>
        private DateTime mForceLastBackupTime;

        /// <summary>
        /// mSpWebApp
        /// </summary>
        private SPWebApplication mSpWebApp;

        /// <summary>
        /// errMsg
        /// </summary>
        private readonly StringBuilder mErrMsg = new StringBuilder();

        /// <summary>
        /// mException
        /// </summary>
        private Exception mException;

        /// <summary>
        /// mIsExit
        /// </summary>
        private bool mIsExit;

        /// <summary>
        /// mConfig
        /// </summary>
        private AveItemBackupConfig mConfig;

        /// <summary>
        /// mIndexReader
        /// </summary>
        private AveIndexReader mIndexReader;

        /// <summary>
        /// mWebAppUrl
        /// </summary>
        private string mWebAppUrl;

        /// <summary>
        /// mSiteNode
        /// </summary>
        private NodeItem mSiteNode;

        /// <summary>
        /// mWebNode
        /// </summary>
        private NodeItem mWebNode;

        /// <summary>
        /// mListNode
        /// </summary>
        private NodeItem mListNode;

        /// <summary>
        /// mLastContent
        /// </summary>
        private NodeItem mLastContent;

        /// <summary>
        /// mSiteIndex
        /// </summary>
        private IndexItem mSiteIndex;

        /// <summary>
        /// mWebIndex
        /// </summary>
        private IndexItem mWebIndex;

        /// <summary>
        /// mListIndex
        /// </summary>
        private IndexItem mListIndex;

        /// <summary>
        /// mNextSiteIndex
        /// </summary>
        private IndexItem mNextSiteIndex;

        /// <summary>
        /// mSiteEntity
        /// </summary>
        private ListEntity mSiteEntity;

        /// <summary>
        /// mWebEntity
        /// </summary>
        private ListEntity mWebEntity;

        /// <summary>
        /// mListEntity
        /// </summary>
        private ListEntity mListEntity;

        /// <summary>
        /// mSiteAndConn
        /// </summary>
        private readonly IDictionary<string, string> mSiteAndConn;

        /// <summary>
        /// mBackupQueue
        /// </summary>
        private readonly Queue<ListEntity> mBackupQueue;

        /// <summary>
        /// mListDeletedItems
        /// </summary>
        private readonly SortedList<string, ItemEntity> mListDeletedItems;

        /// <summary>
        /// mTempFolderDict
        /// </summary>
        private readonly Dictionary<string, ListEntity> mTempFolderDict;

        /// <summary>
        /// mTempChildren
        /// </summary>
        private readonly List<IndexItem> mTempChildren;

        /// <summary>
        /// mItemsForAttachment
        /// </summary>
        private readonly Dictionary<int, object> mItemsForAttachment;

        /// <summary>
        /// mLonelyAttachment
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, ItemEntity>> mLonelyAttachment;

        /// <summary>
        /// AddToDictionary
        /// </summary>
        /// <typeparam name="T1">T1</typeparam>
        /// <typeparam name="T2">T2</typeparam>
        /// <param name="judge">judge</param>
        /// <param name="dic">Dictionary</param>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        /// <returns>True or False</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool AddToDictionary<T1, T2>(bool judge, Dictionary<T1, T2> dic, T1 key, T2 value)
        {
            // The entry is stored or overwritten only when judge is true, and judge is handed
            // back. The call can therefore sit inside a condition and record the value only when
            // the test passes.
            if (judge)
            {
                dic[key] = value;
            }

            return judge;
        }

        /// <summary>
        /// RemoveFromDictionary
        /// </summary>
        /// <typeparam name="T1">T1</typeparam>
        /// <typeparam name="T2">T2</typeparam>
        /// <param name="key">Key</param>
        /// <param name="dic">Dictionary</param>
        /// <returns>True or False</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool RemoveFromDictionary<T1, T2>(T1 key, Dictionary<T1, T2> dic)
        {
            // Returns whether the key was present, so callers can tell a removal from a no-op. A
            // missing key is not an error.
            if (dic.ContainsKey(key))
            {
                dic.Remove(key);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Closes the index reader, the command and the content database connection.
        /// </summary>
        public void Dispose()
        {
            if (mIndexReader != null)
                mIndexReader.Dispose();
            if (mSqlCmd != null)
                mSqlCmd.Dispose();
            if (mSqlConn != null)
                mSqlConn.Close();
        }
    }

    /// <summary>
    /// IndexItemComparer
    /// </summary>
    internal class IndexItemComparer : IComparer<string>
    {
        /// <summary>
        /// mParentIndex
        /// </summary>
        private IndexItem mParentIndex;

        /// <summary>
        /// Initializes a new instance of the IndexItemComparer class.
        /// </summary>
        /// <param name="parentIndex">parentIndex</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IndexItemComparer(IndexItem parentIndex)
        {
            // The parent is held by reference, so its Type is read at compare time rather than at
            // construction.
            this.mParentIndex = parentIndex;
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <returns>Int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Compare(string x, string y)
        {
            // This mirrors NodeItemComparer but keys on the parent index's Type letter. Under 'E'
            // the name "." sorts first, and under 'L' or 'W' "{System Folder}" sorts first. Any
            // other letter uses plain case-insensitive order.
            int result = string.Compare(x, y, true);

            string systemName = null;
            // Names equal apart from case compare as 0 before the system-name rule applies. A
            // SortedList using this comparer therefore holds one entry per case-insensitive name.
            if (this.mParentIndex != null && result != 0)
            {
                switch (this.mParentIndex.Type)
                {
                    case 'E':
                        systemName = ".";
                        break;
                    case 'L':
                    case 'W':
                        systemName = "{System Folder}";
                        break;
                }

                if (systemName != null)
                {
                    // x is tested first. If x is the system name it sorts first; otherwise, if y
                    // is the system name, x sorts after it. The two branches mirror each other, so
                    // Compare(a, b) and Compare(b, a) stay opposite in sign, as SortedList needs.
                    if (string.Compare(systemName, x, true) == 0)
                    {
                        result = -1;
                    }
                    else if (string.Compare(systemName, y, true) == 0)
                    {
                        result = 1;
                    }
                }
            }

            return result;
        }
    }
}
