/*
 * Holds the state of one replication load: plan and job identifiers, load configuration and
 * controller, a reporter, a file handler, destination path strings for each content level,
 * conflict tracking, a SharePoint site handle and a mutex.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using Microsoft.SharePoint;
using System.Runtime.InteropServices;
using Ralmeno.Utility;
using System.Threading;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 115349 $")]
    class ReplicatorLoader
    {
        private const int WRITECONFLICTSSUM = 1;

        EvtaBex mLog;
        private string mPlanId;
        private string mJobId;
        private LoadConfig mConfig;
        private LoadController mController;
        private DumpAndLoadReporter mReport;
        private DumpLoadFileHandler mFileHandler;
        private string mAppliationDest;
        private string mSiteItemDest;
        private string mWebItemDest;
        private string mListItemDest;
        private string mFolderDest;
        private string mListItemDDest;
        private string mListIDest;
        private string mdesPath;
        private string mPlanDir;
        private string mListType;
        private string mSelectType;
        private bool isUserDecideContentDatabase;
        private Guid contentDatabaseId;

        private StringBuilder mConflictsPath;
        private int mRunTimes;

        /// <summary>
        /// Created with each instance, so messages can be appended without first checking for null.
        /// </summary>
        private StringBuilder errorMsg = new StringBuilder();
        private Ralmeno.AgentSP2007.WrapperOptionDetail optionDetail = new Ralmeno.AgentSP2007.WrapperOptionDetail();

        RestoreComparer mRestoreComparer;
        private ItemConflictMHMethod MHMethod;

        /// <summary>
        /// Static, so every ReplicatorLoader instance in the process shares this one list, and
        /// List&lt;T&gt; does no locking of its own.
        /// </summary>
        public static List<string> ConflictMemo = new List<string>();
        /// <summary>
        /// Starts at zero for each new instance.
        /// </summary>
        private long mCurrentSendSize = 0;
        private SPSite site;
        /// <summary>
        /// Starts null, so no mutex exists until one is assigned.
        /// </summary>
        private Mutex mMutex = null;

        private string parentOriginName = null;
    }
}
