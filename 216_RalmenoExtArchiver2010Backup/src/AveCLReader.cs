/*
 * Reader state for going through a SharePoint web application's content with SQL access: a
 * connection and command, the web application, the current site, web and list kept both as
 * NodeItem and as ListEntity, and collections that gather documents, folders, deleted items,
 * full-backup items and a queue of lists to back up. Errors are appended to a StringBuilder and
 * the last exception is kept, read back through ErrorMessage and Exception. Most switches are
 * write-only properties, and Dispose releases the SQL objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 103708 $")]
    public partial class AveCLReader : IDisposable
    {
        /// <summary>
        /// Static, so one timeout value applies to every reader in the process.
        /// </summary>
        public static int CommandTimeOut;

        /// <summary>
        /// Set only through the write-only MaxDiscoverListCount property.
        /// </summary>
        private int mMaxDiscoverListCount;

        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(AveCLReader));

        private SqlConnection mSqlConn;
        private SqlCommand mSqlCmd;
        private SPWebApplication mSpWebApp;
        /// <summary>
        /// Readonly fixes the builder instance, not its text; messages are appended over the
        /// reader's life.
        /// </summary>
        private readonly StringBuilder mErrMsg;
        private System.Exception mException;

        private bool mIsExit;
        private NodeItem mSiteNode;
        private NodeItem mWebNode;
        private NodeItem mListNode;

        private string mWebAppUrl;
        private ListEntity mSiteEntity;
        private ListEntity mWebEntity;
        private ListEntity mListEntity;

        /// <summary>
        /// These collections are readonly, so their instances stay the same after construction and
        /// only their contents change; mListDocs alone can be swapped for another dictionary.
        /// </summary>
        private readonly IDictionary<string, string> mSiteAndConn;
        private readonly Dictionary<Guid, Dictionary<string, List<ItemEntity>>> mWebDocs;
        private readonly Dictionary<string, List<ListEntity>> mWebFolders;
        private Dictionary<string, List<ItemEntity>> mListDocs;
        private readonly Queue<ListEntity> mBackupQueue;
        private readonly Dictionary<Guid, ItemEntity> mFullBackupItems;
        /// <summary>
        /// Sorted by its string key, so deleted items come out in key order.
        /// </summary>
        private readonly SortedList<string, ItemEntity> mListDeletedItems;
        private readonly Dictionary<string, ListEntity> mTempFolderDict;
        private readonly HashSet<string> mAllListSet;

        private readonly ArrayList mSystemList;
        private readonly ArrayList mSystemFolder;

        private bool mHideSystemList;

        private string url;

        public int MaxDiscoverListCount
        {
            set { mMaxDiscoverListCount = value; }
        }

        /// <summary>
        /// Write-only: outside code can set the flag but cannot read it back.
        /// </summary>
        public bool IsExit
        {
            set { mIsExit = value; }
        }

        /// <summary>
        /// Builds a new string from the builder on each read, so it reflects all messages appended
        /// so far.
        /// </summary>
        public string ErrorMessage
        {
            get { return mErrMsg.ToString(); }
        }

        public System.Exception Exception
        {
            get { return mException; }
        }

        /// <summary>
        /// Returns the live queue, so a caller that dequeues changes the reader's own queue.
        /// </summary>
        public Queue<ListEntity> BackupQueue
        {
            get { return mBackupQueue; }
        }

        public bool HideSystemList
        {
            set
            {
                mHideSystemList = value;
            }
        }

        /// <summary>
        /// The command is disposed before its connection is closed; the web application object is
        /// left alone.
        /// </summary>
        public void Dispose()
        {
            if (mSqlCmd != null)
                mSqlCmd.Dispose();
            if (mSqlConn != null)
                mSqlConn.Close();
        }
    }
}
