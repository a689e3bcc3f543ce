/*
 * Declares only static fields, so every caller in the process shares one set of values. These
 * cover SQL connection and command, working directory, plan level, filter lists and flags, run
 * rule, backup list, FilterRule, site id, two title lists, special backup configs, and offsets and
 * type numbers for the content type and column levels. A value set by one run stays in place for
 * the next run until something overwrites it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using Ralmeno.Common;
using Ralmeno.Utility.SharePoint;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Publishing.Administration;
using Microsoft.SharePoint.Publishing.Navigation;
using Microsoft.SharePoint.WebPartPages;
using System.Data.SqlClient;
using Microsoft.SharePoint.Workflow;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 17863 $")]
    public class SiteLevelDeployManagerDiscover
    {
        private static SqlConnection mConn;
        private static SqlCommand mCmd;
        private static EvtaBex mLog;
        private static string mWorkingDir;
        private static int mPlanLevel;
        private static int mReplication = 0;
        private static ArrayList mListFilter;
        private static bool mIsFilter;
        private static ArrayList listFilter;
        private static ArrayList mFolderFilter;
        private static bool mIsDump;
        private static bool mIsIncludeTaskAndHistoryForWorkflow;
        private static int mIsContent;
        private static int mIsConfiguration;
        private static int mIsSecurity;
        private static RunRule mRule;
        private static ArrayList mBackupList;
        private static bool mIsModifyItem;
        private static Hashtable hTable;
        private static string mDatabaseConnect;
        //filter rule
        private static FilterRule mFilterRule;
        private static Guid mSiteId;
        /// <summary>
        /// Mixes list titles with catalog URL paths such as _catalogs/wp. It has 14 entries, one
        /// more than mListForTitlesMustDo, and the extra entry is Range2.
        /// </summary>
        private static List<string> listForListTitlesShownAsHidden = new List<string> {
            "User Information List",
            "User Information",
            "Web Part Gallery",
            "IME Dictionary List",
            "_catalogs/wp",
            "_catalogs/users",
            "Range2",
            "Screenshot",
            "Ralmeno Message List",
            "Ralmeno Inforpath",
            "_catalogs/masterpage",
            "Master Page Gallery",
            "Style Library",
            "Theme Gallery"
        };

        /// <summary>
        /// Holds the same 13 entries as the list above minus Range2. The list is static and
        /// mutable, so any change to it is seen by every later user.
        /// </summary>
        private static List<string> mListForTitlesMustDo = new List<string> {
            "User Information List",
            "User Information",
            "Web Part Gallery",
            "IME Dictionary List",
            "_catalogs/wp",
            "_catalogs/users",
            "Screenshot",
            "Ralmeno Message List",
            "Ralmeno Inforpath",
            "_catalogs/masterpage",
            "Master Page Gallery",
            "Style Library",
            "Theme Gallery"
        };

        /// <summary>
        /// Public static dictionary created empty once per process. Entries any caller adds stay
        /// visible to all other callers.
        /// </summary>
        public static Dictionary<string, SpecialBackupConfig> mSpeConfig = new Dictionary<string, SpecialBackupConfig>();
        #region ContentTypeList/ContentTypeGroup/ContentTypeItem
        /// <summary>
        /// Starts at 0 and is static, so it keeps whatever value the last use left unless it is
        /// reset.
        /// </summary>
        private static int CountRecursive = 0;
        private static int offsetContentTypeList;
        private static int offsetContentTypeGroup;
        private static int offsetContentTypeItem;
        #endregion
        #region "ContentType & Column Filter"
        /// <summary>
        /// Type numbers are stored as strings, one for each of the six content type and column
        /// levels also named in ContentItemType.
        /// </summary>
        private static string typeNoForContentTypeList;
        private static string typeNoForContentTypeGroup;
        private static string typeNoForContentTypeItem;
        private static string typeNoForColumnList;
        private static string typeNoForColumnGroup;
        private static string typeNoForColumnItem;
        #endregion
    }
}
