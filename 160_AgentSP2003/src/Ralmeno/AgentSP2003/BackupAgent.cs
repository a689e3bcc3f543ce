/*
 * Declares plain data holders and shared static state for SharePoint 2003 backup, with no behavior
 * of their own: permission entries, list field descriptions with lookup and user-field details,
 * per-item name, time and id records, and two classes whose static fields hold logging, plan,
 * counters, resume data and caches. Because those fields are static, every caller in the process
 * reads and writes one shared copy, so runs that overlap would see each other's values.
 */
using System.Data.SqlClient;
using System.Diagnostics;
using System.Security.Cryptography;
using System;
using System.Collections;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using Ralmeno.FileTransfer;
using Ralmeno.SmartPlanFilter;
using System.Net.Sockets;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using System.Web.UI.WebControls.WebParts;

namespace Ralmeno.AgentSP2003
{
    /// <summary>
    /// A permission record; as a struct it is copied on assignment, and a default instance has
    /// permType '\0', zero ints and a null permUGName.
    /// </summary>
    public struct PermissionInfo
    {
        public char permType;
        public int permPos;
        public int permID;
        public int permAttributes;
        public string permUGName;
    }

    internal class SP2003ItemBackupMain
    {
        private struct ItemInfo
        {
            public string name;

            public char type;
        }

        public static EventLog mLog;

        public static EvtaBex mmLog;

        public static int mJobOption;

        private static string mReportUrl;

        public static string mPlanname;

        public static string mWorkingDir;

        public static int mBackupLevel;

        /// <summary>
        /// Site, web, list, item and folder counters come in pairs with a matching mFault field,
        /// and all start at zero as static ints.
        /// </summary>
        private static int mSiteCount;

        private static int mFaultSiteCount;

        private static long mSize;

        private static int mWebCount;

        private static int mFaultWebCount;

        private static int mListCount;

        private static int mFaultListCount;

        private static int mItemCount;

        private static int mFaultItemCount;

        private static int mFolderCount;

        private static int mFaultFolderCount;

        public static smartPlan Plan;

        public static char backupType;

        public static SP2003ItemBackup backupAgent;

        private static int mMigrationType;

        private static long mMigrationTotalSize;

        /// <summary>
        /// hasFindBreakPoint, resumePoint, currentPointer, the four same flags and the two compare
        /// lists sit together as static resume state; ArrayList is untyped, so element types are
        /// not checked at compile time.
        /// </summary>
        private static int hasFindBreakPoint;

        private static string resumePoint;

        private static int currentPointer;

        private static bool sameSite;

        private static bool sameWeb;

        private static bool sameList;

        private static bool sameFolder;

        private static ArrayList compareResumeList;

        private static ArrayList compareList;
    }

    public struct SP2003ListField
    {
        public string mType;

        public bool isFromBase;

        public bool isReadOnly;

        public bool isKeyColumn;

        public bool isDisplayColumn;

        public bool isComputedColumn;

        public string mName;

        public string mDisplayName;
    }

    public class SP2003ListFields
    {
        public static EvtaBex mLog;

        public static int mLogLevel;

        private static string TemplateDir;

        /// <summary>
        /// Hashtable is keyed by object, and looking up an absent key returns null rather than
        /// throwing.
        /// </summary>
        private static Hashtable mCache;

        private static Hashtable TypeColumnMap;

        private static Hashtable ColumnOffset;

        private static string mONETFile;

        private static string mSCHEMAFile;

        private static string preSiteUrl;

        private static SPSite dSite;

        private static string preWebUrl;

        private static SPWeb dWeb;
    }

    public struct SP2003LookupField
    {
        public bool isDocumentLib;

        public string titleColName;

        public string LookupField;

        public Guid AssociatedListID;
    }

    public struct SP2003LookupUser
    {
        public string colName;

        public string interName;

        public string displayName;

        public string showField;
    }

    public struct SPItemInfo
    {
        public string mName;

        public DateTime mTime;

        public object id;

        public int mType;
    }
}
